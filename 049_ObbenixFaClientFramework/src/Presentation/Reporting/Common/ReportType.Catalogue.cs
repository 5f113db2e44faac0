/*
 * Serves as a fixed catalogue of report kinds, each pairing a numeric id with an options view
 * model type. GetAll finds the entries by reflecting over this class's public static properties,
 * so every such property is treated as a catalogue entry. FromId searches that set by id and falls
 * back to Default when no entry matches. Ids need not follow declaration order and some numbers
 * are unused, so the id, not the position, is what links a stored value to its entry.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Client;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.AccountStatement;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.BalanceSheet;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Documents;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Party;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common
{
  /// <summary>
  /// Only report entries may be declared here as public static properties, because GetAll picks up
  /// every one of them and casts its value to IReportType; a property of any other type would make
  /// that cast throw.
  /// </summary>
  public static class ReportType
  {
    /// <summary>
    /// Reflection runs again on each call, and GetProperties guarantees no particular order, so
    /// callers should not rely on the order of the sequence. GetValue(null) works because the
    /// properties are static, and reading them the first time runs their initializers.
    /// </summary>
    public static IEnumerable<IReportType> GetAll()
      => typeof(ReportType)
           .GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static |
                          System.Reflection.BindingFlags.DeclaredOnly)
           .Select(f => f.GetValue(null))
           .Cast<IReportType>();

    /// <summary>
    /// SingleOrDefault throws if two entries share an id, so ids must stay unique across the class.
    /// An id with no entry, such as 21, yields Default (id 0) instead of null. An id of 100
    /// resolves to Receivables_Open_Invoices_ByParty even though it is declared before lower ids.
    /// </summary>
    public static IReportType FromId(int id)
      => GetAll().SingleOrDefault(r => r.Id == id) ?? Default;

    /// <summary>
    /// Acts as the fallback that FromId returns for unknown ids, and it uses id 0, which no other
    /// entry takes.
    /// </summary>
    public static ReportType<BaseReportOptionsViewModel> Default { get; } = new(0, true);
    /// <summary>
    /// Coa and Coa_Technical share one view model type and differ only by id and by the extra
    /// constructor argument. A lookup by view model type alone could not tell them apart.
    /// </summary>
    public static ReportType<CoaReportOptionsViewModel> Coa { get; } = new(15);
    public static ReportType<CoaReportOptionsViewModel> Coa_Technical { get; } = new(16, true);
    public static ReportType<ReceivablesOpenInvoicesDueDateViewModel> Receivables_Open_Invoices_Due_Date { get; } = new(17, true);
    public static ReportType<ReceivablesInvoicesJournalViewModel> Receivables_Invoices_Journal { get; } = new(18, true);
    public static ReportType<ReceivablesPaymentJournalViewModel> Receivables_Payment_Journal { get; } = new(19, true);
    public static ReportType<ReceivablesPaymentRunViewModel> Receivables_Payment_Run { get; } = new(20, true);
    public static ReportType<ReceivablesReminderRunViewModel> Receivables_Reminder_Run { get; } = new(23, true);
    public static ReportType<ReceivablesRemindersViewModel> Receivables_Reminders { get; } = new(24);
    public static ReportType<ReceivablesOpenInvoicesViewModel> Receivables_Open_Invoices { get; } = new(25, true);
    /// <summary>
    /// Ids 99 and 100 sit beside their receivables and payables groups rather than in numeric
    /// order. Declaration order has no effect on FromId.
    /// </summary>
    public static ReportType<ReceivablesOpenInvoicesByPartyViewModel> Receivables_Open_Invoices_ByParty { get; } = new(100, true);

    public static ReportType<PayablesOpenInvoicesDueDateViewModel> Payables_Open_Invoices_Due_Date { get; } = new(26, true);
    public static ReportType<PayablesInvoicesJournalViewModel> Payables_Invoices_Journal { get; } = new(27, true);
    public static ReportType<PayablesPaymentJournalViewModel> Payables_Payment_Journal { get; } = new(28, true);
    public static ReportType<PayablesPaymentRunViewModel> Payables_Payment_Run { get; } = new(29, true);
    public static ReportType<PayablesOpenInvoicesViewModel> Payables_Open_Invoices { get; } = new(31, true);
    public static ReportType<PayablesOpenInvoicesByPartyViewModel> Payables_Open_Invoices_ByParty { get; } = new(99, true);

    public static ReportType<GlVatControlViewModel> Gl_Vat_Control { get; } = new(33, true);
    public static ReportType<GlTransactionListViewModel> Gl_Transaction_List { get; } = new(34, true);
    public static ReportType<AccountStatementOptionsViewModel> Gl_Account_Statement { get; } = new(35, true);
    public static ReportType<BalanceSheetReportOptionsViewModel> Gl_Balance_Sheet { get; } = new(36, true);
    public static ReportType<ProfitLossOptionsViewModel> Gl_Profit_Loss { get; } = new(37, true);
    /// <summary>
    /// Uses the same options view model as Gl_Balance_Sheet, so id 38 rather than the type is what
    /// marks the simple balance variant.
    /// </summary>
    public static ReportType<BalanceSheetReportOptionsViewModel> Gl_Simple_Balance { get; } = new(38, true);
    public static ReportType<PartyAddressListViewModel> Party_Address_List { get; } = new(43, true);
    /// <summary>
    /// This entry and Client_Address_Labels are the ones that pass four constructor arguments with
    /// all three flags set to true.
    /// </summary>
    public static ReportType<PartyAddressLabelsViewModel> Party_Address_Labels { get; } = new(44, true, true, true);
    public static ReportType<ProfitLossWithPYAndBudgetViewModel> Profit_Loss_With_Py_And_Budget { get; } = new(50, true);
    public static ReportType<CostCenterSingleViewModel> CostCenter_Single { get; } = new(52, true);
    public static ReportType<CostCentersViewModel> CostCenters { get; } = new(53, true);

    public static ReportType<CashFlowViewModel> Cash_Flow { get; } = new(55, true);
    public static ReportType<ClientsViewModel> Clients { get; } = new(57, true);
    public static ReportType<ClientAddressLabelsViewModel> Client_Address_Labels { get; } = new(58, true, true, true);
    public static ReportType<DebtorTurnoverViewModel> Debtor_Turnover { get; } = new(62, true);
    public static ReportType<CreditorTurnoverViewModel> Creditor_Turnover { get; } = new(63, true);
    public static ReportType<PayablesAdviceOfSettlementViewModel> Payables_Advice_Of_Settlement { get; } = new(65);
    public static ReportType<CreditorStatementViewModel> Creditor_Statement { get; } = new(67, true);
    public static ReportType<DebtorStatementViewModel> Debtor_Statement { get; } = new(68, true);
    public static ReportType<GlCostCenterStatementViewModel> Gl_Cost_Center_Statement { get; } = new(69, true);
    public static ReportType<InterestViewModel> Interest { get; } = new(70, true);
    public static ReportType<LiquidityLevelsViewModel> Liquidity_Levels { get; } = new(71, true);
    public static ReportType<DepreciationTableViewModel> Depreciation_Table { get; } = new(72, true);
    public static ReportType<StartingBalanceViewModel> Starting_Balance { get; } = new(73, true);
    public static ReportType<CapitalStatementViewModel> Capital_Statement { get; } = new(74, true);
    public static ReportType<FinancialRatioViewModel> Financial_Ratio { get; } = new(75, true);
    public static ReportType<CoaPeriodsViewModel> Coa_Periods { get; } = new(76, true);
    public static ReportType<LiquidityPlaningViewModel> Liquidity_Planing { get; } = new(77, true);
    public static ReportType<MultiAmountViewModel> Multi_Amount { get; } = new(78, true);
    public static ReportType<MultiCostCenterViewModel> Multi_CostCenter { get; } = new(79, true);
    public static ReportType<GlValuationViewModel> Gl_Valuation { get; } = new(80, true);
    public static ReportType<ProjectsSingleViewModel> Projects_Single { get; } = new(81, true);
    public static ReportType<GlProjectStatementViewModel> Gl_Project_Statement { get; } = new(82, true);
    public static ReportType<DocumentTemplateViewModel> Document_Template { get; } = new(83, true);
    /// <summary>
    /// Document_Template and Document share DocumentTemplateViewModel and are told apart only by
    /// ids 83 and 84.
    /// </summary>
    public static ReportType<DocumentTemplateViewModel> Document { get; } = new(84, true);

    public static ReportType<ReceivablesSingleInvoiceViewModel> Receivables_Single_Invoice { get; } = new(85);
    public static ReportType<ReceivablesMaximumRemindersViewModel> Receivables_Maximum_Reminders { get; } = new(86, true);
    public static ReportType<CostCenterSingleOnlyCcViewModel> CostCenter_Single_Only_Cc { get; } = new(88, true);
    public static ReportType<GlCostCenterAccountStatementsViewModel> Gl_Cost_Center_Account_Statements { get; } = new(89, true);
    public static ReportType<GlTransactionLogViewModel> Gl_Transaction_Log { get; } = new(90, true);
    public static ReportType<CostCenterSingleWithPyAndBudgetViewModel> CostCenter_Single_With_Py_Nd_Budget { get; } = new(92, true);
    /// <summary>
    /// This entry is the one that passes all three flags explicitly as false.
    /// </summary>
    public static ReportType<FinancialStatementViewModel> Gl_Financial_Statement { get; } = new(93, false, false, false);
    public static ReportType<CoaGenericReportOptionsViewModel> CoaGeneric { get; } = new(94, true);
    public static ReportType<GlQrcodeViewModel> Gl_Qrcode { get; } = new(95);
    public static ReportType<CapitalStatementWithPYViewModel> Capital_Statement_With_Py { get; } = new(96, true);
    public static ReportType<PdfDocumentViewModel> Document_PDF { get; } = new(97, true);
    public static ReportType<GlTransactionListFcViewModel> Gl_Transaction_List_Fc { get; } = new(98, true);
  }
}

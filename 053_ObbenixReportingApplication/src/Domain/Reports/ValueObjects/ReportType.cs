/*
 * Defines the fixed set of report types as static instances, each pairing a numeric id and a name
 * with the preset class that holds its settings. Every instance is a
 * ReportTypeWithPresets<TPreset>, which uses its type argument to build default presets, report
 * the preset type and migrate legacy preset values. Adding a report type therefore means choosing
 * an id, a name and a preset class here. Three flags (obsolete, single-preset and licensable) are
 * set once in the constructor and are read-only afterwards. Several ids share a preset class, so
 * the preset type alone does not identify a report type.
 */
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Reporting.Application.Domain.Common;
using Obbenix.Reporting.Application.Domain.Presets.Migration;
using Obbenix.Reporting.Application.Domain.Reports.Services;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.AccountStatement;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.BalanceSheet;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.CostCenters;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.DynamicReport;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Documents;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Gl;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Payables;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Party;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Special;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

// NOTE: Unused ids
// 21 - Due Date List
// 22 - Customer Reminder Log
// 39 - Transaction Log
// 56 - Price List
// 102 - Nominal Single
// 103 - Nominal List
// 104 - Nominal Changes

/// <summary>
/// Enumeration representing the types of reports available in the system.
/// </summary>
/// <remarks>
/// Report types are categorized into groups such as master data, COA, GL, Debtors, and Creditors.
/// Known as 'Formen' in the legacy system.
/// </remarks>
public abstract class ReportType : Enumeration<ReportType>
{
    //
    // Master data
    //
    
    /// <summary>
    /// Report for Banks.
    /// </summary>
    public static ReportType Md_Bank { get; } = new ReportTypeWithPresets<BaseReportPresets>(1, "ReportType.Bank", isObsolete: true);
    
    /// <summary>
    /// Report for Bank accounts.
    /// </summary>
    public static ReportType Md_Bank_Account { get; } = new ReportTypeWithPresets<BaseReportPresets>(2, "ReportType.Bank account", isObsolete: true);
    
    /// <summary>
    /// Report for Countries.
    /// </summary>
    public static ReportType Md_Country { get; } = new ReportTypeWithPresets<BaseReportPresets>(3, "ReportType.Country", isObsolete: true);
    
    /// <summary>
    /// Report for Currencies.
    /// </summary>
    public static ReportType Md_Currency { get; } = new ReportTypeWithPresets<BaseReportPresets>(4, "ReportType.Currency", isObsolete: true);
    
    /// <summary>
    /// Id 5 is obsolete and uses only the base preset settings, while the Depreciation_Table entry
    /// at id 72 has its own DepreciationTable preset class.
    /// </summary>
    public static ReportType Md_Depreciation { get; } = new ReportTypeWithPresets<BaseReportPresets>(5, "ReportType.Depreciation", isObsolete: true);
    
    /// <summary>
    /// Report for Languages.
    /// </summary>
    public static ReportType Md_Language { get; } = new ReportTypeWithPresets<BaseReportPresets>(6, "ReportType.Language", isObsolete: true);
    
    /// <summary>
    /// Report for Number Ranges.
    /// </summary>
    public static ReportType Md_Number_Range { get; } = new ReportTypeWithPresets<BaseReportPresets>(7, "ReportType.Number Range", isObsolete: true);
    
    /// <summary>
    /// Report for Partners.
    /// </summary>
    public static ReportType Md_Partner { get; } = new ReportTypeWithPresets<BaseReportPresets>(8, "ReportType.Partner", isObsolete: true);
    
    /// <summary>
    /// Report for Payment Types.
    /// </summary>
    public static ReportType Md_Payment_Type { get; } = new ReportTypeWithPresets<BaseReportPresets>(9, "ReportType.Payment Type", isObsolete: true);
    
    /// <summary>
    /// Report for Payment Terms.
    /// </summary>
    public static ReportType Md_Payment_Term { get; } = new ReportTypeWithPresets<BaseReportPresets>(10, "ReportType.Payment Term", isObsolete: true);
    
    /// <summary>
    /// Report for Reminder Fees.
    /// </summary>
    public static ReportType Md_Reminder_Fee { get; } = new ReportTypeWithPresets<BaseReportPresets>(11, "ReportType.Reminder Fee", isObsolete: true);
    
    /// <summary>
    /// Report for VAT Codes.
    /// </summary>
    public static ReportType Md_Vat_Code { get; } = new ReportTypeWithPresets<BaseReportPresets>(12, "ReportType.VAT Code", isObsolete: true);
    
    /// <summary>
    /// Report for ZIP Codes.
    /// </summary>
    public static ReportType Md_Zip_Code { get; } = new ReportTypeWithPresets<BaseReportPresets>(13, "ReportType.ZIP Code", isObsolete: true);
    
    /// <summary>
    /// Report for Interest Rates.
    /// </summary>
    public static ReportType Md_Interest_Rate { get; } = new ReportTypeWithPresets<BaseReportPresets>(14, "ReportType.Interest Rate", isObsolete: true);

    //
    // COA
    //
    
    /// <summary>
    /// COA Report
    /// </summary>
    public static ReportType Coa { get; } = new ReportTypeWithPresets<CoaReportPresets>(15, "ReportType.COA");
    
    /// <summary>
    /// Technical COA Report
    /// </summary>
    public static ReportType Coa_Technical { get; } = new ReportTypeWithPresets<CoaReportPresets>(16, "ReportType.COA Technical");

    //
    // Debtors
    //
    
    /// <summary>
    /// Report for Debtor Invoices sorted by Due Date.
    /// </summary>
    public static ReportType Receivables_Open_Invoices_Due_Date { get; } = new ReportTypeWithPresets<ReceivablesOpenInvoicesDueDate>(17, "ReportType.Receivables Open invoices with Due Date");
    
    /// <summary>
    /// Report for Debtor Invoices.
    /// </summary>
    public static ReportType Receivables_Invoices_Journal { get; } = new ReportTypeWithPresets<ReceivablesInvoicesJournal>(18, "ReportType.Receivables Invoice Journal");
    
    /// <summary>
    /// Report for Debtor Payments.
    /// </summary>
    public static ReportType Receivables_Paiment_Journal { get; } = new ReportTypeWithPresets<ReceivablesPaymentJournal>(19, "ReportType.Receivables Payment Journal");
    
    /// <summary>
    /// Report for Debtor Payment Runs.
    /// </summary>
    public static ReportType Receivables_Paiment_Run { get; } = new ReportTypeWithPresets<ReceivablesPaymentRun>(20, "ReportType.Receivables Payment run");

    // 21 - Due Date List
    // 22 - Customer Reminder Log
    
    /// <summary>
    /// Report for Reminder Runs.
    /// </summary>
    public static ReportType Receivables_Reminder_Run { get; } = new ReportTypeWithPresets<ReceivablesReminderRun>(23, "ReportType.Reminder Run");
    
    /// <summary>
    /// Report for Reminders.
    /// </summary>
    public static ReportType Receivables_Reminders { get; } = new ReportTypeWithPresets<ReceivablesReminders>(24, "ReportType.Reminders");
    
    /// <summary>
    /// Report for Open Invoices.
    /// </summary>
    public static ReportType Receivables_Open_Invoices { get; } = new ReportTypeWithPresets<ReceivablesOpenInvoices>(25, "ReportType.Receivables Open invoices");
    
    /// <summary>
    /// Report for Open Invoices.
    /// </summary>
    public static ReportType Receivables_Open_Invoices_ByParty { get; } = new ReportTypeWithPresets<ReceivablesOpenInvoicesByParty>(100, "ReportType.Receivables Open invoices by Party");
    
    //
    // Creditors
    //
    
    /// <summary>  
    /// Report for Payable Invoices sorted by Due Date.  
    /// </summary>
    public static ReportType Payables_Open_Invoices_Due_Date { get; } =
        new ReportTypeWithPresets<PayablesOpenInvoicesDueDate>(26,
            "ReportType.Payables Open invoices with Due Date");
    
    /// <summary>
    /// Id 27 builds its defaults from PayablesInvoicesJournal, mirroring id 18, which uses
    /// ReceivablesInvoicesJournal.
    /// </summary>
    public static ReportType Payables_Invoices_Journal { get; } = 
        new ReportTypeWithPresets<PayablesInvoicesJournal>(27, 
            "ReportType.Payables Invoice Journal");
    
    /// <summary>
    /// Id 28 mirrors the receivables payment journal at id 19, each with its own preset class.
    /// </summary>
    public static ReportType Payables_Paiment_Journal { get; } = 
        new ReportTypeWithPresets<PayablesPaymentJournal>(28, 
            "ReportType.Payables Payment Journal");
    
    
    /// <summary>
    /// Report for Payable Payment Runs.
    /// </summary>
    public static ReportType Payables_Paiment_Run { get; } = 
        new ReportTypeWithPresets<PayablesPaymentRun>(29, 
            "ReportType.Payables Payment run");
    
    /// <summary>
    /// Obsolete entries such as id 30 keep their id but use BaseReportPresets, so their default
    /// preset and legacy migration go through the shared base class only.
    /// </summary>
    public static ReportType Payables_Dta_Journal { get; } = new ReportTypeWithPresets<BaseReportPresets>(30, "ReportType.DTA Journal", isObsolete: true);

    /// <summary>
    /// Id 31 is the payables open-invoice list, and its by-party variant follows with id 99, so ids
    /// do not follow declaration order.
    /// </summary>
    public static ReportType Payables_Open_Invoices { get; } = 
        new ReportTypeWithPresets<PayablesOpenInvoices>(31, 
            "ReportType.Payables Open invoices");
    
    /// <summary>
    /// Id 99 is declared in the payables group while id 100, its receivables counterpart, is
    /// declared among the debtors; where an entry sits in this class has no bearing on its id.
    /// </summary>
    public static ReportType Payables_Open_Invoices_ByParty { get; } = 
        new ReportTypeWithPresets<PayablesOpenInvoicesByParty>(99, 
            "ReportType.Payables Open invoices by Party");
    
    //
    // GL
    //
    public static ReportType Gl_Vat_Official { get; } = new ReportTypeWithPresets<BaseReportPresets>(32, "ReportType.VAT Official", isObsolete: true);
    
    /// <summary>
    /// Report for GL VAT control, in Swiss law known as GL_MWST_Abstimmung.
    /// </summary>
    public static ReportType Gl_Vat_Control { get; } = 
        new ReportTypeWithPresets<GlVatControl>(33, "ReportType.VAT Control");

    /// <summary>
    /// Id 34 uses GlTransactionList, while the Fc variant at id 98 has its own GlTransactionListFc
    /// class.
    /// </summary>
    public static ReportType Gl_Transaction_List { get; } = 
        new ReportTypeWithPresets<GlTransactionList>(34, "ReportType.Transaction List");

    /// <summary>
    /// Id 35 uses AccountStatementPresets. The variant with cost centers is id 89, and the budget
    /// variant at id 91 is obsolete and uses base presets.
    /// </summary>
    public static ReportType Gl_Account_Statements { get; } = 
        new ReportTypeWithPresets<AccountStatementPresets>(35, "ReportType.Account statement");

    /// <summary>
    /// Report for GL Balance Sheet, in Swiss law known as GL_Bilanz.
    /// </summary>
    public static ReportType Gl_Balance_Sheet { get; } = 
        new ReportTypeWithPresets<BalanceSheetPresets>(36, "ReportType.Balance sheet");

    /// <summary>
    /// Report for GL Profit/Loss, in Swiss law known as GL_Erfolgsrechnung.
    /// </summary>
    public static ReportType Gl_Profit_Loss { get; } = 
        new ReportTypeWithPresets<ProfitLossPresets>(37, "ReportType.Profit/Loss");

    /// <summary>
    /// Id 38 shares BalanceSheetPresets with the balance sheet at id 36, so both get their defaults
    /// from the same class and GetPresetType returns the same type for both.
    /// </summary>
    public static ReportType Gl_Simple_Balance { get; } = new ReportTypeWithPresets<BalanceSheetPresets>(38, "ReportType.Simple Balance");
    
    /// <summary>
    /// Ids 40 to 42 are obsolete party reports on base presets. The non-obsolete party reports are
    /// the address list and labels at ids 43 and 44, each with its own class.
    /// </summary>
    public static ReportType Party_Debtors { get; } = new ReportTypeWithPresets<BaseReportPresets>(40, "ReportType.Debtors", isObsolete: true);
    
    public static ReportType Party_Creditors { get; } = new ReportTypeWithPresets<BaseReportPresets>(41, "ReportType.Creditors", isObsolete: true);
    
    public static ReportType Party { get; } = new ReportTypeWithPresets<BaseReportPresets>(42, "ReportType.Party", isObsolete: true);

    /// <summary>
    /// Report for Party address lists.
    /// </summary>
    public static ReportType Party_Address_List { get; } = new ReportTypeWithPresets<PartyAddressList>(43, "ReportType.Address list");

    /// <summary>
    /// Report for Party address label printouts.
    /// </summary>
    public static ReportType Party_Address_Labels { get; } = new ReportTypeWithPresets<PartyAddressLabels>(44, "ReportType.Address labels");

    /// <summary>
    /// Ids 45, 46, 48 and 49 are obsolete P.Y. comparison variants on base presets. Among the P.Y.
    /// profit/loss variants, only id 50 is non-obsolete and has a preset class of its own.
    /// </summary>
    public static ReportType Balance_Sheet_With_Py { get; } = new ReportTypeWithPresets<BaseReportPresets>(45, "ReportType.Balance sheet with P.Y.", isObsolete: true);
    
    public static ReportType Balance_Sheet_With_Py_And_Difference { get; } = new ReportTypeWithPresets<BaseReportPresets>(46, "ReportType.Balance sheet with P.Y. And diff.", isObsolete: true);
    
    public static ReportType Profit_Loss_With_Py { get; } = new ReportTypeWithPresets<BaseReportPresets>(48, "ReportType.Profit/Loss with P.Y.", isObsolete: true);
    
    public static ReportType Profit_Loss_With_Py_And_Difference { get; } = new ReportTypeWithPresets<BaseReportPresets>(49, "ReportType.Profit/Loss with P.Y. And diff.", isObsolete: true);
    
    public static ReportType Profit_Loss_With_Py_And_Budget { get; } = new ReportTypeWithPresets<ProfitLossWithPYAndBudget>(50, "ReportType.Profit/Loss with P.Y. With Budget");
    
    /// <summary>
    /// Id 51 is the obsolete diff. form of id 50, built on base presets rather than on
    /// ProfitLossWithPYAndBudget.
    /// </summary>
    public static ReportType Profit_Loss_With_Py_And_Budget_And_Difference { get; } = new ReportTypeWithPresets<BaseReportPresets>(51, "ReportType.Profit/Loss with P.Y. With Budget and diff.", isObsolete: true);
    
    /// <summary>
    /// Each single cost center kind uses the settings type of its own name: id 52 uses
    /// CostCenterSingle and id 88 uses CostCenterSingleOnlyCc.
    /// </summary>
    public static ReportType Costcenter_Single { get; } = new ReportTypeWithPresets<CostCenterSingle>(52, "ReportType.Cost Center Single");
    
    /// <summary>
    /// Id 53 uses CostCenters, a class separate from the single cost center classes used by ids 52,
    /// 88 and 92.
    /// </summary>
    public static ReportType Costcenters { get; } = new ReportTypeWithPresets<CostCenters>(53, "ReportType.Cost Centers");
    
    public static ReportType Manadgment { get; } = new ReportTypeWithPresets<BaseReportPresets>(54, "ReportType.Management", isObsolete: true);
    
    /// <summary>
    /// Id 55 uses CashFlow. Id 56 is skipped and appears among the unused ids in the note above the
    /// class.
    /// </summary>
    public static ReportType Cash_Flow { get; } = new ReportTypeWithPresets<CashFlow>(55, "ReportType.Cash flow");

    // 56 - Price List
    
    public static ReportType Clients { get; } = new ReportTypeWithPresets<BaseReportPresets>(57, "ReportType.Clients");
    
    /// <summary>
    /// Id 58 has its own ClientAddressLabels class. The Clients entry just above it (id 57) is the
    /// only non-obsolete report type here that uses BaseReportPresets alone.
    /// </summary>
    public static ReportType Client_Address_Labels { get; } = new ReportTypeWithPresets<ClientAddressLabels>(58, "ReportType.Clients Address Labels");
    
    /// <summary>
    /// Id 59 is obsolete like the VAT Official entry at id 32; the non-obsolete VAT report is the
    /// control report at id 33.
    /// </summary>
    public static ReportType Gl_Vat_Official_Saved { get; } = new ReportTypeWithPresets<BaseReportPresets>(59, "ReportType.VAT Official Saved", isObsolete: true);
    
    /// <summary>
    /// Ids 60 and 61 are obsolete journals that fall back to base presets.
    /// </summary>
    public static ReportType Payables_Ezag_Journal { get; } = new ReportTypeWithPresets<BaseReportPresets>(60, "ReportType.EZAG Journal", isObsolete: true);

    public static ReportType Receivables_Esr_Journal { get; } = new ReportTypeWithPresets<BaseReportPresets>(61, "ReportType.ESR Journal", isObsolete: true);

    /// <summary>
    /// Ids 62 and 63 pair debtor and creditor turnover, each with its own class. Ids 67 and 68
    /// below pair the statements the same way, but in creditor-then-debtor order.
    /// </summary>
    public static ReportType Debtor_Turnover { get; } = new ReportTypeWithPresets<DebtorTurnover>(62, "ReportType.Debtor Turnover");

    public static ReportType Creditor_Turnover { get; } = new ReportTypeWithPresets<CreditorTurnover>(63, "ReportType.Creditor Turnover");

    /// <summary>
    /// Id 64 is obsolete, while the advice of settlement at id 65 keeps a preset class of its own.
    /// </summary>
    public static ReportType Payables_Order_For_Remitance { get; } = new ReportTypeWithPresets<BaseReportPresets>(64, "ReportType.Order for Remittance", isObsolete: true);
    
    public static ReportType Payables_Advice_Of_Settlement { get; } = new ReportTypeWithPresets<PayablesAdviceOfSettlement>(65, "ReportType.Advice of settlement");
    
    public static ReportType Budget { get; } = new ReportTypeWithPresets<BaseReportPresets>(66, "ReportType.Budget", isObsolete: true);

    public static ReportType Creditor_Statement { get; } = new ReportTypeWithPresets<CreditorStatement>(67, "ReportType.Creditor Statement");

    public static ReportType Debtor_Statement { get; } = new ReportTypeWithPresets<DebtorStatement>(68, "ReportType.Debtor Statement");

    /// <summary>
    /// Id 69 uses GlCostCenterStatement, and id 82 follows the same pattern with
    /// GlProjectStatement.
    /// </summary>
    public static ReportType Gl_Cost_Center_Statement { get; } = new ReportTypeWithPresets<GlCostCenterStatement>(69, "ReportType.Cost Center Statement");

    /// <summary>
    /// The property Interest and the preset class Interest share a name. A generic type argument is
    /// resolved as a type name, so here it refers to the class, not to this property.
    /// </summary>
    public static ReportType Interest { get; } = new ReportTypeWithPresets<Interest>(70, "ReportType.Interest Computation");

    /// <summary>
    /// Id 71 uses LiquidityLevels, while the planning report at id 77 has its own LiquidityPlaning
    /// class.
    /// </summary>
    public static ReportType Liquidity_Levels { get; } = new ReportTypeWithPresets<LiquidityLevels>(71, "ReportType.Liquidity Level");

    public static ReportType Depreciation_Table { get; } = new ReportTypeWithPresets<DepreciationTable>(72, "ReportType.Depreciation Table");

    /// <summary>
    /// Id 73 carries the COA prefix in its name but is declared outside the COA group. Ids 76 and
    /// 94 are further COA variants, each with its own class.
    /// </summary>
    public static ReportType Starting_Balance { get; } = new ReportTypeWithPresets<StartingBalance>(73, "ReportType.COA Starting Balance");

    /// <summary>
    /// Id 74 builds its defaults from CapitalStatement, which adds an AdditionalTitle on top of the
    /// shared capital statement settings; id 96 is the P.Y. variant with CapitalStatementWithPY.
    /// </summary>
    public static ReportType Capital_Statement { get; } = new ReportTypeWithPresets<CapitalStatement>(74, "ReportType.Capital statement");

    public static ReportType Financial_Ratio { get; } = new ReportTypeWithPresets<FinancialRatio>(75, "ReportType.Financial Ratio");

    public static ReportType Coa_Periods { get; } = new ReportTypeWithPresets<CoaPeriods>(76, "ReportType.COA Periods");

    public static ReportType Liquidity_Planing { get; } = new ReportTypeWithPresets<LiquidityPlaning>(77, "ReportType.Liquidity Planing");

    /// <summary>
    /// Ids 78 and 79 are obsolete, yet unlike the other obsolete entries they keep specific preset
    /// classes, so their defaults and legacy migration still go through MultiAmount and
    /// MultiCostCenter.
    /// </summary>
    public static ReportType Multi_Amount { get; } = new ReportTypeWithPresets<MultiAmount>(78, "ReportType.Multy Amount", isObsolete: true);

    public static ReportType Multi_Costcenter { get; } = new ReportTypeWithPresets<MultiCostCenter>(79, "ReportType.Multy Cost Center", isObsolete: true);

    public static ReportType Gl_Valuation { get; } = new ReportTypeWithPresets<GlValuation>(80, "ReportType.Valuation Report");

    /// <summary>
    /// Id 81 uses ProjectsSingle, the project-side class declared next to the project statement at
    /// id 82.
    /// </summary>
    public static ReportType Projects_Single { get; } = new ReportTypeWithPresets<ProjectsSingle>(81, "ReportType.Project single");

    public static ReportType Gl_Project_Statement { get; } = new ReportTypeWithPresets<GlProjectStatement>(82, "ReportType.Project Statement");

    /// <summary>
    /// Id 83 is one of three licensable types, along with ids 84 and 97. It shares DocumentTemplate
    /// with id 84, so both get their defaults from the same class.
    /// </summary>
    public static ReportType Document_Template { get; } = new ReportTypeWithPresets<DocumentTemplate>(83, "ReportType.Document Template", isLicensable: true);
    
    public static ReportType Document { get; } = new ReportTypeWithPresets<DocumentTemplate>(84, "ReportType.Document", isLicensable: true);

    /// <summary>
    /// Ids 85 and 86 are receivables reports declared outside the debtors group, each with its own
    /// preset class.
    /// </summary>
    public static ReportType Receivables_Single_Invoice { get; } = new ReportTypeWithPresets<ReceivablesSingleInvoice>(85, "ReportType.Receivables single invoice");

    public static ReportType Receivables_Maximum_Reminders { get; } = new ReportTypeWithPresets<ReceivablesMaximumReminders>(86, "ReportType.Receivables maximum reminders");

    /// <summary>
    /// Id 87 is obsolete; the non-obsolete single cost center variants are ids 52, 88 and 92.
    /// </summary>
    public static ReportType Cost_Center_Invoices { get; } = new ReportTypeWithPresets<BaseReportPresets>(87, "ReportType.Cost Center Invoices", isObsolete: true);

    public static ReportType Costcenter_Single_Only_Cc { get; } = new ReportTypeWithPresets<CostCenterSingleOnlyCc>(88, "ReportType.Costcenter single (only CC)");

    /// <summary>
    /// Id 89 uses GlCostCenterAccountStatements, separate from the AccountStatementPresets used by
    /// id 35.
    /// </summary>
    public static ReportType Gl_Cost_Center_Account_Statements { get; } = new ReportTypeWithPresets<GlCostCenterAccountStatements>(89, "ReportType.Account statements with CC");

    /// <summary>
    /// Id 90 is named Transaction Log, while id 39 is listed under the same name among the unused
    /// ids in the note above the class.
    /// </summary>
    public static ReportType Gl_Transaction_Log { get; } = new ReportTypeWithPresets<GlTransactionLog>(90, "ReportType.Transaction Log");

    public static ReportType Gl_Account_Statements_With_Budget { get; } = new ReportTypeWithPresets<BaseReportPresets>(91, "ReportType.Account Statements with Budget", isObsolete: true);

    /// <summary>
    /// Id 92 is the third single cost center variant, with its own class next to those of ids 52
    /// and 88.
    /// </summary>
    public static ReportType Costcenter_Single_With_Py_Nd_Budget { get; } = new ReportTypeWithPresets<CostCenterSingleWithPyAndBudget>(92, "ReportType.Costcenter Single with Prev. Year and Budget");

    /// <summary>
    /// Id 93 is the only entry that passes hasSinglePreset: false, so it is the only report type
    /// whose HasSinglePreset is false; its isLicensable: false matches the default.
    /// </summary>
    public static ReportType Gl_Financial_Statement { get; } = new ReportTypeWithPresets<FinancialStatement>(93, "ReportType.Financial Statement", isLicensable: false, hasSinglePreset: false);

    /// <summary>
    /// Id 94 uses CoaGenericReportPresets rather than the CoaReportPresets shared by ids 15 and 16.
    /// </summary>
    public static ReportType Coa_Generic { get; } = new ReportTypeWithPresets<CoaGenericReportPresets>(94, "ReportType.COA Generic");

    /// <summary>
    /// Id 95 uses GlQrcode, separate from the document classes used by ids 83, 84 and 97.
    /// </summary>
    public static ReportType Gl_Qrcode { get; } = new ReportTypeWithPresets<GlQrcode>(95, "ReportType.Document QRcode");

    public static ReportType Capital_Statement_With_Py { get; } = new ReportTypeWithPresets<CapitalStatementWithPY>(96, "ReportType.Capital statement with Prev. Year");

    /// <summary>
    /// Id 97 is licensable with its own PdfDocument class, unlike ids 83 and 84, which share
    /// DocumentTemplate.
    /// </summary>
    public static ReportType Document_PDF { get; } = new ReportTypeWithPresets<PdfDocument>(97, "PDF Document", isLicensable: true);

    /// <summary>
    /// Id 98 is the last entry declared, but ids run up to 100 because ids 99 and 100 are declared
    /// earlier, in their groups.
    /// </summary>
    public static ReportType Gl_Transaction_List_Fc { get; } = new ReportTypeWithPresets<GlTransactionListFc>(98, "ReportType.Transaction List.Fc");
    
    /// A value indicating whether the report is obsolete.
    public bool IsObsolete { get; }

    /// A value indicating whether the report has a single preset.
    /// Reports with single presets `do not` expose:
    /// - Create a new preset in dialog
    /// - Delete a preset in dialog
    public bool HasSinglePreset { get; }
    
    /// A value indicating whether the system requires a license.
    public bool IsLicensable { get; }

    /// <summary>
    /// The constructor is protected, so only subclasses create instances. isObsolete has no default
    /// here, while ReportTypeWithPresets defaults it to false. The id and name go to the
    /// enumeration base, and the three flags have no setters after this.
    /// </summary>
    protected ReportType(int id, string name, bool isObsolete, bool hasSinglePreset = true, bool isLicensable = false) : base(id, name)
    {
        IsObsolete = isObsolete;
        HasSinglePreset = hasSinglePreset;
        IsLicensable = isLicensable;
    }

    /// <summary>
    /// Returns the default preset for the report type.
    /// </summary>
    public abstract BaseReportPresets GetDefaultPreset(
        IDateTime dateTime,
        FiscalYear currentFiscalYear,
        IEnumerable<FiscalYear> fiscalYears,
        IJsonLocalizationService jsonLocalizationService);
    
    /// <summary>
    /// Returns the preset class of the entry, for example typeof(CapitalStatement) for id 74;
    /// entries that share a class, such as ids 36 and 38, return the same type.
    /// </summary>
    public abstract Type GetPresetType();
    
    /// <summary>
    /// Converts legacy preset values into the form produced by the entry's preset class; the
    /// returned dictionary is whatever that class's MigrateLegacyValues yields.
    /// </summary>
    public abstract IDictionary<string, object> MigrateLegacyPreset(IDictionary<string, object> legacyValues, ILegacyPresetMigrationContext context);
}

/// <summary>
/// The only concrete ReportType in this file. The new() constraint lets it create a TPreset without
/// arguments whenever a default preset or a legacy migration is needed, and the BaseReportPresets
/// constraint lets it call Reset and MigrateLegacyValues.
/// </summary>
internal class ReportTypeWithPresets<TPreset> : ReportType
    where TPreset : BaseReportPresets, new()
{
    /// <summary>
    /// The defaults cover the common case of not obsolete, single preset and not licensable, so
    /// entries pass only the flags that differ.
    /// </summary>
    public ReportTypeWithPresets(int id, string name, bool isObsolete = false, bool hasSinglePreset = true, bool isLicensable = false) 
        : base(id, name, isObsolete, hasSinglePreset, isLicensable)
    {
    }
    
    /// <summary>
    /// Builds a fresh preset on every call, so callers may change the result without affecting
    /// later calls; for example, Capital_Statement returns a new CapitalStatement reset with a
    /// context built from these four arguments.
    /// </summary>
    public override BaseReportPresets GetDefaultPreset(IDateTime dateTime, FiscalYear currentFiscalYear, IEnumerable<FiscalYear> fiscalYears, IJsonLocalizationService jsonLocalizationService)
    {
        // Needs the new() constraint; for the obsolete entries this is a plain BaseReportPresets
        // instance.
        var preset = new TPreset();
        // The four inputs are bundled into one PresetsContext and handed to Reset, so the preset's
        // defaults come from that context rather than from the constructor.
        preset.Reset(new PresetsContext(dateTime, currentFiscalYear, fiscalYears, jsonLocalizationService));
        // The instance is returned typed as BaseReportPresets, so callers needing subclass members
        // must cast to the type that GetPresetType reports.
        return preset;
    }

    /// <summary>
    /// Gives the closed type argument, so entries sharing a class cannot be told apart by this
    /// result.
    /// </summary>
    public override Type GetPresetType()
    {
        return typeof(TPreset);
    }

    public override IDictionary<string,object> MigrateLegacyPreset(IDictionary<string,object> legacyValues, ILegacyPresetMigrationContext context)
    {
        // A throwaway instance is created only to reach MigrateLegacyValues. It is not reset first
        // and is not returned; only the dictionary it produces is.
        var preset = new TPreset();
        return preset.MigrateLegacyValues(legacyValues, context);
    }
}

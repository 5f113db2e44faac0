using System.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// The report types the server builds, each marked with its report class (a TzReportBase is an
    /// attribute): TzAttributProvider.GetAttribute(type, typeof(TzReportBase)) gives the report.
    /// </summary>
    internal enum TzInternalReportTypes
    {
        /// <summary>
        /// Each member's number is the TzReportType number of the same report, so a TzReportType
        /// cast to this enum lands on the member whose attribute names its report class. Every
        /// member is also an exportable filter type, because GetExportableFitlerTypes lists every
        /// value of this enum. That list comes out in the order Enum.GetValues gives, which is by
        /// number, not by the order of the members here.
        /// </summary>
        [TzAccountStatementReport]
        AccountStatement = (int)TzReportType.AccountStatement,
        [TzAccountStatementReportWithBudget]
        AccountStatementExtended = (int)TzReportType.AccountStatementExtended,
        [TzAdivceSettlementReport]
        AdviceSettlementReport = (int)TzReportType.AdviceSettlementReport,
        [TzBalanceSheetWithPYReport]
        BalanceSheetWithPY = (int)TzReportType.BalanceSheetWithPY,
        [TzBalanceSheetWithPYandDiffReport]
        BalanceSheetWithPYandDiff = (int)TzReportType.BalanceSheetWithPYandDiff,
        [TzBankReport]
        Bank = (int)TzReportType.Bank,
        [TzBankAccountReport]
        BankAccount = (int)TzReportType.BankAccount,
        [TzBudgetReport]
        Budget = (int)TzReportType.Budget,
        [TzCapitalStatementReport]
        CapitalStatement = (int)TzReportType.CapitalStatement,
        [TzCashFlowReport]
        CashFlow = (int)TzReportType.CashFlow,
        [TzCostCenterReport]
        CostCenter = (int)TzReportType.CostCenter,
        [TzCostCenterAccountStatementReport]
        CostCenterAccountStatement = (int)TzReportType.CostCenterAccountStatement,
        [TzCostCenterSingleReport]
        CostCenterWithPrevYear = (int)TzReportType.CostCenterWithPrevYear,
        [TzCostCenterSinglePYandBudgetReport]
        CostCenterWithPrevYearAndBudget = (int)TzReportType.CostCenterWithPrevYearAndBudget,
        [TzCostCenterSingleOnlyCCReport]
        CostCenterWithYearCCOnly = (int)TzReportType.CostCenterWithYearCCOnly,
        [TzCountryReport]
        Country = (int)TzReportType.Country,
        [TzCurrencyReport]
        Currency = (int)TzReportType.Currency,
        [TzDTAJournalReport]
        DTAJournalReport = (int)TzReportType.DTAJournalReport,
        [TzDepreciationReport]
        Depreciation = (int)TzReportType.Depreciation,
        [TzDepreciationTableReport]
        DepreciationTable = (int)TzReportType.DepreciationTable,
        [TzDocumentQRCodeReportReport]
        DocumentQRCode = (int)TzReportType.DocumentQRCode,
        [TzReceivablesDueDateOpenInvoicesReport]
        DueDateOpenInvoicesReceivables = (int)TzReportType.DueDateOpenInvoicesReceivables,
        [TzESRJournalReport]
        ESRJournal = (int)TzReportType.ESRJournal,
        [TzEZAGJournalReport]
        EZAGJournalReport = (int)TzReportType.EZAGJournalReport,
        [TzFinancialRatioReport]
        FinancialRatio = (int)TzReportType.FinancialRatio,
        [TzMultiBalanceReport]
        GL_MultiBalanceReport = (int)TzReportType.GL_MultiBalanceReport,
        [TzGLValuationReport]
        GL_ValuationReport = (int)TzReportType.GL_ValuationReport,
        [TzInterestComputationReport]
        InterestComputation = (int)TzReportType.InterestComputation,
        [TzInterestReport]
        InterestRate = (int)TzReportType.InterestRate,
        [TzReceivablesInvoiceJournalReport]
        InvoiceJournalReceivables = (int)TzReportType.InvoiceJournalReceivables,
        [TzCostCenterStatementReport]
        Kostencenterstatement = (int)TzReportType.Kostencenterstatement,
        [TzLanguageReport]
        Language = (int)TzReportType.Language,
        [TzLiquidityLevelsReport]
        LiquidityLevels = (int)TzReportType.LiquidityLevels,
        [TzReceivablesMaximumRemindersReport]
        MaximumRemindersReceivables = (int)TzReportType.MaximumRemindersReceivables,
        [TzNumberRangeReport]
        NumberRange = (int)TzReportType.NumberRange,
        [TzReceivablesOpenInvoicesByPartyReport]
        OpenAmountsReceivablesParty = (int)TzReportType.OpenAmountsReceivablesParty,
        [TzOrderForRemittanceReport]
        OrderForRemittanceReport = (int)TzReportType.OrderForRemittanceReport,
        /// <summary>
        /// This report class and VatControlReport below are written with their full namespace; the
        /// other attributes resolve through this file's namespace and usings.
        /// </summary>
        [global::JalraRex.Action.Reports.Document.TzPdfDocumentReport]
        PDF = (int)TzReportType.PDF,
        [TzPartnerReport]
        Partner = (int)TzReportType.Partner,
        [TzPaymentTermReport]
        PayTerm = (int)TzReportType.PayTerm,
        [TzPayablesDueDateOpenInvoicesReport]
        PayablesDueDateOpenInvoices = (int)TzReportType.PayablesDueDateOpenInvoices,
        [TzPayablesInvoiceJournalReport]
        PayablesInvoiceJournal = (int)TzReportType.PayablesInvoiceJournal,
        [TzPayablesOpenInvoicesReport]
        PayablesOpenInvoices = (int)TzReportType.PayablesOpenInvoices,
        [TzPayablesOpenInvoicesByPartyReport]
        PayablesOpenInvoicesByParty = (int)TzReportType.PayablesOpenInvoicesByParty,
        [TzPayablesPaymentJournalReport]
        PayablesPaymentJournal = (int)TzReportType.PayablesPaymentJournal,
        [TzPayablesPaymentRunReport]
        PayablesPaymentRun = (int)TzReportType.PayablesPaymentRun,
        [TzPaymentTypeReport]
        PaymentType = (int)TzReportType.PaymentType,
        [TzReminderFeeReport]
        ReminderFee = (int)TzReportType.ReminderFee,
        [TzReceivablesOpenInvoicesReport]
        TzReceivablesOpenInvoicesReport = (int)TzReportType.TzReceivablesOpenInvoicesReport,
        [TzReceivablesPaymentJournalReport]
        TzReceivablesPaymentJournalReport = (int)TzReportType.TzReceivablesPaymentJournalReport,
        [TzReceivablesPaymentRunReport]
        TzReceivablesPaymentRunReport = (int)TzReportType.TzReceivablesPaymentRunReport,
        [TzReceivablesReminderRunReport]
        TzReceivablesReminderRunReport = (int)TzReportType.TzReceivablesReminderRunReport,
        [TzMultiCostCenterReport]
        TzRprMultiCostCenterFromTo = (int)TzReportType.TzRprMultiCostCenterFromTo,
        [TzProfitLossWithPYandBudgetReport]
        TzRprProfitLossWithPYandBudget = (int)TzReportType.TzRprProfitLossWithPYandBudget,
        [TzProjectStatementReport]
        TzRprProjectStatement = (int)TzReportType.TzRprProjectStatement,
        [TzProjectSingleReport]
        TzRprSingleProject = (int)TzReportType.TzRprSingleProject,
        [TzTransactionListReport]
        TzRprTransactionList = (int)TzReportType.TzRprTransactionList,
        [TzTransactionListFcReport]
        TzRprTransactionListFc = (int)TzReportType.TzRprTransactionListFc,
        [TzTransactionLogReport]
        TzRprTransactionLog = (int)TzReportType.TzRprTransactionLog,
        [TzVATCodeReport]
        VATCode = (int)TzReportType.VATCode,
        [TzVATOfficialSavedReport]
        VATOfficialSavedReport = (int)TzReportType.VATOfficialSavedReport,
        /// <summary>
        /// VAT_CONTROL and VATControl are two members with two different report classes, and their
        /// numbers come from two different enums. Which report a number resolves to depends on
        /// which of the two it matches, so renaming or merging either one changes that.
        /// </summary>
        [global::JalraRex.Action.Reports.ModulesReports.VatControlReport]
        VAT_CONTROL = (int)TzReportType.VAT_CONTROL,
        [TzVATOfficialReport]
        VatOfficialReport = (int)TzReportType.VatOfficialReport,
        [TzZIPCodeReport]
        ZipCodes = (int)TzReportType.ZipCodes,
        [TzReceivablesRemindersReport]
        receivablesReminders = (int)TzReportType.receivablesReminders,
        [TzReceivablesSingleInvoicesReport]
        receivablesSingleInvoices = (int)TzReportType.receivablesSingleInvoices,
        /// <summary>
        /// This number is a TzTable value, not a TzReportType one, so a TzReportType reaches this
        /// member only where the two enums happen to share the number. If it equals another
        /// member's number, the two names share one value. Enum.GetValues then lists it twice, and
        /// Distinct in GetExportableFitlerTypes keeps a single entry.
        /// </summary>
        [TzVATControlReport]
        VATControl = (int)TzTable.vw_VATControl,
    }

    /// <summary>Report helpers: the report of a type, its text builder, the types whose filters are exported.</summary>
    internal static class TzReportUtils
    {
        /// <summary>The report type's metadata (settings, group, data view).</summary>
        internal static TzReportAttribute GetReport(TzReportType reportType) => TzAttributProvider.GetReport(reportType);

        /// <summary>The builder of a report's texts (its ReportString rows and the report aliases).</summary>
        internal static TzDSStringBuilder GetReportStringBuilder(TzReportType reportType) => new TzReportDSStringBuilder();

        /// <summary>The report types whose saved filters go with a data export: those the server builds.</summary>
        internal static int[] GetExportableFitlerTypes() =>
            System.Enum.GetValues(typeof(TzInternalReportTypes)).Cast<int>().Distinct().ToArray();
    }
}

using System;

namespace IxtaVik
{
    /// <summary>
    /// The right of a user group on one access area (or report type): the access methods granted,
    /// stored as accessValue under the area's name.
    /// </summary>
    [TzConfigClass(nameof(Name))]
    public class TzSarInfo : ITzAccessItem
    {
        /// <summary>
        /// Either a TzAccessArea or another enum, such as a report type. Name and AccessArea depend
        /// on which.
        /// </summary>
        public Enum area;
        public TzAccessMethod access;
        public TzAccessModule module;
        public TzSarKind kind;

        /// <summary>
        /// access is not set here; it keeps the enum's default until accessValue is loaded.
        /// </summary>
        public TzSarInfo(Enum area, TzGroupAccessArea groupArea, TzAccessModule module, TzSarKind kind, bool isSimple)
        {
            this.area = area;
            this.module = module;
            this.kind = kind;
            GroupAccessArea = groupArea;
            IsSimple = isSimple;
        }

        public TzGroupAccessArea GroupAccessArea { get; }

        /// <summary>A simple right is only allowed or not.</summary>
        public bool IsSimple { get; }

        /// <summary>
        /// The enum member's name is the key the right is stored under, so renaming a member loses
        /// its stored value.
        /// </summary>
        public string Name => area.ToString();

        /// <summary>
        /// Any stored int is taken as it is. The cast checks no flag.
        /// </summary>
        [TzConfigItem]
        public int accessValue
        {
            get => (int)access;
            // Writing this replaces every granted method at once.
            set => access = (TzAccessMethod)value;
        }

        /// <summary>True when any of the asked methods is granted.</summary>
        public bool Access(TzAccessMethod accessMethod) => (access & accessMethod) != TzAccessMethod.NONE;

        public string GetModuleName() => TzLocalization.GetEnumText(module);

        /// <summary>The access area of the right; NONE for a report type's right.</summary>
        public TzAccessArea AccessArea => area as TzAccessArea? ?? TzAccessArea.NONE;

        public string GetAreaName() => TzLocalization.GetEnumText(area);

        public Enum[] ItemEnums => new[] { area };

        /// <summary>
        /// Only the ALLOWED bit counts here, the one a simple right uses.
        /// </summary>
        public bool Accessed => Access(TzAccessMethod.ALLOWED);

        public override string ToString() => Name;
    }

    /// <summary>
    /// The reports that rights are kept for. The code names none of them yet; SaR keeps the
    /// rights of those it is given.
    /// </summary>
    public enum TzReportType
    {
        AccountStatement = 0,
        AccountStatementExtended = 1,
        ActionDocument = 2,
        ActionFinalTaxStatement = 3,
        ActionFinalTaxStatementA4 = 4,
        AdviceSettlementReport = 5,
        All = 6,
        AutomaticTransaction = 7,
        BalanceSheetWithPY = 8,
        BalanceSheetWithPYandDiff = 9,
        Bank = 10,
        BankAccount = 11,
        Budget = 12,
        CapitalStatement = 13,
        CashFlow = 14,
        CostCenter = 15,
        CostCenterAccountStatement = 16,
        CostCenterWithPrevYear = 17,
        CostCenterWithPrevYearAndBudget = 18,
        CostCenterWithYearCCOnly = 19,
        Country = 20,
        Currency = 21,
        Depreciation = 22,
        DepreciationTable = 23,
        DocumentQRCode = 24,
        DTAJournalReport = 25,
        DueDateOpenInvoicesReceivables = 26,
        Dynamic = 27,
        Empty = 28,
        ESRJournal = 29,
        EZAGJournalReport = 30,
        FinancialRatio = 31,
        GL_MultiBalanceReport = 32,
        GL_ValuationReport = 33,
        IncomingPaymentRun = 34,
        InterestComputation = 35,
        InterestRate = 36,
        InvoiceJournalReceivables = 37,
        Kostencenterstatement = 38,
        Language = 39,
        LiquidityLevels = 40,
        MaximumRemindersReceivables = 41,
        NumberRange = 42,
        OpenAmountsReceivablesParty = 43,
        Operator = 44,
        OrderForRemittanceReport = 45,
        Partner = 46,
        PayablesDueDateOpenInvoices = 47,
        PayablesInvoiceJournal = 48,
        PayablesOpenInvoices = 49,
        PayablesOpenInvoicesByParty = 50,
        PayablesPaymentJournal = 51,
        PayablesPaymentRun = 52,
        PaymentInfo = 53,
        PaymentRun = 54,
        PaymentType = 55,
        PayTerm = 56,
        PDF = 57,
        PlanBalanceReport = 58,
        QRCode = 59,
        ReceivablesInvoice = 60,
        receivablesReminders = 61,
        receivablesSingleInvoices = 62,
        Reminder = 63,
        ReminderFee = 64,
        Transaction = 65,
        TzReceivablesOpenInvoicesReport = 66,
        TzReceivablesPaymentJournalReport = 67,
        TzReceivablesPaymentRunReport = 68,
        TzReceivablesReminderRunReport = 69,
        TzRprMultiCostCenterFromTo = 70,
        TzRprProfitLossWithPYandBudget = 71,
        TzRprProjectStatement = 72,
        TzRprSingleProject = 73,
        TzRprTransactionList = 74,
        TzRprTransactionListFc = 75,
        TzRprTransactionLog = 76,
        tzTrialBalanceInStatArea = 77,
        Undefined = 78,
        VAT_CONTROL = 79,
        VATCode = 80,
        VATOfficialReport = 81,
        /// <summary>
        /// This is an alias with the same value as VATOfficialReport. Enum.ToString does not
        /// promise which of the two names it returns for that value, so Name can be either.
        /// </summary>
        VatOfficialReport = VATOfficialReport,
        VATOfficialSavedReport = 82,
        ZipCodes = 83,
    }
}

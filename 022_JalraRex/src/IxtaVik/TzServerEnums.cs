namespace IxtaVik
{
    // The server's kinds and types that only 022 names. Each holds the members that the code
    // names; where the code spells one member several ways, the spellings are aliases of one value.

    public enum TzFRTreeType
    {
        Asset = 0,
        CashflowReport = 1,
        FinancialRatio = 2,
        Liability = 3,
    }

    /// <summary>
    /// The kind of an item of a financial report tree (its itemType/nodeType): a group that
    /// totals the items below it; the formula items are 1 (TzFRBaseReport).
    /// </summary>
    public enum TzFRTreeItemType
    {
        Root = 0,
    }

    /// <summary>The phase of a posting (its PHASE field); the party turnover reads the member lines.</summary>
    public enum TzPhaseType
    {
        CrMember = 1,
    }

    /// <summary>The document states of a posting (its DocStateFID).</summary>
    public static class TzDocStateFilter
    {
        public enum DocStates
        {
            Documentated = 1,
        }
    }

    public enum TzImportKind
    {
        All = 0,
        Backup = 1,
        bankStatement = 2,
        BaseUserClient = 3,
        Client = 4,
        ClientRestore = 5,
        Copy = 6,
        DataArchive = 7,
        Dbexchange = 8,
        dbImportKind = 9,
        DELETEMANDALINKS = 10,
        FullClient = 11,
        GLAdmin = 12,
        GlobalData = 13,
        ikPartialSpecifiedByDsImport = 14,
        ImportCoASeaBowef = 15,
        ImportMissing = 16,
        Insertion = 17,
        InsertOrUpdate = 18,
        InsertUpdate = 19,
        Invoice = 20,
        kindAssign = 21,
        LiveToTest = 22,
        Main = 23,
        MergeByIDFIDOld = 24,
        ModifyOriginalTable = 25,
        New = 26,
        NewItemsAssignRef = 27,
        OldData_All = 28,
        OldData_BoatlAndFy = 29,
        RestoreFromYearlyBase = 30,
        RestoreWithClearData = 31,
        SaveForUpdate = 32,
        SelectionClient = 33,
        SystemData = 34,
        t_tzImportNMPostings = 35,
        Test2Live = 36,
        ThroughUI = 37,
        TrackBack = 38,
        Transaction = 39,
        TZ_TRANSACT = 40,
        TzImportClient = 41,
        TzImportFull = 42,
        tzpUpdate = 43,
        UpdateOnly = 44,
    }

    public enum TzExportKind
    {
        All = 0,
        Client = 1,
        Copy = 2,
        DataArchive = 3,
        EditForm = 4,
        ExportFolder = 5,
        ExportFolderYear = 6,
        FiscalYear = 7,
        FullClient = 8,
        GLAdmin = 9,
        GlobalData = 10,
        Mandalink = 11,
        tzMandalink = Mandalink,
        MandalinkCumulative = 12,
        New = 13,
        OGL = 14,
        OldData_All = 15,
        OldData_BoatlAndFy = 16,
        Relative = 17,
        SelectionClient = 18,
        SystemData = 19,
        Transaction = 20,
        TzClientAndMDocOnlyXml = 21,
        TzClientOnlyXml = 22,
        TzExportClient = 23,
        tzExportDelete = 24,
        TzExportFull = 25,
        VAT = 26,
        VATS_20 = 27,
        Voucher = 28,
        YearlyBase = 29,
    }

    public enum TzDocHandlingKind
    {
        None = 0,
        BatchProcessing = 1,
        Exact = 2,
        FAIL_ON_EXISTING = 3,
        IMPORT = 4,
        Light = 5,
        NEW = 6,
        RENUMBER = 7,
        REPLACE = 8,
        TzAllAsJournal = 9,
        WithReferencedDocuments = 10,
    }

    public enum TzJokerType
    {
        NONE = 0,
        ESR = 1,
        Esr = ESR,
        INVOICE = 2,
        Invoice = INVOICE,
        INVOICE_CREDITMEMO = 3,
        JokerFIBUVAT = 4,
        jtESRJokers = 5,
        jtLSVJokers = 6,
        jtPAIN001Jokers = 7,
        jtPAIN008Jokers = 8,
        OneLineText = 9,
        OneLineTextExt = 10,
        PAY_BALANCE_INDV = 11,
        PAY_ESR_INDV = 12,
        PAY_INDV = 13,
        Payment = 14,
        PAYMENT = Payment,
        PaymentBlockText = 15,
        PaymentJokers = 16,
        PaymentRun = 17,
        PAYRUN = 18,
        Posting = 19,
        Prepay = 20,
        RCA_MessageOnForwarding = 21,
    }

    /// <summary>
    /// The state column of payment orders, details and transactions holds the ISO 20022 status
    /// code (OBBENIX_ISO20022.TransactionStatusCode, same numbers) that a pain.002 report gives;
    /// these are the states beyond it: settled (confirmed) and set by hand.
    /// </summary>
    public enum TzPaymentOrderState
    {
        Confirmed = OBBENIX_ISO20022.TransactionStatusCode.ACSC,
        Manually_set = OBBENIX_ISO20022.TransactionStatusCode.ACCR + 1,
    }

    /// <summary>A transaction state beyond the status codes: the report says nothing of it.</summary>
    public enum TzPaymentOrderTransactionState
    {
        Unknown = -1,
    }

    public enum TzPaymentPostingTextTypes
    {
        Discount = 0,
        Exchange = 1,
        FeesText = 2,
        FixedReminderFee = 3,
        Installment = 4,
        PaymentText = 5,
        PostingText = 6,
        Reminder = 7,
        Standard = 8,
        StandingOrder = 9,
        Writeoff = 10,
    }

    public enum TzImporterActionEnum
    {
        None = 0,
    }

    public enum NugetInstallationAccessVersion200
    {
        InstallationAdmin = 0,
    }

    /// <summary>
    /// The type of an account (its accTypeFID); 1 to 4 are the legacy codes of assets,
    /// liabilities, revenue and expense, which the code spells several ways.
    /// </summary>
    public enum TzAccountTypeEnum
    {
        Undetermined = 0,
        Asset = 1,
        Assets = Asset,
        eActive = Asset,
        Liability = 2,
        Liabilities = Liability,
        ePassive = Liability,
        Income = 3,
        Incomes = Income,
        Revenue = Income,
        eRev = Income,
        Expense = 4,
        Expenses = Expense,
        Expences = Expense,
        eExp = Expense,
        SideActive = 5,
        SidePassive = 6,
        // Prepaid expense and accrued liability; VOID is an account of no type.
        Deferral = SideActive,
        Accrual = SidePassive,
        VOID = Undetermined,
        OutOfBalanceExpense = 7,
        OutOfBalanceIncome = 8,
        ProfitEconomicActive = 9,
        Equity = 10,
        Debit = 11,
        Debitor = 12,
        Debtor = Debitor,
        Credit = 13,
        Creditor = 14,
        IncomingStatus = 15,
        OutgoingStatus = 16,
        UndeterminedPositive = 17,
        UndeterminedNegative = 18,
        ExpencesLiquidity = 19,
        RevenueLiquidity = 20,
        RevenueAndExpenses = 21,
        Profit_loss = 22,
        RESULT = Profit_loss,
        BalanceSheet = 23,
        Balance_sheet = BalanceSheet,
        Analysis = 24,
        Collection = 25,
        Stock = 26,
    }

    /// <summary>Text ids of server messages; mltClientInEditWithUser is the id that the client delete
    /// check (TzNetClient.CommandMethods.cs) gives the same text.</summary>
    public enum TzMultiLangTextID
    {
        mltClientInEditWithUser = 510024,
    }

    /// <summary>Text ids of the chart-of-accounts grid: the titles of its budget columns without a
    /// budget of their own (beside 36203 current year, 36204 previous year, 36206 comment).</summary>
    public enum GlobalNumbers
    {
        eCOAEmptyBudgetTitleCur = 36205,
        eCOAEmptyBudgetTitlePrev = 36207,
    }

    /// <summary>Text ids of the report language list: the entry that stands for the current language.</summary>
    public enum TzReportsLocalStrings
    {
        tzrsCurrentLanguage = 36301,
        tzrsTemplateLanguageCode = 36302,
    }

    /// <summary>Column names that command input tables share.</summary>
    public static class TzCommonColumn
    {
        public const string ClientGuid = "clientGUID";
    }

    /// <summary>Marks a command that only an installation's administrator may run.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class NugetInternalImplementationAttribute : Attribute
    {
        public NugetInternalImplementationAttribute(NugetInstallationAccessVersion200 access)
        {
            Access = access;
        }

        public NugetInstallationAccessVersion200 Access { get; }
    }
}

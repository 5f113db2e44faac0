using System;

namespace IxtaVik
{
    /// <summary>The columns of the server instance tables that the admin client sends and gets.</summary>
    public static class ObbenixInstanceType
    {
        public const string name = "name";
        public const string aliasName = "aliasName";
        public const string allowRemoteConnections = "allowRemoteConnections";
        public const string autoStart = "autoStart";
        public const string certThumbprint = "certThumbprint";
        public const string database = "database";
        public const string isInstance = "isInstance";
        public const string isRunning = "isRunning";
        public const string onlySSL = "onlySSL";
        public const string port = "port";
        public const string portable = "portable";
        public const string removeDB = "removeDB";
        public const string removeFiles = "removeFiles";
        public const string serverIP = "serverIP";
        public const string serverPort = "serverPort";
        public const string sqlInstance = "sqlInstance";
        public const string sqlLogin = "sqlLogin";
        public const string sqlPassword = "sqlPassword";
        public const string sqlSSPI = "sqlSSPI";
        public const string sysCertThumbprint = "sysCertThumbprint";
        public const string sysLogin = "sysLogin";
        public const string sysPassword = "sysPassword";
        public const string version = "version";
    }

    /// <summary>The columns of the "Instance" table of an instance command.</summary>
    public static class ObbenixInstanceTable
    {
        public const string name = ObbenixInstanceType.name;
        public const string aliasName = ObbenixInstanceType.aliasName;
    }

    /// <summary>The tables and columns of the cost center method and counter detail commands.</summary>
    public static class TzTableStr
    {
        public const string CostCenterMethod = "CostCenterMethod";
        public const string CounterDetail = "CounterDetail";
    }

    public static class colNameStr
    {
        public const string accAreaFID = "accAreaFID";
        public const string coaFID = "coaFID";
        public const string coaTreeViewFID = "coaTreeViewFID";
        public const string costCenterChildFID = "costCenterChildFID";
        public const string costCenterMasterFID = "costCenterMasterFID";
        public const string costCenterMethodID = "costCenterMethodID";
        public const string counterDetID = "counterDetID";
        public const string counterFID = "counterFID";
        public const string isGroup = "isGroup";
        public const string isMethod = "isMethod";
        public const string percentage = "percentage";
        public const string state = "state";
        public const string type = "type";
    }

    /// <summary>The id of nothing selected, and of an unset reference.</summary>
    public static class TzConst
    {
        public const int cNotSelectedID = -1;
    }

    public static class TzConstants
    {
        public const int NO_ID = -1;
        public const int NO_INFO = -1;
    }

    /// <summary>What an import does with a row, after looking for a row that coincides with it.</summary>
    public enum TzCoincidenceAction
    {
        NotExist = 0,
        Insert = 1,
        Update = 2,
        MERGE = 3,
        DELETE = 4,
        FOUND_EXACT = 5,
        FOUND_MATCH = 6,
        Ignore = 7,
        NewChanged = 8,
        // The other spellings of these actions.
        NOT_FOUND = NotExist,
        INSERT = Insert,
        Edit = Update,
    }

    /// <summary>What a column of an amount report (a COA grid column) shows; stored as its eColumnType.</summary>
    public enum TzAmountReportColumnType
    {
        None = 0,
        Balance = 1,
        BudgetValue = 2,
        Variance = 3,
        Formula = 4,
        CostCenter = 5,
        CostCenterBudget = 6,
        eComment = 7,
        // The other spellings of these columns.
        eAccountBalance = Balance,
        BalanceAmount = Balance,
        eBudget = BudgetValue,
    }

    /// <summary>The system posting kinds (a posting's SystemPosting value); 0 is a posting of the user.</summary>
    public enum TzPostingStatus
    {
        None = 0,
        Deallocation = 1,
        InvoiceDeleted = 2,
        TIY = 3,
        BIY = 4,
    }

    /// <summary>The transaction types of documents that are no bookings.</summary>
    public enum TzTransactionTypeEnum
    {
        DraftInvoice = 100,
        ProvisionInvoice = 101,
        ImprestSheet = 102,
        OutgoingDeliveryReceipt = 103,
    }

    /// <summary>The reference kinds of a direct debit payment order.</summary>
    public enum DDPaymentOrderType
    {
        ESR,
        ProFormaESR,
        Lsv,
        CH_MOD1INVREF,
        CH_MOD2INVREF,
        EU_CDTID,
    }

    /// <summary>The base type of a COA tree view item (its BaseType).</summary>
    public enum TzCOATreeViewBaseType
    {
        Account = 0,
        Value = 1,
        Summary = 2,
    }

    /// <summary>The order of the party turnover report.</summary>
    public enum TzInvoiceTuroverOrder
    {
        Name = 0,
        CurrentYearTurnover = 1,
        CurrentBalance = 2,
    }

    /// <summary>The texts of the server's questions and messages to the admin client (their localization ids).</summary>
    public enum TzClientMessages
    {
        CID_InvalidServerBackupPath = 1,
        CID_TOPALDBCreationSuccess,
        CID_RestoreBackupConfirm,
        CID_InvalidDatabaseConnection,
        CID_DatabaseAllreadyRegisteredBy,
        CID_DatabaseAllreadyRegistered,
        CID_DBVerifyInputSSPI,
        CID_DBVerifyInputPassword,
        CID_DBVerifyInputLoginName,
        CID_DatabaseDetails,
        CID_UpgradeDisabled,
        CID_ServiceBrokerDisabled,
        CID_ReportLanguagesDiffer,
    }

    /// <summary>The texts of the instance manager's alerts (their localization ids).</summary>
    public enum TzDictionary
    {
        Alert_CannotRemoveDefaultObbenixInstance = 1,
        Alert_CannotRemoveCurrentObbenixInstance,
    }

    /// <summary>The kind of a message that the server adds to its answer (AddMessage): a backup file found.</summary>
    public enum TzMessageResultType
    {
        tzmsgBackup,
    }

    /// <summary>
    /// The account-area rows of a COA tree by their tree item type: the nominal area (keyed by
    /// its balance-or-nominal flag) and the extra (compare) area (keyed by name).
    /// </summary>
    public enum TzAccArea
    {
        Nominal = (int)TzTreeItemType.Nominal,
        Extra = (int)TzTreeItemType.ElementCompare,
    }
}

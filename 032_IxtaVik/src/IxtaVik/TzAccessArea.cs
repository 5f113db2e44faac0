using System;
using System.Runtime.CompilerServices;

namespace IxtaVik
{
    public enum TzAccessKind
    {
        NONE,
        GROUP,
        ITEM,
    }

    /// <summary>
    /// The values are single bits meant to be combined into one byte mask; a granted set of SELECT
    /// and UPDATE is 1 | 4 = 5, and a new operation needs one of the four unused bits (16, 32, 64
    /// or 128) to stay distinct.
    /// </summary>
    public enum TzAccessMethod : byte
    {
        /// <summary>
        /// NONE is zero, so it is the default of an unset field and ANDing any mask with it gives
        /// zero.
        /// </summary>
        NONE    = 0b00000000, //   0
        SELECT  = 0b00000001, //   1
        READ    = SELECT,
        INSERT  = 0b00000010, //   2
        UPDATE  = 0b00000100, //   4
        DELETE  = 0b00001000, //   8
        /// <summary>
        /// UPSERT is INSERT | UPDATE, so it equals 6; a check that ANDs a granted mask with 6 and
        /// compares the result to 6 requires both bits, while testing for any nonzero result
        /// accepts either one.
        /// </summary>
        UPSERT  = INSERT | UPDATE,
        /// <summary>
        /// ALLOWED sets all eight bits of the byte, including four that no named operation uses, so
        /// ALLOWED &amp; DELETE is DELETE and any mask combined with ALLOWED by OR becomes 255.
        /// </summary>
        ALLOWED = 0b11111111, // 255,
        Accept = 0,
        AccessAllowed = 1,
        AccessDelete = 2,
        AccessView = 3,
        Add = 4,
        aDELETE = 5,
        AdministratorClient = 6,
        aINSERT = 7,
        All = 8,
        AM_DELETE_ALL = 9,
        amCreate = 10,
        amDelete = 11,
        amEdit = 12,
        amInsert = 13,
        amRead = 14,
        amUpdate = 15,
        aSELECT = 16,
        aUPDATE = 17,
        ChangeAll = 18,
        CREATE = 19,
        Create = CREATE,
        cSelect = SELECT,
        DataModification = 20,
        Delete = DELETE,
        Edit = 21,
        eRead = READ,
        ExecNew = 22,
        Execute = 23,
        FullAccess = 24,
        Insert = INSERT,
        inserting = 25,
        Local = 26,
        mAll = 27,
        Manage = 28,
        ME = 29,
        MethodInsertRecord = 30,
        MethodUpdateRecord = 31,
        mNONE = 32,
        MO = 33,
        Modi = 34,
        Modify = 35,
        New = 36,
        NEW_VALUE = 37,
        Read = READ,
        read = READ,
        saving = 38,
        Select = SELECT,
        SHOW = 39,
        TAM_READ = 40,
        tmWrite = 41,
        tzamManage = 42,
        tzamView = 43,
        TzDeleteActionOnly = 44,
        tzView = 45,
        Update = UPDATE,
        VH = 46,
        View = tzView,
        waAll = 47,
        waCU = 48,
        waFU = 49,
        waNone = 50,
        Write = 51,
        WRITE = Write,
    }

    /// <summary>
    /// Members carry no explicit values, so each one's number is its position: NONE is 0, SYSTEM 1,
    /// EXPORT 2, and so on. Inserting, removing or reordering a member shifts every later number,
    /// which changes what any stored or transmitted integer area refers to; appending at the end
    /// keeps existing numbers.
    /// </summary>
    public enum TzAccessArea
    {
        /// <summary>
        /// NONE is the zero value and the default of an unset area; its attribute points to itself
        /// with NONE group, NONE module and TzSarKind.None, so it belongs to no right kind.
        /// </summary>
        [TzLocalization(533700, "None")]
        [TzAccessArea(TzGroupAccessArea.NONE, TzAccessArea.NONE, TzAccessModule.NONE, TzSarKind.None, false)]
        NONE,

        /// <summary>
        /// Each member's TzAccessArea or TzSimpleAccessArea attribute names the member itself as
        /// its second argument; a copied entry must have that argument changed too, or two members
        /// will describe the same area.
        /// </summary>
        [TzLocalization(533701, "System")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_ACCESS_RIGHTS, TzAccessArea.SYSTEM, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        SYSTEM,

        /// <summary>
        /// Members from here through SUPERVISOR use TzSarKind.UserRights; from CLIENT onward they
        /// use TzSarKind.ClientRights, and the enum keeps the two kinds in separate contiguous
        /// runs.
        /// </summary>
        [TzLocalization(533702, "Export")]
        [TzSimpleAccessArea(TzGroupAccessArea.FILE, TzAccessArea.EXPORT, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        EXPORT,

        /// <summary>
        /// Members that use TzSimpleAccessArea pass no fifth argument, while every TzAccessArea use
        /// in this enum passes false as its fifth.
        /// </summary>
        [TzLocalization(533787, "Export to other clients")]
        [TzSimpleAccessArea(TzGroupAccessArea.FILE, TzAccessArea.EXPORT_TO_OTHER_CLIENTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        EXPORT_TO_OTHER_CLIENTS,

        [TzLocalization(533703, "Import")]
        [TzAccessArea(TzGroupAccessArea.FILE, TzAccessArea.IMPORT, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        IMPORT,

        /// <summary>
        /// This and other entries give only literal text with no numeric localization id, while
        /// neighbouring entries pass a number before the text.
        /// </summary>
        [TzLocalization("Switch to Demo mode")]
        [TzSimpleAccessArea(TzGroupAccessArea.FILE, TzAccessArea.SWITCH_DEMO, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        SWITCH_DEMO,

        [TzLocalization("Excel Online Tool")]
        [TzSimpleAccessArea(TzGroupAccessArea.EXTRAS, TzAccessArea.EXCEL_ONLINE_TOOL, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        EXCEL_ONLINE_TOOL,

        [TzLocalization("COA Migration")]
        [TzSimpleAccessArea(TzGroupAccessArea.EXTRAS, TzAccessArea.COA_MIGRATION, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        COA_MIGRATION,

        /// <summary>
        /// USER_PROFILE, LICENSING and the automation, security and DMS document entries use the
        /// full TzAccessArea attribute even though they sit in groups that also hold
        /// TzSimpleAccessArea entries, so the attribute type does not follow the group.
        /// </summary>
        [TzLocalization(533714, "User Profile (PW)")]
        [TzAccessArea(TzGroupAccessArea.EXTRAS, TzAccessArea.USER_PROFILE, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        USER_PROFILE,

        [TzLocalization(533746, "Recalculate COA balance")]
        [TzSimpleAccessArea(TzGroupAccessArea.AUTO_CORRECTIONS, TzAccessArea.RECALC_BALANCE, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        RECALC_BALANCE,

        [TzLocalization(533707, "Recalculate Invoices")]
        [TzSimpleAccessArea(TzGroupAccessArea.AUTO_CORRECTIONS, TzAccessArea.RECALC_INVOICE, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        RECALC_INVOICE,

        [TzLocalization("Commit deleted transactions")]
        [TzSimpleAccessArea(TzGroupAccessArea.AUTO_CORRECTIONS, TzAccessArea.COMMIT_DELETED_TRANSACTIONS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        COMMIT_DELETED_TRANSACTIONS,

        [TzLocalization("Adjust import templates")]
        [TzSimpleAccessArea(TzGroupAccessArea.AUTO_CORRECTIONS, TzAccessArea.ADJUST_IMPORT_TEMPLATES, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        ADJUST_IMPORT_TEMPLATES,

        [TzLocalization(533705, "Database Backup")]
        [TzSimpleAccessArea(TzGroupAccessArea.DB_BACKUP_RESTORE, TzAccessArea.DB_BACKUP, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        DB_BACKUP,

        [TzLocalization(533706, "Database Restore")]
        [TzSimpleAccessArea(TzGroupAccessArea.DB_BACKUP_RESTORE, TzAccessArea.DB_RESTORE, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        DB_RESTORE,

        [TzLocalization(533771, "XML Backup")]
        [TzSimpleAccessArea(TzGroupAccessArea.CLIENT_BACKUP_RESTORE, TzAccessArea.XML_BACKUP, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        XML_BACKUP,

        [TzLocalization(533772, "XML Restore")]
        [TzSimpleAccessArea(TzGroupAccessArea.CLIENT_BACKUP_RESTORE, TzAccessArea.XML_RESTORE, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        XML_RESTORE,

        /// <summary>
        /// CHECK_UPDATES and EXTERNAL_TOOLS share the TOOLS group even though they are not adjacent
        /// in the enum; grouping comes from the first attribute argument, not from member order.
        /// </summary>
        [TzLocalization(533715, "Check Updates")]
        [TzSimpleAccessArea(TzGroupAccessArea.TOOLS, TzAccessArea.CHECK_UPDATES, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        CHECK_UPDATES,

        [TzLocalization(533716, "Licensing")]
        [TzAccessArea(TzGroupAccessArea.TOOLS, TzAccessArea.LICENSING, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        LICENSING,

        [TzLocalization("Automation Tasks")]
        [TzAccessArea(TzGroupAccessArea.AUTOMATION, TzAccessArea.AUTOMATION_TASKS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        AUTOMATION_TASKS,

        [TzLocalization(533792, "Report Automation Tasks")]
        [TzAccessArea(TzGroupAccessArea.AUTOMATION, TzAccessArea.REPORT_AUTOMATION_TASKS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        REPORT_AUTOMATION_TASKS,

        [TzLocalization("Sync bank data")]
        [TzSimpleAccessArea(TzGroupAccessArea.SYNCHRONISATION, TzAccessArea.SYNCHRONISATION_BANK, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        SYNCHRONISATION_BANK,

        [TzLocalization("Sync exchange rates")]
        [TzSimpleAccessArea(TzGroupAccessArea.SYNCHRONISATION, TzAccessArea.SYNCHRONISATION_CURRENCY, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        SYNCHRONISATION_CURRENCY,

        [TzLocalization("External Tools")]
        [TzSimpleAccessArea(TzGroupAccessArea.TOOLS, TzAccessArea.EXTERNAL_TOOLS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        EXTERNAL_TOOLS,

        [TzLocalization("Proxy")]
        [TzSimpleAccessArea(TzGroupAccessArea.SETTINGS, TzAccessArea.PROXY, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        PROXY,

        /// <summary>
        /// The SECURITY group holds the user and group account areas and BANK_SETTINGS, which uses
        /// the simple attribute.
        /// </summary>
        [TzLocalization(533712,"User Accounts")]
        [TzAccessArea(TzGroupAccessArea.SECURITY, TzAccessArea.USER_ACCOUNTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        USER_ACCOUNTS,

        [TzLocalization(533713, "Group Accounts")]
        [TzAccessArea(TzGroupAccessArea.SECURITY, TzAccessArea.GROUP_ACCOUNTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        GROUP_ACCOUNTS,

        [TzLocalization(533795, "Bank Settings")]
        [TzSimpleAccessArea(TzGroupAccessArea.SECURITY, TzAccessArea.BANK_SETTINGS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        BANK_SETTINGS,

        [TzLocalization(533788, "DMS activation / deactivation")]
        [TzSimpleAccessArea(TzGroupAccessArea.DMS, TzAccessArea.DMS_ACTIVATION, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        DMS_ACTIVATION,

        [TzLocalization(533789, "DMS Documents")]
        [TzAccessArea(TzGroupAccessArea.DMS, TzAccessArea.DMS_DOCUMENTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        DMS_DOCUMENTS,

        [TzLocalization(533790, "DMS Scan Documents")]
        [TzSimpleAccessArea(TzGroupAccessArea.DMS, TzAccessArea.DMS_SCAN_DOCUMENTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        DMS_SCAN_DOCUMENTS,

        /// <summary>
        /// CLIENT_MANAGEMENT and SUPERVISOR come last among the user-level areas and share
        /// GENERAL_ACCESS_RIGHTS with SYSTEM.
        /// </summary>
        [TzLocalization(533770, "Client Management")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_ACCESS_RIGHTS, TzAccessArea.CLIENT_MANAGEMENT, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        CLIENT_MANAGEMENT,

        [TzLocalization("Supervisor")]
        [TzSimpleAccessArea(TzGroupAccessArea.GENERAL_ACCESS_RIGHTS, TzAccessArea.SUPERVISOR, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        SUPERVISOR,

        /// <summary>
        /// CLIENT is the first client-level area; its group, CLIENT, has the same name as the
        /// member.
        /// </summary>
        [TzLocalization(533717, "Client")]
        [TzAccessArea(TzGroupAccessArea.CLIENT, TzAccessArea.CLIENT, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        CLIENT,

        [TzLocalization(533718, "Fiscal Year")]
        [TzAccessArea(TzGroupAccessArea.CLIENT, TzAccessArea.FISCAL_YEAR, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        FISCAL_YEAR,

        [TzLocalization(533719, "VAT Period")]
        [TzAccessArea(TzGroupAccessArea.CLIENT, TzAccessArea.VAT_PERIOD, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        VAT_PERIOD,

        [TzLocalization(533720, "Country")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.COUNTRY, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        COUNTRY,

        /// <summary>
        /// CURRENCY is tied to TzAccessModule.CURRENCY instead of BASIC_PACK, unlike the rest of
        /// MASTER_DATA.
        /// </summary>
        [TzLocalization(533721, "Currency")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.CURRENCY, TzAccessModule.CURRENCY, TzSarKind.ClientRights, false)]
        CURRENCY,

        [TzLocalization(533722, "Language")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.LANGUAGE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        LANGUAGE,

        [TzLocalization(533723, "Bank")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.BANK, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        BANK,

        [TzLocalization(533724, "Bank Account")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.BANK_ACCOUNT, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        BANK_ACCOUNT,

        [TzLocalization(533725, "Depreciation")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.DEPRECIATION, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        DEPRECIATION,

        [TzLocalization(533726, "Interest")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.INTEREST, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        INTEREST,

        [TzLocalization(533727, "Number Range")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.NUM_RANGE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        NUM_RANGE,

        [TzLocalization(533728, "Partner")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.PARTNER, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        PARTNER,

        [TzLocalization(533729, "Payment Type")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.PAY_TYPE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        PAY_TYPE,

        [TzLocalization(533730, "Payment Term")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.PAY_TERM, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        PAY_TERM,

        [TzLocalization(533731, "Reminder Level")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.REMINDER_LEVEL, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        REMINDER_LEVEL,

        [TzLocalization(533732, "VAT Code")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.VAT_CODE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        VAT_CODE,

        [TzLocalization(533733, "Zip Code")]
        [TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.ZIP_CODE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        ZIP_CODE,

        [TzLocalization(533734, "COA")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COA, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        COA,

        [TzLocalization(533735, "CoaView")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COA_VIEW, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        COA_VIEW,

        [TzLocalization(533736, "CoaTreeView")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COA_TREE_VIEW, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        COA_TREE_VIEW,

        [TzLocalization(533737, "Account Area")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.ACCOUNT_AREA, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        ACCOUNT_AREA,

        [TzLocalization(533738, "Account")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.ACCOUNT, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        ACCOUNT,

        [TzLocalization(533739, "Account Group")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.ACCOUNT_GROUP, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        ACCOUNT_GROUP,

        [TzLocalization(533740, "Account Copy")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.ACCOUNT_COPY, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        ACCOUNT_COPY,

        [TzLocalization(533741, "Mirror Account")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.ACCOUNT_MIRROR, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        ACCOUNT_MIRROR,

        [TzLocalization(533742, "Commentary Line")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COMMENTARY_LINE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        COMMENTARY_LINE,

        [TzLocalization(533743, "Counter")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COUNTER, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        COUNTER,

        [TzLocalization(533744, "Result")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.RESULT, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        RESULT,

        /// <summary>
        /// COST_CENTER is tied to TzAccessModule.COSTCENTER, unlike the other COA entries, which
        /// use BASIC_PACK.
        /// </summary>
        [TzLocalization(533745, "Cost Center")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COST_CENTER, TzAccessModule.COSTCENTER, TzSarKind.ClientRights, false)]
        COST_CENTER,

        [TzLocalization(533774, "Financial Ratio")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.FINANCIAL_RATIO, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        FINANCIAL_RATIO,

        /// <summary>
        /// BALANCE_AUTHORIZATION is the only COA entry with the simple attribute.
        /// </summary>
        [TzLocalization(533747, "Authorization for balance visibility")]
        [TzSimpleAccessArea(TzGroupAccessArea.COA, TzAccessArea.BALANCE_AUTHORIZATION, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        BALANCE_AUTHORIZATION,

        [TzLocalization(533748, "Party")]
        [TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.PARTY, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        PARTY,

        /// <summary>
        /// DEBTOR and CREDITOR are tied to their own modules, matching the receivables and payables
        /// entries below that use the same modules.
        /// </summary>
        [TzLocalization(533749, "Debtor / AR Det.")]
        [TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.DEBTOR, TzAccessModule.DEBTOR, TzSarKind.ClientRights, false)]
        DEBTOR,

        [TzLocalization(533750, "Creditor / AR Det.")]
        [TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.CREDITOR, TzAccessModule.CREDITOR, TzSarKind.ClientRights, false)]
        CREDITOR,

        [TzLocalization(533751, "Person")]
        [TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.PERSON, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        PERSON,

        [TzLocalization(533752, "Transact. Methods")]
        [TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.TRANSACTION_METHOD, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        TRANSACTION_METHOD,

        [TzLocalization(533753, "Transactions")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.TRANSACTION, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        TRANSACTION,

        [TzLocalization(533754, "Money Transactions")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.MONEY_TRANSACTION, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        MONEY_TRANSACTION,

        [TzLocalization(533755, "Valuation GL Acc.")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.VALUATION_GL_ACCOUNTS, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        VALUATION_GL_ACCOUNTS,

        [TzLocalization(533756, "Templates")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.TRANSACTION_TEMPLATES, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        TRANSACTION_TEMPLATES,

        [TzLocalization(533773, "Options")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.TRANSACTION_OPTIONS, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        TRANSACTION_OPTIONS,

        [TzLocalization(533758, "Recurrent Transaction")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.RECURRENT_TRANSACTION, TzAccessModule.RECURRENT_TRANSACTION, TzSarKind.ClientRights, false)]
        RECURRENT_TRANSACTION,

        /// <summary>
        /// STANDING_ORDER sits in GENERAL_LEDGER but is tied to TzAccessModule.REPORTING, so its
        /// module cannot be inferred from its group.
        /// </summary>
        [TzLocalization(533784, "Standing Order")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.STANDING_ORDER, TzAccessModule.REPORTING, TzSarKind.ClientRights, false)]
        STANDING_ORDER,

        [TzLocalization(533785, "Balance Sheet")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.BALANCE_SHEET, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        BALANCE_SHEET,

        /// <summary>
        /// Every RECEIVABLES area uses TzAccessModule.DEBTOR, and every PAYABLES area below uses
        /// TzAccessModule.CREDITOR.
        /// </summary>
        [TzLocalization(533759, "Sales Invoices")]
        [TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.SALES_INVOICES, TzAccessModule.DEBTOR, TzSarKind.ClientRights, false)]
        SALES_INVOICES,

        /// <summary>
        /// The display text "Manual Payments" also appears on PURCHASE_MANUAL_PAYMENTS, and
        /// likewise "Payment Runs" and "Payment Orders" repeat, but each has its own localization
        /// id, so the text alone does not identify the area.
        /// </summary>
        [TzLocalization(533760, "Manual Payments")]
        [TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.SALES_MANUAL_PAYMENTS, TzAccessModule.DEBTOR, TzSarKind.ClientRights, false)]
        SALES_MANUAL_PAYMENTS,

        [TzLocalization(533761, "Payment Runs")]
        [TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.SALES_PAYMENT_RUNS, TzAccessModule.DEBTOR, TzSarKind.ClientRights, false)]
        SALES_PAYMENT_RUNS,

        [TzLocalization(533793, "Payment Orders")]
        [TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessModule.DEBTOR, TzSarKind.ClientRights, false)]
        SALES_PAYMENT_ORDERS,

        [TzLocalization(533762, "ESR Payments")]
        [TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.ESR_PAYMENTS, TzAccessModule.DEBTOR, TzSarKind.ClientRights, false)]
        ESR_PAYMENTS,

        [TzLocalization(533763, "Reminders")]
        [TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.REMINDERS, TzAccessModule.DEBTOR, TzSarKind.ClientRights, false)]
        REMINDERS,

        [TzLocalization(533764, "Purchase Invoices")]
        [TzAccessArea(TzGroupAccessArea.PAYABLES, TzAccessArea.PURCHASE_INVOICES, TzAccessModule.CREDITOR, TzSarKind.ClientRights, false)]
        PURCHASE_INVOICES,

        [TzLocalization(533765, "Manual Payments")]
        [TzAccessArea(TzGroupAccessArea.PAYABLES, TzAccessArea.PURCHASE_MANUAL_PAYMENTS, TzAccessModule.CREDITOR, TzSarKind.ClientRights, false)]
        PURCHASE_MANUAL_PAYMENTS,

        [TzLocalization(533766, "Payment Runs")]
        [TzAccessArea(TzGroupAccessArea.PAYABLES, TzAccessArea.PURCHASE_PAYMENT_RUNS, TzAccessModule.CREDITOR, TzSarKind.ClientRights, false)]
        PURCHASE_PAYMENT_RUNS,

        [TzLocalization(533794, "Payment Orders")]
        [TzAccessArea(TzGroupAccessArea.PAYABLES, TzAccessArea.PURCHASE_PAYMENT_ORDERS, TzAccessModule.CREDITOR, TzSarKind.ClientRights, false)]
        PURCHASE_PAYMENT_ORDERS,

        /// <summary>
        /// CONSOLIDATION, BUDGETING and REPORTING each have a group and module of the same name as
        /// the member.
        /// </summary>
        [TzLocalization(533786, "Consolidation")]
        [TzAccessArea(TzGroupAccessArea.CONSOLIDATION, TzAccessArea.CONSOLIDATION, TzAccessModule.CONSOLIDATION, TzSarKind.ClientRights, false)]
        CONSOLIDATION,

        [TzLocalization(533767, "Budgeting")]
        [TzAccessArea(TzGroupAccessArea.BUDGETING, TzAccessArea.BUDGETING, TzAccessModule.BUDGETING, TzSarKind.ClientRights, false)]
        BUDGETING,

        [TzLocalization(533768, "Reporting")]
        [TzAccessArea(TzGroupAccessArea.REPORTING, TzAccessArea.REPORTING, TzAccessModule.REPORTING, TzSarKind.ClientRights, false)]
        REPORTING,

        /// <summary>
        /// The VAT entries pass two nulls and a string key after the text, unlike the other
        /// localization attributes here, and all four use TzAccessModule.VAT with the simple
        /// attribute.
        /// </summary>
        [TzLocalization("VAT Return", null, null, "ID_VAT_RETURN")]
        [TzSimpleAccessArea(TzGroupAccessArea.VAT, TzAccessArea.VAT_RETURN, TzAccessModule.VAT, TzSarKind.ClientRights)]
        VAT_RETURN,

        [TzLocalization("Lock period", null, null, "ID_LOCK_PERIOD")]
        [TzSimpleAccessArea(TzGroupAccessArea.VAT, TzAccessArea.VAT_REPORT_LOCK, TzAccessModule.VAT, TzSarKind.ClientRights)]
        VAT_REPORT_LOCK,

        [TzLocalization("Unlock period", null, null, "ID_UNLOCK_PERIOD")]
        [TzSimpleAccessArea(TzGroupAccessArea.VAT, TzAccessArea.VAT_REPORT_UNLOCK, TzAccessModule.VAT, TzSarKind.ClientRights)]
        VAT_REPORT_UNLOCK,

        [TzLocalization("VAT Review", null, null, "ID_VAT_REVIEW")]
        [TzSimpleAccessArea(TzGroupAccessArea.VAT, TzAccessArea.VAT_REVIEW, TzAccessModule.VAT, TzSarKind.ClientRights)]
        VAT_REVIEW,
        AA_DOCUMENT = 94,
        AA_TRANSACTION = 95,
        aaAccountAreaConsolidations = 96,
        aaAccounts = 97,
        aaCounters = 98,
        aaExternalConsolidations = 99,
        aaFiscalYearConsolidations = 100,
        aaIntraSubsidiaryConsolidations = 101,
        acAutomationClient = 102,
        acAutomationProcess = 103,
        AccountBalance = 104,
        AccountOperations = 105,
        AccountSummary = 106,
        acsTransactions = 107,
        acSystemSetup = 108,
        AnalysisAccounts = 109,
        AR_FROM_PAY = 110,
        AR_PAYMENTGEN = 111,
        arAcceptLicense = 112,
        arAccountSettings = 113,
        arChangeLog = 114,
        arChangePwd = 115,
        arDirPublicAccounts = 116,
        arDirTemplates = 117,
        arDmsDownloadLogging = 118,
        arDmsUploadLogging = 119,
        arExchangeRates = 120,
        arExcTransactionsLogging = 121,
        arExports = 122,
        arFiPaymentRunManager = 123,
        arLogin = 124,
        arPayment = 125,
        arPaymentClient = 126,
        arPaymentFeeCreditor = 127,
        arPaymentFeeDebtor = 128,
        arPaymentFund = 129,
        arPaymentRun = 130,
        arPONClient = 131,
        arReports = 132,
        arResetLogin = 133,
        arSystemSettings = 134,
        arTemplateLink = 135,
        arUserGroups = 136,
        arUsers = 137,
        atESR = 138,
        atPaymentOrders = 139,
        atPaymentRunsOfPaymentOrders = 140,
        BankAccountSclink = 141,
        BANKING = 142,
        BANKING_OWN = 143,
        Bill = 144,
        BKAccountBlock = 145,
        BKAccounts = 146,
        BKDocuments = 147,
        BKForms = 148,
        BKReports = 149,
        BKSubmissionSchemes = 150,
        BKWebSiteSchemes = 151,
        BOOK_CLOSED_FISCAL_YEARS = 152,
        BOOK_DIRECT_INPUT = 153,
        BOOK_TXDIRECT_INPUT = 154,
        brPaymentOrders = 155,
        brPaymentRunsOfPaymentOrders = 156,
        ChartOfAccounts = 157,
        Clients = 158,
        COLLECTION_COMMON_TRANSACTION = 159,
        COLLECTION_PRE_PAYMENT = 160,
        CommercialRepay = 161,
        Control = 162,
        CustomerCreditNote = 163,
        dacDatabaseUtilities = 164,
        DataManagementDBQueryManager = 165,
        DataManagementSupervisorQuery = 166,
        DebitorPayment = 167,
        dms_Automation = 168,
        dms_AutomationServer = 169,
        EditCluster = 170,
        EditCOA = 171,
        EMPTY = 172,
        erReceivablesDirectDebitLSVPlus = 173,
        erReceivablesDirectSEPAPain001 = 174,
        eRWEAllMenuAccJournalAccessing = 175,
        Export = EXPORT,
        ExportTemplate = 176,
        GetPrintTemplates = 177,
        GroupSummary = 178,
        GSAA_COA_BwaPosition = 179,
        GSAA_COA_DIVISION = 180,
        GSAA_COA_HEADER = 181,
        GSAA_COA_HEADING = 182,
        GSAA_COA_POSITION = 183,
        GSAA_COA_POSITIONOPOS = 184,
        GSAA_COA_SUMMARY = 185,
        ImportTemplate = 186,
        IncomingInvoice = 187,
        InstallationAdmin = 188,
        Invoice = 189,
        MAIN_ACCPLAN_Account_Add = 190,
        MAIN_ACCPLAN_Account_Group_Add = 191,
        MAIN_ACCPLAN_Balance_Class_Add = 192,
        MAIN_ACCPLAN_Compare_Add = 193,
        MAIN_ACCPLAN_Compare_Element_Add = 194,
        MAIN_ACCPLAN_Income_Class_Add = 195,
        MAIN_ACCPLAN_More_Compares_Group_Add = 196,
        MainMenu = 197,
        ManageMonthlyApostols = 198,
        None = NONE,
        NumRange = NUM_RANGE,
        Options = 199,
        OutgoingInvoice = 200,
        Payment = 201,
        PAYMENT_COMMON_TRANSACTION = 202,
        PAYMENT_PRE_PAYMENT = 203,
        PaymentExpenses = 204,
        PaymentOrder = 205,
        PaymentOrderFI = 206,
        PAYMETHOD_IO = 207,
        Processings = 208,
        PurchaseInvoice = 209,
        RecurrentTransaction = RECURRENT_TRANSACTION,
        Reports = 210,
        saBookings = 211,
        saCFAccounts = 212,
        SalesInvoice = 213,
        saLockedFiscalYears = 214,
        saPrivateBookings = 215,
        SI7_ReportingService = 216,
        SI8_ReportingVATService = 217,
        SpacerSummary = 218,
        SubGroupSummary = 219,
        SupplierCreditNote = 220,
        SYSMAN_DMS = 221,
        TAA_RGIN = 222,
        TAA_RGOUT = 223,
        Template = 224,
        TemplateSettings = 225,
        TM7_ReportingVATControl = 226,
        TM8_ReportingVATLock = 227,
        TM9_ReportingVATUnlock = 228,
        ToQueryAdministrator = 229,
        TotAcc1Summary = 230,
        TotAcc2Summary = 231,
        TotalSummary = 232,
        Transaction = TRANSACTION,
        TRANSACTION_MATCH = 233,
        TransactionsOut = 234,
        tzAccAccountBalance = 235,
        TzClientDelCurrentArea = 236,
        TzClientSetupArea = 237,
        Van = 238,
        VendorPayment = 239,
        ViewAccountBalance = 240,
        ViewAccountCard = 241,
        ViewHighlight = 242,
        ViewReport = 243,
        ViewSorted = 244,
        ViewSubsidiaryCard = 245,
        XAREA_ACCOUNTSTATEMENT_INTERNAL_VIEW = 246,
        XAREA_ACCOUNTSTATEMENT_VIEW = 247,
        xFIBookingFiscalYearSelected = 248,
        zaCustomer = 249,
        zaSupplier = 250,
    }
}

/*
 * Declares the enums that describe access rights: the kind of a rights entry, a byte mask of the
 * operations a right can grant, and the list of protected areas. TzAccessMethod gives each bit,
 * and a few combinations of bits, many alias names. The aliases share one value, so any of them
 * can stand where another is expected and they compare equal. Each TzAccessArea member except one
 * alias carries a localization attribute and an access-area attribute. That attribute names the
 * member itself along with a group, a module and a rights kind. Area numbers come from declaration
 * order, so a member's position is its value.
 */
using System;
using System.Runtime.CompilerServices;

namespace IxtaVik
{
    /// <summary>
    /// Kind of a rights entry, numbered implicitly 0, 1 and 2; a field of this type that is never
    /// assigned holds NONE, since the default of any enum is 0.
    /// </summary>
    public enum TzAccessKind
    {
        NONE,
        GROUP,
        ITEM,
    }

    /// <summary>
    /// Bit mask of operations stored in one byte; each base method owns a single bit, so masks are
    /// built with | and tested with &amp;. The type has no Flags attribute, so ToString prints a
    /// combination without a name of its own as a number: SELECT | DELETE = 9 prints as 9.
    /// </summary>
    public enum TzAccessMethod : byte
    {
        /// <summary>
        /// Zero mask. Enum.HasFlag(NONE) returns true for every value, so a test for a missing
        /// right must compare the mask with NONE rather than call HasFlag with it.
        /// </summary>
        NONE    = 0b00000000, //   0
        SELECT  = 0b00000001, //   1
        /// <summary>
        /// Same value as SELECT, 1, so READ and SELECT are interchangeable in masks and
        /// comparisons.
        /// </summary>
        READ    = SELECT,
        INSERT  = 0b00000010, //   2
        UPDATE  = 0b00000100, //   4
        DELETE  = 0b00001000, //   8
        /// <summary>
        /// Combination of two bits: INSERT | UPDATE = 2 | 4 = 6. The test (mask &amp; UPSERT) ==
        /// UPSERT needs both bits, while (mask &amp; UPSERT) != 0 is met by either one; a mask of 2
        /// passes only the second test.
        /// </summary>
        UPSERT  = INSERT | UPDATE,
        /// <summary>
        /// All eight bits of the byte, so it contains every named bit and also the four upper bits
        /// that no member names; for example ALLOWED &amp; DELETE = 8. Because 255 is the byte
        /// maximum, no OR of members can exceed it.
        /// </summary>
        ALLOWED = 0b11111111, // 255
        // The other spellings the server code uses for these members.
        Delete = DELETE,
        /// <summary>
        /// Each alias is a second name for an existing value, not a new bit. Enum.ToString on a
        /// shared value may return any of its names, so code that compares names as strings can't
        /// rely on which one comes back.
        /// </summary>
        Insert = INSERT,
        Read = READ,
        Select = SELECT,
        Update = UPDATE,
        /// <summary>
        /// READ, Read and read are three distinct names because C# identifiers are case-sensitive;
        /// Enum.Parse with ignoreCase set still yields 1 for any of them, since all three share
        /// that value.
        /// </summary>
        read = READ,
        AccessView = READ,
        amRead = READ,
        cSelect = READ,
        eRead = READ,
        SHOW = READ,
        TAM_READ = READ,
        tzamView = READ,
        tzView = READ,
        View = READ,
        /// <summary>
        /// Because aliases share values, a switch over this enum can't have case labels for two
        /// names of the same value, such as Add and New, which are both 2; the compiler rejects the
        /// duplicate label.
        /// </summary>
        Add = INSERT,
        amCreate = INSERT,
        amInsert = INSERT,
        Create = INSERT,
        CREATE = INSERT,
        inserting = INSERT,
        MethodInsertRecord = INSERT,
        New = INSERT,
        amEdit = UPDATE,
        amUpdate = UPDATE,
        Edit = UPDATE,
        MethodUpdateRecord = UPDATE,
        Modify = UPDATE,
        AccessDelete = DELETE,
        amDelete = DELETE,
        /// <summary>
        /// The write-style aliases from here through WRITE all equal UPSERT, 6, so they stand for
        /// insert and update together but not delete (8).
        /// </summary>
        DataModification = UPSERT,
        saving = UPSERT,
        tmWrite = UPSERT,
        Write = UPSERT,
        WRITE = UPSERT,
        /// <summary>
        /// These aliases equal ALLOWED, 255, and so hold every bit, DELETE included.
        /// </summary>
        AccessAllowed = ALLOWED,
        All = ALLOWED,
        FullAccess = ALLOWED,
        waAll = ALLOWED,
        /// <summary>
        /// Equals NONE, 0, unlike waAll just above, which is the full 255 mask.
        /// </summary>
        waNone = NONE,
        Local = READ,
        VH = READ,
        ExecNew = INSERT,
        MO = INSERT,
        NEW_VALUE = INSERT,
        Accept = UPDATE,
        ChangeAll = UPDATE,
        Execute = UPDATE,
        ME = UPDATE,
        Modi = UPDATE,
        TzDeleteActionOnly = DELETE,
        AM_DELETE_ALL = DELETE,
        waCU = UPSERT,
        AdministratorClient = ALLOWED,
        Manage = ALLOWED,
        tzamManage = ALLOWED,
        waFU = ALLOWED,
        // The spellings of the group rights editor (010): m for a whole mask, a for one method.
        mNONE = NONE,
        /// <summary>
        /// Equals 255, while the four names below equal 1, 2, 4 and 8. OR-ing all four gives 15,
        /// not 255, so a mask built from them never equals mAll.
        /// </summary>
        mAll = ALLOWED,
        aSELECT = SELECT,
        aINSERT = INSERT,
        aUPDATE = UPDATE,
        aDELETE = DELETE,
    }

    /// <summary>
    /// Protected areas, numbered by declaration order because no member except one alias sets a
    /// value: NONE is 0, SYSTEM 1, EXPORT 2, and so on. Inserting or moving a member shifts the
    /// number of every member after it. In each [TzAccessArea(...)] the name resolves to an
    /// attribute class rather than to this enum, since an enum can't be an attribute.
    /// </summary>
    public enum TzAccessArea
    {
        /// <summary>
        /// Value 0, so it is the default of the type; its attribute passes NONE for group, area and
        /// module and None for the rights kind.
        /// </summary>
        [TzLocalization(533700, "None")]
        [TzAccessArea(TzGroupAccessArea.NONE, TzAccessArea.NONE, TzAccessModule.NONE, TzSarKind.None, false)]
        NONE,

        /// <summary>
        /// Members use one of two attribute forms: this five-argument form, whose last argument is
        /// false in every use in this enum, or the four-argument TzSimpleAccessArea form. In both
        /// forms the second argument is the member itself. Members from SYSTEM through SUPERVISOR
        /// pass UserRights.
        /// </summary>
        [TzLocalization(533701, "System")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_ACCESS_RIGHTS, TzAccessArea.SYSTEM, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        SYSTEM,

        /// <summary>
        /// Four-argument form, taking group, area, module and rights kind in the same order as the
        /// five-argument form.
        /// </summary>
        [TzLocalization(533702, "Export")]
        [TzSimpleAccessArea(TzGroupAccessArea.FILE, TzAccessArea.EXPORT, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        EXPORT,

        [TzLocalization(533787, "Export to other clients")]
        [TzSimpleAccessArea(TzGroupAccessArea.FILE, TzAccessArea.EXPORT_TO_OTHER_CLIENTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        EXPORT_TO_OTHER_CLIENTS,

        [TzLocalization(533703, "Import")]
        [TzAccessArea(TzGroupAccessArea.FILE, TzAccessArea.IMPORT, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        IMPORT,

        /// <summary>
        /// Localization comes in three shapes here: a number with a text, a text alone as on this
        /// member, and a text followed by two nulls and a string key, as on VAT_RETURN.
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

        [TzLocalization(533712,"User Accounts")]
        [TzAccessArea(TzGroupAccessArea.SECURITY, TzAccessArea.USER_ACCOUNTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        USER_ACCOUNTS,

        [TzLocalization(533713, "Group Accounts")]
        [TzAccessArea(TzGroupAccessArea.SECURITY, TzAccessArea.GROUP_ACCOUNTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        GROUP_ACCOUNTS,

        [TzLocalization(533795, "Bank Settings")]
        [TzSimpleAccessArea(TzGroupAccessArea.SECURITY, TzAccessArea.BANK_SETTINGS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        BANK_SETTINGS,

        /// <summary>
        /// Value 28 by position; the SYSMAN_DMS alias below shares it.
        /// </summary>
        [TzLocalization(533788, "DMS activation / deactivation")]
        [TzSimpleAccessArea(TzGroupAccessArea.DMS, TzAccessArea.DMS_ACTIVATION, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        DMS_ACTIVATION,

        /// <summary>The system manager's DMS storage screens use the DMS activation right.</summary>
        SYSMAN_DMS = DMS_ACTIVATION,

        /// <summary>
        /// Numbered 29. An enum member without an initializer takes the previous member's value
        /// plus one, and the previous member is the alias SYSMAN_DMS at 28, so the alias leaves the
        /// numbering unchanged. The alias has no attributes of its own; reflection on the field
        /// named SYSMAN_DMS finds none, and the attributes for value 28 sit on the DMS_ACTIVATION
        /// field.
        /// </summary>
        [TzLocalization(533789, "DMS Documents")]
        [TzAccessArea(TzGroupAccessArea.DMS, TzAccessArea.DMS_DOCUMENTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        DMS_DOCUMENTS,

        [TzLocalization(533790, "DMS Scan Documents")]
        [TzSimpleAccessArea(TzGroupAccessArea.DMS, TzAccessArea.DMS_SCAN_DOCUMENTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        DMS_SCAN_DOCUMENTS,

        [TzLocalization(533770, "Client Management")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_ACCESS_RIGHTS, TzAccessArea.CLIENT_MANAGEMENT, TzAccessModule.BASIC_PACK, TzSarKind.UserRights, false)]
        CLIENT_MANAGEMENT,

        [TzLocalization("Supervisor")]
        [TzSimpleAccessArea(TzGroupAccessArea.GENERAL_ACCESS_RIGHTS, TzAccessArea.SUPERVISOR, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        SUPERVISOR,

        /// <summary>
        /// First member that passes ClientRights; every member from here through VAT_REVIEW does,
        /// and the three query members at the end return to UserRights.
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
        /// One of the few areas not tied to BASIC_PACK: it passes the CURRENCY module, just as
        /// COST_CENTER passes COSTCENTER.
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

        [TzLocalization(533745, "Cost Center")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COST_CENTER, TzAccessModule.COSTCENTER, TzSarKind.ClientRights, false)]
        COST_CENTER,

        [TzLocalization(533774, "Financial Ratio")]
        [TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.FINANCIAL_RATIO, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        FINANCIAL_RATIO,

        /// <summary>
        /// The only four-argument form in the COA group; every other COA member uses the
        /// five-argument form.
        /// </summary>
        [TzLocalization(533747, "Authorization for balance visibility")]
        [TzSimpleAccessArea(TzGroupAccessArea.COA, TzAccessArea.BALANCE_AUTHORIZATION, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        BALANCE_AUTHORIZATION,

        [TzLocalization(533748, "Party")]
        [TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.PARTY, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        PARTY,

        /// <summary>
        /// This member and the receivables members from SALES_INVOICES to REMINDERS pass the DEBTOR
        /// module; CREDITOR and the payables members pass CREDITOR.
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

        [TzLocalization(533784, "Standing Order")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.STANDING_ORDER, TzAccessModule.REPORTING, TzSarKind.ClientRights, false)]
        STANDING_ORDER,

        [TzLocalization(533785, "Balance Sheet")]
        [TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.BALANCE_SHEET, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights, false)]
        BALANCE_SHEET,

        [TzLocalization(533759, "Sales Invoices")]
        [TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.SALES_INVOICES, TzAccessModule.DEBTOR, TzSarKind.ClientRights, false)]
        SALES_INVOICES,

        /// <summary>
        /// Shares its default text with PURCHASE_MANUAL_PAYMENTS and differs only in number and
        /// group, as the two Payment Runs and the two Payment Orders entries do, so the text alone
        /// can't tell the two apart.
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
        /// This member and the three VAT members below it use the four-argument localization form
        /// and the VAT module.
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

        /// <summary>
        /// The query tools of the database module; the group rights editor shows them only in
        /// debug mode.
        /// </summary>
        [TzLocalization("Query Administrator")]
        [TzSimpleAccessArea(TzGroupAccessArea.TOOLS, TzAccessArea.ToQueryAdministrator, TzAccessModule.Database, TzSarKind.UserRights)]
        ToQueryAdministrator,

        /// <summary>
        /// Position in the list says nothing about grouping: these query members come after the
        /// client areas, yet they pass the TOOLS group and UserRights, like CHECK_UPDATES near the
        /// top.
        /// </summary>
        [TzLocalization("Supervisor query")]
        [TzSimpleAccessArea(TzGroupAccessArea.TOOLS, TzAccessArea.DataManagementSupervisorQuery, TzAccessModule.Database, TzSarKind.UserRights)]
        DataManagementSupervisorQuery,

        /// <summary>
        /// Last member; appending after it keeps every existing number, whereas inserting above it
        /// would shift the numbers of all members below.
        /// </summary>
        [TzLocalization("Database query manager")]
        [TzSimpleAccessArea(TzGroupAccessArea.TOOLS, TzAccessArea.DataManagementDBQueryManager, TzAccessModule.Database, TzSarKind.UserRights)]
        DataManagementDBQueryManager,
    }
}

using System;

namespace IxtaVik
{
    /// <summary>
    /// The commands of the client/server protocol; a query carries one as its Int16 command code.
    /// CMD_ERROR is the code of a query that has not been given a command.
    /// </summary>
    public enum TzCommand : short
    {
        CMD_ERROR = 0,
    }

    /// <summary>
    /// The result of a command, carried by a query as its Int16 result code. NONE (also spelled OK)
    /// is success.
    /// </summary>
    public enum TzCommandError : short
    {
        NONE = 0,
        OK = NONE,
        ERROR,
        CANCEL,
        ABORT,
        ERROR_MESSAGE,
        SERVER_EXCEPTION,
        INTERNAL_ERROR,
        RECURRENT_TRANSACTION_END_DATE,

        CHECK_DIGIT_INVALID_CLEARING_NUM,
        CHECK_DIGIT_INVALID_REFERENCE_NUM,
        CHECK_DIGIT_INVALID_AMOUNT,
        CHECK_DIGIT_INVALID_PARTY_NUM,
        CHECK_DIGIT_INVALID_SENDER_ID,
        IBAN_INVALID_IBAN_NUMBER,
        ESR_INVALID_PAYSLIP_CODE,
        ESR_INVALID_REFERENCE_NUM,
        PAYMENT_INVALID_ESR_FILE,
        PAYMENT_INVALID_ESR_TOTAL_AMOUNT,

        LICENSE_NO_LICENSE,
        LICENSE_EXPIRED,
        LICENSE_WRONG_INSTALLATION_CODE,
        LICENSE_WRONG_INSTALLATION_NODE,
        LICENSE_WRONG_PRODUCT_NODE,
        LICENSE_EMERGENCY_DATE_EXPIERED,
        LICENSE_GLOBAL_RESTRICTION_COUNT_CHECK,
        LICENSE_GLOBAL_CLIENT_RESTRICTION_COUNT_CHECK,
        LICENSE_CANT_START_NETWORK_SERVER,
        LICENSE_MOBILE_SYNC_DATE_EXPIERED,
        LICENSE_MOBILE_USER_RESTRICTION_COUNT,
        LICENSE_ALREADY_USED_BY_ANOTHER_UUL,
        LICENSE_UUL_EMPTY,
        LICENSE_UUL_SAME_INSTALL_KEY,
        LICENSE_COMPANY_LICENSE_KEY_DUPLICATED,
        LICENSE_SERVER_INSTANCE_LICENSE_KEY_DUPLICATED,
    }

    /// <summary>
    /// The stored type of a field and, in the name's suffix, its default value: Integer1m is an
    /// int that defaults to -1, Decimal100 a decimal that defaults to 100, False a bool that
    /// defaults to false, DateMin a date that defaults to DateTime.MinValue, SqlDateMin one that
    /// defaults to the smallest SQL Server datetime.
    /// </summary>
    public enum TzFieldType
    {
        Integer0,
        Integer1,
        Integer1m,
        Decimal0,
        Decimal1,
        Decimal100,
        False,
        True,
        String,
        StringNoTrim,
        Guid,
        Date,
        DateMin,
        DateMax,
        SqlDateMin,
        DateTime,
        VarBinary,
        Array,
        Version,
    }

    /// <summary>Whether a field must be given: always, never needed, or on some record kinds (both).</summary>
    public enum TzRequieredState
    {
        none,
        optional,
        requiered,
        both,
    }

    /// <summary>The parameters that fill the "?" marks of a computed field's SQL, in order.</summary>
    public enum TzFieldParam
    {
        clientFID,
        fiscalYearFID,
        vatPeriodFID,
        coaViewFID,
        accountFID,
        accAreaFID,
        userFID,
        userGroupFID,
        transactionType,
        type,
        discountDate,
        executionDate,
        periodFrom,
        periodUntil,
        currentPaymentId,
        dailyRounding,
    }

    /// <summary>What a criteria field's values depend on: the client or the fiscal year.</summary>
    public enum TzFilterDependentType
    {
        Client,
        FiscalYear,
    }

    public enum TzExportFieldKind
    {
        AlwaysExportable,
        AutoExportable,
    }

    /// <summary>The kind of right an access area belongs to.</summary>
    public enum TzSarKind
    {
        None,
        UserRights,
        ClientRights,
    }

    /// <summary>The groups that the access areas are shown in.</summary>
    public enum TzGroupAccessArea
    {
        NONE,
        SECURITY,
        GENERAL_ACCESS_RIGHTS,
        FILE,
        EXTRAS,
        AUTO_CORRECTIONS,
        DB_BACKUP_RESTORE,
        CLIENT_BACKUP_RESTORE,
        TOOLS,
        AUTOMATION,
        SYNCHRONISATION,
        SETTINGS,
        DMS,
        CLIENT,
        MASTER_DATA,
        COA,
        PARTY_ADDRESS,
        GENERAL_LEDGER,
        RECEIVABLES,
        PAYABLES,
        CONSOLIDATION,
        BUDGETING,
        REPORTING,
        VAT,
    }

    /// <summary>The licensed modules that the access areas belong to.</summary>
    public enum TzAccessModule
    {
        NONE,
        BASIC_PACK,
        CURRENCY,
        COSTCENTER,
        DEBTOR,
        CREDITOR,
        RECURRENT_TRANSACTION,
        REPORTING,
        CONSOLIDATION,
        BUDGETING,
        VAT,
    }

    /// <summary>The comparison of a criteria item; the LIKE forms take the pattern as written (CS: case-sensitive).</summary>
    public enum TzSQLOperator
    {
        EQUAL,
        NOT_EQUAL,
        MORE,
        MORE_EQUAL,
        LESS,
        LESS_EQUAL,
        LIKE_NO_ESCAPE,
        LIKE_NO_ESCAPE_CS,
    }

    /// <summary>What a settings object writes when it is serialized.</summary>
    public enum TzSettingsKey
    {
        withPass,
        toFile,
        withLocal,
        withBackupInfo,
        withBackupPath,
        withBackups,
        withChecked,
        withRestoreAction,
        withIsSetInactiveUsers,
        withoutDatabases,
        withoutMasterDatabase,
    }

    public enum TzConfigNodeType
    {
        None,
        Filter,
    }

    /// <summary>Who pays the fees of an EZAG payment; the description is the code written to the record.</summary>
    public enum TzEZAGFeeChargeType
    {
        [TzDescription("OUR")] Payer,
        [TzDescription("BEN")] Payee,
        [TzDescription("SHA")] Shared,
    }

    /// <summary>Messages sent over the utility pipe.</summary>
    public enum Msg
    {
        TM_EXIT,
    }
}

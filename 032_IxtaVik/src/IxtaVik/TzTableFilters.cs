namespace IxtaVik
{
    // The field enums of the tables in the TzTable catalogue that no other file declares. Each
    // holds the fields that the code names, the key field first; its value is its position.
    // TzSetupTable ties each enum to its table, with true on the foreign ("Frn") enum.

    [TzSetupTable(TzTable.BankConnection, true)]
    public enum BankConnectionFrnFilter
    {
    }

    /// <summary>
    /// Values 2, 6, 10 and 12 are held by no member. A new field needs a value that no member of
    /// this enum holds. A value already in use makes the new name an alias of that field, and the
    /// two cannot be told apart once compared or stored.
    /// </summary>
    [TzSetupTable(TzTable.AccountArea)]
    public enum TzAccountAreaFilter
    {
        /// <summary>
        /// The key holds 0, and AccAreaID, AccountAreaID, accountAreaID, eID, ID and Id resolve to
        /// it. An alias carries no attribute of its own, so reflection on an alias name, such as
        /// GetField("ID") on this type, finds no TzField. Only the first name of each value does.
        /// </summary>
        [TzField("accAreaID", TzFieldType.Integer1m)]
        accAreaID = 0,
        [TzField("aaIsClass8", TzFieldType.False)]
        aaIsClass8 = 1,
        /// <summary>
        /// Every member is numbered explicitly. An unnumbered member takes the previous member's
        /// value plus one, and after an alias line that means the alias target plus one. Placed
        /// after accountAreaID = accAreaID (0), it would get 1 and merge with aaIsClass8.
        /// </summary>
        AccAreaID = accAreaID,
        AccountAreaID = accAreaID,
        accountAreaID = accAreaID,
        [TzField("Area", TzFieldType.String)]
        Area = 3,
        [TzField("balanceOrNominal", TzFieldType.False)]
        balanceOrNominal = 4,
        BalanceOrNominal = balanceOrNominal,
        [TzField("Caption", TzFieldType.String)]
        Caption = 5,
        [TzField("clientFID", TzFieldType.Integer1m)]
        clientFID = 7,
        /// <summary>
        /// CLIENT_ID, ClientFID, ClientID and FrnClientID all resolve to clientFID (7).
        /// Enum.ToString returns one name for a value with several names, and which one is not
        /// defined. Code that needs a fixed column name takes it from the TzField on clientFID, not
        /// from ToString.
        /// </summary>
        CLIENT_ID = clientFID,
        ClientFID = clientFID,
        ClientID = clientFID,
        [TzField("ClientInstanceID", TzFieldType.Integer1m)]
        ClientInstanceID = 8,
        [TzField("Code", TzFieldType.String)]
        Code = 9,
        eID = accAreaID,
        [TzField("eIsCompleteBalance", TzFieldType.False)]
        eIsCompleteBalance = 11,
        FrnClientID = clientFID,
        [TzField("GUID", TzFieldType.Guid)]
        GUID = 13,
        ID = accAreaID,
        Id = accAreaID,
        [TzField("IsCreditArea", TzFieldType.False)]
        IsCreditArea = 14,
        [TzField("LocalName", TzFieldType.String)]
        LocalName = 15,
        [TzField("name", TzFieldType.String)]
        name = 16,
        /// <summary>
        /// name, Name and NAME differ only in case but hold one value, so any spelling parses to
        /// 16, with or without ignoreCase.
        /// </summary>
        Name = name,
        NAME = name,
    }

    /// <summary>
    /// This enum has no members. default(TzAccountAreaFrnFilter) is 0 yet names nothing, so its
    /// ToString gives "0" and Enum.IsDefined for 0 is false. The same holds for every empty enum in
    /// this file.
    /// </summary>
    [TzSetupTable(TzTable.AccountArea, true)]
    public enum TzAccountAreaFrnFilter
    {
    }

    /// <summary>
    /// The key accountID (0) is reached by thirteen names: accAccountIDTSID, accID, account_ID,
    /// AccountID, eReportingColumns, fid, Guid, Id, ID, PKey, PKeyInFiscalYear, TZAI_NUMBER and
    /// tzpKey. Guid here is the Integer1m key, not a Guid-typed column.
    /// </summary>
    [TzSetupTable(TzTable.Account)]
    public enum TzAccountFilter
    {
        [TzField("accountID", TzFieldType.Integer1m)]
        accountID = 0,
        [TzField("currencyFID", TzFieldType.Integer1m)]
        currencyFID = 1,
        [TzField("isMoneyAcc", TzFieldType.False)]
        isMoneyAcc = 2,
        accAccountIDTSID = accountID,
        [TzField("accCOAFID", TzFieldType.Integer1m)]
        accCOAFID = 4,
        [TzField("accFrnIsFCAcc", TzFieldType.False)]
        accFrnIsFCAcc = 5,
        accID = accountID,
        [TzField("accIsCustAcc", TzFieldType.False)]
        accIsCustAcc = 7,
        account_ID = accountID,
        /// <summary>
        /// AccountFID resolves to accCOAFID (4), not to the key accountID (0). coaViewFID further
        /// down resolves to 4 as well.
        /// </summary>
        AccountFID = accCOAFID,
        AccountID = accountID,
        [TzField("AccountNr", TzFieldType.String)]
        AccountNr = 9,
        /// <summary>
        /// AccountNr (9, String) and AccountNumber (10, Integer0) are two columns. NUMBER further
        /// down resolves to neither; it resolves to Code (20).
        /// </summary>
        [TzField("AccountNumber", TzFieldType.Integer0)]
        AccountNumber = 10,
        [TzField("AccTypeFID", TzFieldType.Integer1m)]
        AccTypeFID = 14,
        /// <summary>
        /// AccountType, AccountTypeFID, AccType, accTypeFID, Fid_AccType, ItemType and TYPE all
        /// resolve to AccTypeFID (14). ATFID (15) is a column of its own and is not among them.
        /// </summary>
        AccountType = AccTypeFID,
        AccountTypeFID = AccTypeFID,
        AccType = AccTypeFID,
        accTypeFID = AccTypeFID,
        [TzField("ATFID", TzFieldType.Integer1m)]
        ATFID = 15,
        [TzField("BalActive", TzFieldType.False)]
        BalActive = 16,
        [TzField("Balance", TzFieldType.Decimal0)]
        Balance = 17,
        [TzField("BalanceFC", TzFieldType.Decimal0)]
        BalanceFC = 18,
        coaViewFID = accCOAFID,
        [TzField("Code", TzFieldType.String)]
        Code = 20,
        [TzField("CollectionFID", TzFieldType.Integer1m)]
        CollectionFID = 21,
        [TzField("ContraAccountID", TzFieldType.Integer1m)]
        ContraAccountID = 22,
        [TzField("ControlGroup", TzFieldType.String)]
        ControlGroup = 23,
        [TzField("CostCenterFID", TzFieldType.Integer1m)]
        CostCenterFID = 24,
        /// <summary>
        /// CURRENCY_FID, CurrencyFID and tzCurrencyFID resolve to currencyFID (1), the second
        /// member of the enum.
        /// </summary>
        CURRENCY_FID = currencyFID,
        CurrencyFID = currencyFID,
        [TzField("CurrentBalance", TzFieldType.Decimal0)]
        CurrentBalance = 25,
        [TzField("Description", TzFieldType.String)]
        Description = 26,
        [TzField("ElmParent", TzFieldType.String)]
        ElmParent = 27,
        [TzField("EndBalance", TzFieldType.Decimal0)]
        EndBalance = 29,
        eReportingColumns = accountID,
        fid = accountID,
        Fid_AccType = AccTypeFID,
        [TzField("FromClientDB", TzFieldType.False)]
        FromClientDB = 33,
        Guid = accountID,
        Id = accountID,
        ID = accountID,
        [TzField("index", TzFieldType.Integer0)]
        index = 36,
        [TzField("Internal", TzFieldType.False)]
        Internal = 37,
        [TzField("IsCompanyAccount", TzFieldType.False)]
        IsCompanyAccount = 38,
        [TzField("IsCurrencyRevalCredit", TzFieldType.Integer0)]
        IsCurrencyRevalCredit = 39,
        [TzField("IsCurrencyRevalDebit", TzFieldType.Integer0)]
        IsCurrencyRevalDebit = 40,
        [TzField("ISDEDUCTINGBILL", TzFieldType.False)]
        ISDEDUCTINGBILL = 41,
        IsMoneyAcc = isMoneyAcc,
        [TzField("IsPaymentAccount", TzFieldType.False)]
        IsPaymentAccount = 42,
        ItemType = AccTypeFID,
        [TzField("LOGIN", TzFieldType.String)]
        LOGIN = 44,
        [TzField("Name", TzFieldType.String)]
        Name = 45,
        [TzField("Name2", TzFieldType.String)]
        Name2 = 46,
        NUMBER = Code,
        PKey = accountID,
        PKeyInFiscalYear = accountID,
        [TzField("postfixAmount", TzFieldType.Decimal0)]
        postfixAmount = 50,
        [TzField("prefixAmount", TzFieldType.Decimal0)]
        prefixAmount = 51,
        /// <summary>
        /// StartingBalance (55) and StartingBalanceFC (56) each have their own aliases. sbBalance
        /// and StartBalance resolve to 55, and StartBalanceFC to 56. When renumbering, each alias
        /// follows its own target.
        /// </summary>
        [TzField("StartingBalance", TzFieldType.Decimal0)]
        StartingBalance = 55,
        [TzField("StartingBalanceFC", TzFieldType.Decimal0)]
        StartingBalanceFC = 56,
        sbBalance = StartingBalance,
        StartBalance = StartingBalance,
        StartBalanceFC = StartingBalanceFC,
        [TzField("Status", TzFieldType.String)]
        Status = 57,
        [TzField("SubGis", TzFieldType.String)]
        SubGis = 58,
        TYPE = AccTypeFID,
        [TzField("TZAB_IS_COMMENT", TzFieldType.Integer0)]
        TZAB_IS_COMMENT = 60,
        TZAI_NUMBER = accountID,
        [TzField("vatFID", TzFieldType.Integer1m)]
        vatFID = 64,
        TZAI_VAT_ID = vatFID,
        tzCurrencyFID = currencyFID,
        tzpKey = accountID,
    }

    /// <summary>
    /// The foreign members carry no TzField and run from 0 to 85 with no value left free. Alias
    /// lines add no value, so a new foreign field here takes 86. This numbering is separate from
    /// TzAccountFilter: 0 is code here and accountID there.
    /// </summary>
    [TzSetupTable(TzTable.Account, true)]
    public enum TzAccountFrnFilter
    {
        code = 0,
        name = 1,
        currencyCode = 2,
        name2 = 3,
        currencyUnit = 4,
        isKCAccount = 5,
        AccAreaFID = 6,
        accClientFID = 7,
        account_balanceCF = 8,
        account_balanceCFFC = 9,
        ACCOUNT_NAME = 10,
        AccountArea = 11,
        AccountDescription = 12,
        accountFrnClientRef = 13,
        accountFrnCode = 14,
        AccountName = ACCOUNT_NAME,
        accountNum = 15,
        AccType = 16,
        AccTypeFID = 17,
        AccTypeID = 18,
        ACCUMULATED = 19,
        Balance = 20,
        BalanceCredit = 21,
        BalanceDebit = 22,
        BalanceFC = 23,
        BalanceHide = 24,
        BalanceSheetAccount = 25,
        CFAccount = 26,
        /// <summary>
        /// ClientID resolves to CLIENT_ID (27), while clientFID, eClientFID and tzClientFID resolve
        /// to ClientFID (28). Here the two client names are two fields, where TzAccountFilter sends
        /// ClientID and ClientFID to one.
        /// </summary>
        CLIENT_ID = 27,
        ClientFID = 28,
        clientFID = ClientFID,
        ClientID = CLIENT_ID,
        CLIENTXFID = 29,
        CODE = code,
        Code = code,
        creAccRecipient = 30,
        creAccSource = 31,
        creditNumOfInstalments = 32,
        creOpenAmount = 33,
        creSepaBIC = 34,
        CURRENCYCODE = currencyCode,
        CurrencyCode = currencyCode,
        CurrencyFID = 35,
        CurrencyRate = 36,
        CurrencyUnit = currencyUnit,
        debitNumOfInstalments = 37,
        debOpenAmount = 38,
        debSepaBIC = 39,
        DefaultTaxCountryFID = 40,
        DefaultTaxValueFID = 41,
        DefaultVatAcquisitoinCodeFID = 42,
        DefaultVatCodeFID = 43,
        eAccountProp = 44,
        eClientAccountNo = 45,
        eClientFID = ClientFID,
        ElmParent_Code = 46,
        ElmParent_Title = 47,
        FiscalYear = 48,
        ForCostCenter = 49,
        ForCostUnit = 50,
        GraphTypeXTitle = 51,
        HasChildren = 52,
        InterestCurrencyRateFID = 53,
        IsAnalysisAccount = 54,
        IsCustomer = 55,
        ISDOMESTOCK = 56,
        IsExcluded = 57,
        isMoneyAcc = 58,
        isMoneyAccID = 59,
        IsPaymentAccount = 60,
        IsPrivate = 61,
        IsSupplier = 62,
        IsVATCode = 63,
        LossCurrencyAccountCode = 64,
        LossCurrencyAccountFID = 65,
        NAME = name,
        Name = name,
        noAccBalance = 66,
        OFFSET_ON_OWN_BOOKKEEP = 67,
        ProfitCurrencyAccountCode = 68,
        ProfitCurrencyAccountFID = 69,
        RA_ContraAccountCurrencyID = 70,
        RACurrencyID = 71,
        RegGroupIDFrnFlt = 72,
        StartingBalance = 73,
        StartingBalanceFC = 74,
        TZAI_CODE = 75,
        TZAI_FID_CLIENT = 76,
        TZAT_CODE = 77,
        tzBalance = Balance,
        tzClientFID = ClientFID,
        tzCreditBalance = 78,
        tzDebitBalance = 79,
        tzForeignRate = 80,
        TzrStatus = 81,
        VATCodeFrnFlt = 82,
        XCode = 83,
        XRenvTitle = 84,
        XTitle = 85,
    }

    /// <summary>
    /// Only accTypeID carries a TzField. classNo (1) and ID (2) are numbered but have no column
    /// name or type. ID is a field of its own, not the key.
    /// </summary>
    [TzSetupTable(TzTable.AccountType)]
    public enum TzAccountTypeFilter
    {
        [TzField("accTypeID", TzFieldType.Integer1m)]
        accTypeID = 0,
        classNo = 1,
        ID = 2,
    }

    [TzSetupTable(TzTable.AccountType, true)]
    public enum TzAccountTypeFrnFilter
    {
        BalOrNominal = 0,
        name = 1,
    }

    [TzSetupTable(TzTable.Assignment)]
    public enum TzAssignmentFilter
    {
        [TzField("assignmentID", TzFieldType.Integer1m)]
        assignmentID = 0,
        accTreeViewID = 1,
        capitalPartnerFID = 2,
        ClientID = 3,
        ClusterDescription = 4,
        ClusterNr = 5,
        ClusterText = 6,
        depreciationFID = 7,
        interestFID = 8,
        liquidityGroupFID = 9,
        privatePartnerFID = 10,
        PTULevel = 11,
        USTV = 12,
    }

    [TzSetupTable(TzTable.Assignment, true)]
    public enum TzAssignmentFrnFilter
    {
        /// <summary>
        /// coaFID (1) and COAId (2) hold separate values despite their similar names.
        /// </summary>
        ClientFID = 0,
        coaFID = 1,
        COAId = 2,
    }

    [TzSetupTable(TzTable.AutoText)]
    public enum TzAutoTextFilter
    {
        [TzField("autoTextID", TzFieldType.Integer1m)]
        autoTextID = 0,
        [TzField("name", TzFieldType.String)]
        name = 1,
        /// <summary>
        /// Value 2 is held by no member. tzAuFClientGUID is typed Integer1m, the same as the key.
        /// </summary>
        [TzField("tzAuFClientGUID", TzFieldType.Integer1m)]
        tzAuFClientGUID = 3,
        // The client column, put into the criteria with the client id like tzAuFClientGUID.
        ReferenceClientID = tzAuFClientGUID,
        // The key: the delete handler checks only this field and removes the rows by their key.
        tzAuFGUID = autoTextID,
    }

    [TzSetupTable(TzTable.AutoText, true)]
    public enum TzAutoTextFrnFilter
    {
    }

    /// <summary>
    /// Only balanceID carries a TzField. BalanceID resolves to it at 0, but ID is a separate member
    /// at 27. FiscalYearFID (25, with fiscalYearFID), FiscalYearID (26) and Fid_FiscalYear (24) are
    /// three fields.
    /// </summary>
    [TzSetupTable(TzTable.Balance)]
    public enum TzBalanceFilter
    {
        [TzField("balanceID", TzFieldType.Integer1m)]
        balanceID = 0,
        AccBalanceAccountID = 1,
        accFID = 2,
        accHaben = 3,
        accHabenFC = 4,
        AccountFID = 5,
        AccountID = 6,
        accSoll = 7,
        accSollFC = 8,
        All = 9,
        AmountCredit = 10,
        AmountCreditFC = 11,
        AmountDebit = 12,
        AmountDebitFC = 13,
        bal0AccountTSID = 14,
        BalanceID = balanceID,
        bl_fy_number = 15,
        CreditBudget = 16,
        CreditCurrent = 17,
        CreditOpening = 18,
        DebetBudget = 19,
        DebetCurrent = 20,
        DebetOpening = 21,
        Empty = 22,
        Fid_Account = 23,
        Fid_FiscalYear = 24,
        FiscalYearFID = 25,
        fiscalYearFID = FiscalYearFID,
        FiscalYearID = 26,
        ID = 27,
        NumCredit = 28,
        NumDebit = 29,
        ResultCF = 30,
        ResultCFCreditAmount = 31,
        ResultCFDebitAmount = 32,
        StartBalance = 33,
        StartingBalance = 34,
        StartingBalanceFC = 35,
        valueDateHaben = 36,
        valueDateSoll = 37,
    }

    [TzSetupTable(TzTable.Balance, true)]
    public enum TzBalanceFrnFilter
    {
        AccountCode = 0,
        AccountName = 1,
        AccountNum = 2,
        AccountTypeFID = 3,
        All = 4,
        ClientFID = 5,
        ClientID = 6,
        CostCenterOBSFID = 7,
        DateCF = 8,
        DateFrom = 9,
        Fid_AccType = 10,
        FiscalYearFID = 11,
        FyDateFrom = 12,
        ItemType = 13,
    }

    /// <summary>
    /// Only the key, F_BAA_ESR_LOADED (False) and F_BAA_IBAN (String) carry a TzField.
    /// BankAccountID, BankAccountId and F_BAA_ID resolve to the key at 0. ID (38) and PKey (43)
    /// hold values of their own. Value 20 is held by no member.
    /// </summary>
    [TzSetupTable(TzTable.BankAccount)]
    public enum TzBankAccountFilter
    {
        [TzField("bankAccountID", TzFieldType.Integer1m)]
        bankAccountID = 0,
        name = 1,
        iban = 2,
        accountNum = 3,
        bankConnectionSettingsFID = 4,
        bankAccountTypeFID = 5,
        AccountFiD = 6,
        All = 7,
        baAccFID = 8,
        baccACCID = 9,
        baidNoAccSetup = 10,
        Bank = 11,
        BankAccountID = bankAccountID,
        BankAccountId = bankAccountID,
        BankCodeFID = 12,
        ClientFID = 13,
        ClientID = 14,
        F_BAA_ACCOUNT_NO = 15,
        F_BAA_BA_ID = 16,
        F_BAA_CLIENTID = 17,
        [TzField("F_BAA_ESR_LOADED", TzFieldType.False)]
        F_BAA_ESR_LOADED = 18,
        [TzField("F_BAA_IBAN", TzFieldType.String)]
        F_BAA_IBAN = 19,
        F_BAA_ID = bankAccountID,
        F_BAA_INACTIVE = 21,
        F_BAA_MASTER_ID = 22,
        F_BAA_NO = 23,
        F_BAA_PUBLIC = 24,
        F_BAA_QR_IBAN = 25,
        flt_All = 26,
        flt_BankAccessIbanNameOrQrIban = 27,
        Flt_bankacco_DTAEntity = 28,
        Flt_bankacco_IBAN = 29,
        Flt_bankacco_PubPayInstructions = 30,
        Flt_bankacco_strPartyNum = 31,
        flt_BankAccountFID = 32,
        flt_BankFID = 33,
        flt_CreditorId = 34,
        flt_CreditorIdentificationId = 35,
        flt_IBAN = 36,
        flt_Settings = 37,
        ID = 38,
        IsForeign = 39,
        MasterAccountNo = 40,
        PaymentSettingsSerialized = 41,
        PersonID = 42,
        PKey = 43,
        RefObj = 44,
    }

    [TzSetupTable(TzTable.BankAccount, true)]
    public enum TzBankAccountFrnFilter
    {
        bankName = 0,
        bankAddress = 1,
        bankCity = 2,
        bankZipCode = 3,
        AccountBalance = 4,
        AccountNum = 5,
        AccountOwner = 6,
        BankAccount = 7,
        BankAccountID = 8,
        BankAccountLanguageFID = 9,
        BankAccountMandatorReference = 10,
        BankAccountTypeFID = 11,
        BankCode = 12,
        BankFID = 13,
        BankType = 14,
        BankTypeDescription = 15,
        Branch = 16,
        ClientId = 17,
        CODE = 18,
        CoordinatorAccount = 19,
        CoordinatorCenter = 20,
        Country = 21,
        CurrencyFID = 22,
        Description = 23,
        Empty = 24,
        EntryDate = 25,
        EntryUserID = 26,
        F_VBA_LAST_DOC_ID = 27,
        F_VBA_SCLINK = 28,
        F_VBA_USEACC_ID = 29,
        Flt_bankacco_PubCurrency = 30,
        frn_Empty = 31,
        frn_Settings = 32,
        IsClosed = 33,
        MandatSearch = 34,
        ModifyDate = 35,
        ModifyUserID = 36,
        MyIBANAccountNum = 37,
        MyIBANCurrency = 38,
        RemittanceRow1 = 39,
        RemittanceRow2 = 40,
        xIBAN = 41,
    }

    [TzSetupTable(TzTable.BankAccountType)]
    public enum TzBankAccountTypeFilter
    {
        [TzField("bankAccountTypeID", TzFieldType.Integer1m)]
        bankAccountTypeID = 0,
    }

    /// <summary>
    /// No members, so 0 names nothing here, as in the other empty enums.
    /// </summary>
    [TzSetupTable(TzTable.BankAccountType, true)]
    public enum TzBankAccountTypeFrnFilter
    {
    }

    /// <summary>
    /// tzBCSFGUID names the key (0), as tzAuFGUID does in TzAutoTextFilter. tzBCSFClientGUID is an
    /// Integer1m column at 1.
    /// </summary>
    [TzSetupTable(TzTable.BankConnectionSettings)]
    public enum TzBankConnectionSettingsFilter
    {
        [TzField("bankConnectionSettingsID", TzFieldType.Integer1m)]
        bankConnectionSettingsID = 0,
        [TzField("tzBCSFClientGUID", TzFieldType.Integer1m)]
        tzBCSFClientGUID = 1,
        tzBCSFGUID = bankConnectionSettingsID,
    }

    [TzSetupTable(TzTable.BankConnectionSettings, true)]
    public enum TzBankConnectionSettingsFrnFilter
    {
        tzBCSFrnGUID = 0,
    }

    /// <summary>
    /// The key bankID (0) is reached by F_BA_ID, Flt_bank_PKeyInt, flt_BankID and ID. code (1) is
    /// reached by CODE, F_BA_CLEARING_NO, Flt_bank_Code and flt_BC. ClientFID and ClientID resolve
    /// to F_BA_CLIENTID (6), and flt_Swift to SWIFT (15). Values 2, 3, 5 and 7 to 14 are held by no
    /// member.
    /// </summary>
    [TzSetupTable(TzTable.Bank)]
    public enum TzBankFilter
    {
        [TzField("bankID", TzFieldType.Integer1m)]
        bankID = 0,
        [TzField("code", TzFieldType.String)]
        code = 1,
        CODE = code,
        [TzField("COUNTRYFID", TzFieldType.Integer1m)]
        COUNTRYFID = 4,
        F_BA_CLEARING_NO = code,
        [TzField("F_BA_CLIENTID", TzFieldType.Integer1m)]
        F_BA_CLIENTID = 6,
        ClientFID = F_BA_CLIENTID,
        ClientID = F_BA_CLIENTID,
        F_BA_ID = bankID,
        Flt_bank_Code = code,
        Flt_bank_PKeyInt = bankID,
        flt_BankID = bankID,
        flt_BC = code,
        ID = bankID,
        [TzField("SWIFT", TzFieldType.String)]
        SWIFT = 15,
        flt_Swift = SWIFT,
    }

    [TzSetupTable(TzTable.Bank, true)]
    public enum TzBankFrnFilter
    {
        F_VBA_CNTR_CODE = 0,
        Flt_bank_Potal = 1,
    }

    [TzSetupTable(TzTable.BankLink)]
    public enum TzBankLinkFilter
    {
        /// <summary>
        /// The key is typed Guid, not Integer1m. The same holds for the keys of DataView,
        /// DataViewReport, InvoiceBalance, Invoice, Payment, the four PaymentOrder tables,
        /// RecurrentPosting, RecurrentTransaction, RecurrentTransactionLink, ReminderDetail,
        /// Reminder and SelectField.
        /// </summary>
        [TzField("bankLinkID", TzFieldType.Guid)]
        bankLinkID = 0,
        BankNum = 1,
        Empty = 2,
        EntryID = 3,
        TransactionFID = 4,
        TransactionPIN = 5,
    }

    [TzSetupTable(TzTable.BankLink, true)]
    public enum TzBankLinkFrnFilter
    {
        bdla_fy_number = 0,
        ClientFID = 1,
        ClientID = 2,
        DocDate = 3,
        FiscalyearID = 4,
    }

    /// <summary>
    /// FISCALYEARID resolves to FiscalYearID (5). ID (6) and PKey (8) are separate from the key
    /// budgetID (0).
    /// </summary>
    [TzSetupTable(TzTable.Budget)]
    public enum TzBudgetFilter
    {
        [TzField("budgetID", TzFieldType.Integer1m)]
        budgetID = 0,
        bg_fy_number = 1,
        COAFID = 2,
        eFiscalYearFID = 3,
        eName = 4,
        FiscalYearID = 5,
        FISCALYEARID = FiscalYearID,
        ID = 6,
        NUMRANGEID = 7,
        PKey = 8,
        USERID = 9,
    }

    /// <summary>
    /// clientFID and tzClientFID resolve to ClientFID (1).
    /// </summary>
    [TzSetupTable(TzTable.Budget, true)]
    public enum TzBudgetFrnFilter
    {
        BeDefby0 = 0,
        ClientFID = 1,
        clientFID = ClientFID,
        DateFrom = 2,
        DateUntil = 3,
        eBudgetState = 4,
        EntryDate = 5,
        ISDEFAULT = 6,
        tzClientFID = ClientFID,
    }

    [TzSetupTable(TzTable.BudgetPeriod)]
    public enum TzBudgetPeriodFilter
    {
        /// <summary>
        /// AccountID resolves to ACCOUNT_ID (1), which carries no TzField. AccountFID (2) carries
        /// one, and bpAccountFID (4) is a third field. budgetFID (5) is reached by BudgetFID and
        /// eBudgetFID. BudgetID (6), reached by BUDGETID, is a different field.
        /// </summary>
        [TzField("budgetPeriodID", TzFieldType.Integer1m)]
        budgetPeriodID = 0,
        ACCOUNT_ID = 1,
        [TzField("AccountFID", TzFieldType.Integer1m)]
        AccountFID = 2,
        AccountID = ACCOUNT_ID,
        Amount = 3,
        AMOUNT = Amount,
        bpAccountFID = 4,
        [TzField("budgetFID", TzFieldType.Integer1m)]
        budgetFID = 5,
        BudgetFID = budgetFID,
        BudgetID = 6,
        BUDGETID = BudgetID,
        BudgetPeriodGUID = 7,
        CostCenterFID = 8,
        /// <summary>
        /// Date (9) is reached by eDate. DATEFROM (10) is a field of its own.
        /// </summary>
        Date = 9,
        DATEFROM = 10,
        eBudgetFID = budgetFID,
        eDate = Date,
        FINALIZED = 11,
        PeriodDate = 12,
        tzAmount = Amount,
        tzBudgetPeriodAccTransID = 13,
        tzBudgetPeriodFID = 14,
    }

    [TzSetupTable(TzTable.BudgetPeriod, true)]
    public enum TzBudgetPeriodFrnFilter
    {
        AppFKey = 0,
        bgp_fy_number = 1,
        ClientFID = 2,
        End = 3,
        FISCAL_YEAR_ID = 4,
        IsActiveBudget = 5,
    }

    /// <summary>
    /// No members, so 0 names nothing here.
    /// </summary>
    [TzSetupTable(TzTable.COABalance)]
    public enum TzCOABalanceFilter
    {
    }

    /// <summary>
    /// ID resolves to the key coaID (0), but Id resolves to eID (10), a column of its own with its
    /// own TzField. The two names differ only in case and hold different values, so a
    /// case-insensitive parse cannot tell them apart. ClientID and clientID go through CLIENT_ID to
    /// 4. ClientFID and eClientFID go to clientFID (5), so the two client names are two fields
    /// here.
    /// </summary>
    [TzSetupTable(TzTable.COA)]
    public enum TzCOAFilter
    {
        [TzField("coaID", TzFieldType.Integer1m)]
        coaID = 0,
        name = 1,
        [TzField("AccName", TzFieldType.String)]
        AccName = 2,
        Caption = 3,
        CLIENT_ID = 4,
        clientFID = 5,
        ClientFID = clientFID,
        ClientID = CLIENT_ID,
        clientID = CLIENT_ID,
        coaHeaderID = 6,
        COAID = coaID,
        Code = 7,
        CurrentlyOpen = 8,
        Deleted = 9,
        eClientFID = clientFID,
        [TzField("eID", TzFieldType.Integer1m)]
        eID = 10,
        eIsDefault = 11,
        fid = 12,
        FrnClientID = 13,
        GUID = 14,
        ID = coaID,
        Id = eID,
        ISDEFAULT = eIsDefault,
        IsMaster = 15,
        isTameCOA = 16,
        MainYN = 17,
        Name = name,
        NAME = name,
        Ord = 18,
        rootVisibility = 19,
        Visibility = 20,
    }

    [TzSetupTable(TzTable.COA, true)]
    public enum TzCOAFrnFilter
    {
        /// <summary>
        /// This is the only member of a foreign enum in this file that carries a TzField. Its third
        /// argument, false, is passed by no other TzField here.
        /// </summary>
        [TzField("OldCoaID", TzFieldType.Integer1m, false)]
        OldCoaID = 0,
    }

    [TzSetupTable(TzTable.COAGridColumn)]
    public enum TzCOAGridColumnFilter
    {
        /// <summary>
        /// The value order runs 0, 1, 2, then 6. Values 3 to 5, 9, 22 and 23 are held by no member,
        /// and Name (28) holds the highest.
        /// </summary>
        [TzField("coaGridColumnID", TzFieldType.Integer1m)]
        coaGridColumnID = 0,
        [TzField("columnType", TzFieldType.Integer0)]
        columnType = 1,
        [TzField("ColumnOrder", TzFieldType.Integer0)]
        ColumnOrder = 2,
        [TzField("DateFromJoker", TzFieldType.String)]
        DateFromJoker = 6,
        [TzField("DateUntilJoker", TzFieldType.String)]
        DateUntilJoker = 7,
        [TzField("Value", TzFieldType.String)]
        Value = 8,
        [TzField("eClientFID", TzFieldType.Integer1m)]
        eClientFID = 10,
        [TzField("DateFrom", TzFieldType.Date)]
        DateFrom = 11,
        [TzField("DateUntil", TzFieldType.Date)]
        DateUntil = 12,
        [TzField("FiscalYearFID", TzFieldType.Integer1m)]
        FiscalYearFID = 13,
        [TzField("ColumnIsCF", TzFieldType.False)]
        ColumnIsCF = 14,
        [TzField("ReportColumnIsCF", TzFieldType.False)]
        ReportColumnIsCF = 15,
        [TzField("transactionTemplateFID", TzFieldType.Integer1m)]
        transactionTemplateFID = 16,
        [TzField("eIsPrevYear", TzFieldType.False)]
        eIsPrevYear = 17,
        [TzField("eIsCumuledBalance", TzFieldType.False)]
        eIsCumuledBalance = 18,
        [TzField("eFromReportText", TzFieldType.String)]
        eFromReportText = 19,
        [TzField("eFromReportTextCB", TzFieldType.String)]
        eFromReportTextCB = 20,
        [TzField("eBudgetFID", TzFieldType.Integer1m)]
        eBudgetFID = 21,
        [TzField("WinColumnName", TzFieldType.String)]
        WinColumnName = 24,
        [TzField("PLTitle", TzFieldType.String)]
        PLTitle = 25,
        [TzField("COAItemFID", TzFieldType.Integer1m)]
        COAItemFID = 26,
        [TzField("ColumnIsPercentage", TzFieldType.False)]
        ColumnIsPercentage = 27,
        [TzField("Name", TzFieldType.String)]
        Name = 28,
        ID = coaGridColumnID,
        eID = coaGridColumnID,
        eColumnType = columnType,
        eColumnValue = Value,
        eDateFrom = DateFrom,
        eDateUntil = DateUntil,
        // The column's place among the client's columns, renumbered 1..n like ColumnOrder.
        eColumnPosition = ColumnOrder,
        // Written out as the report filter's columnName<n>, which WinColumnName is copied from.
        eColumnPositionName = WinColumnName,
        // The client column, put into the criteria with the client id like eClientFID.
        ObjectFID = eClientFID,
        // A TzAmountReportColumnType, copied from the report filter's columnType<n>.
        ValueType = columnType,
        // Written from the row whose date jokers CheckCOAGridColumnJoker has just filled.
        charValue1 = DateFromJoker,
        /// <summary>
        /// Pairs with charValue1: DateUntilJoker at 7, next to DateFromJoker at 6.
        /// </summary>
        charValue2 = DateUntilJoker,
    }

    [TzSetupTable(TzTable.COAGridColumn, true)]
    public enum TzCOAGridColumnFrnFilter
    {
    }

    [TzSetupTable(TzTable.COATreeView)]
    public enum TzCOATreeViewFilter
    {
        [TzField("coaTreeViewID", TzFieldType.Integer1m)]
        coaTreeViewID = 0,
        /// <summary>
        /// code (0, 22) and name (1, 255) pass two numbers after the type. So do Name2 (0, 255),
        /// Remarks (0, 256) and TzDefaultTextFilter.text (0, 512); no other field in this file
        /// does. The numbers are set per field and are not carried over to aliases.
        /// </summary>
        [TzField("code", TzFieldType.String, 0, 22)]
        code = 1,
        [TzField("name", TzFieldType.String, 1, 255)]
        name = 2,
        [TzField("modifyDate", TzFieldType.DateTime)]
        modifyDate = 3,
        [TzField("userFID", TzFieldType.Integer1m)]
        userFID = 4,
        [TzField("accAreaFID", TzFieldType.Integer1m)]
        accAreaFID = 5,
        AccAreaFID = accAreaFID,
        [TzField("ACCOUNT_ACTIVE", TzFieldType.Integer0)]
        ACCOUNT_ACTIVE = 7,
        AccountArea = accAreaFID,
        AccountAreaID = accAreaFID,
        [TzField("AccountCode", TzFieldType.String)]
        AccountCode = 11,
        [TzField("AccountFID", TzFieldType.Integer1m)]
        AccountFID = 12,
        accountFID = AccountFID,
        accFID = AccountFID,
        ACCOUNT_ID = AccountFID,
        /// <summary>
        /// AccountID resolves to the key coaTreeViewID (0), not to AccountFID (12). AccountFID has
        /// its own aliases: accountFID, accFID, ACCOUNT_ID, Branchcode, cotrvBlockAccountTSID,
        /// itemAccountID and MasterAccount.
        /// </summary>
        AccountID = coaTreeViewID,
        [TzField("AccountName", TzFieldType.String)]
        AccountName = 13,
        [TzField("AccountName2", TzFieldType.String)]
        AccountName2 = 14,
        [TzField("BackColor", TzFieldType.Integer0)]
        BackColor = 15,
        [TzField("BaseType", TzFieldType.Integer0)]
        BaseType = 16,
        Branchcode = AccountFID,
        [TzField("clientFID", TzFieldType.Integer1m)]
        clientFID = 18,
        [TzField("COA_FID", TzFieldType.Integer1m)]
        COA_FID = 20,
        /// <summary>
        /// ClientID resolves to COA_FID (20), not to clientFID (18). FiscalYearFID, ManTreeViewFID,
        /// CoaLevelFilterFID, itemcoaFID and eCOAFID hold 20 as well.
        /// </summary>
        ClientID = COA_FID,
        coaAreaFID = accAreaFID,
        [TzField("coaCredit", TzFieldType.False)]
        coaCredit = 22,
        coaFID = COA_FID,
        CoaFID = COA_FID,
        COAFID = COA_FID,
        COAID = COA_FID,
        /// <summary>
        /// COAId goes through COAID to COA_FID, so a new value for COA_FID carries through both
        /// names.
        /// </summary>
        COAId = COAID,
        CoaLevelFilterFID = COA_FID,
        coaTreeView_ID = coaTreeViewID,
        COATreeViewID = coaTreeViewID,
        [TzField("CoaTreeViewID_Parent", TzFieldType.Integer1m)]
        CoaTreeViewID_Parent = 25,
        [TzField("CoaTreeViewID_Previous", TzFieldType.Integer1m)]
        CoaTreeViewID_Previous = 26,
        CODE = code,
        Code = code,
        [TzField("codeFrom", TzFieldType.String)]
        codeFrom = 27,
        [TzField("codeTill", TzFieldType.String)]
        codeTill = 28,
        CombinedChildCodes = code,
        [TzField("compareFID", TzFieldType.Integer1m)]
        compareFID = 30,
        CompareFID = compareFID,
        [TzField("cotrvAccAreaFID", TzFieldType.Integer1m)]
        cotrvAccAreaFID = 31,
        cotrvBlockAccountTSID = AccountFID,
        [TzField("cotrvBlockCOAViewItemFID", TzFieldType.Integer1m)]
        cotrvBlockCOAViewItemFID = 33,
        [TzField("cotrvCOAViewFID", TzFieldType.Integer1m)]
        cotrvCOAViewFID = 34,
        cotrvId = coaTreeViewID,
        [TzField("cotrvParentCOAViewItemFID", TzFieldType.Integer1m)]
        cotrvParentCOAViewItemFID = 37,
        [TzField("cotrvStatementCode", TzFieldType.String)]
        cotrvStatementCode = 38,
        eAccountAreaFID = accAreaFID,
        eCOAFID = COA_FID,
        [TzField("eItemNumber", TzFieldType.String)]
        eItemNumber = 40,
        FiscalYearFID = COA_FID,
        [TzField("FolderOrder", TzFieldType.Integer0)]
        FolderOrder = 43,
        [TzField("FRTreeViewID", TzFieldType.Integer1m)]
        FRTreeViewID = 44,
        [TzField("GROUP_ID", TzFieldType.Integer1m)]
        GROUP_ID = 45,
        GroupID = GROUP_ID,
        ID = coaTreeViewID,
        IDOffset = GROUP_ID,
        [TzField("InBalanceSh", TzFieldType.False)]
        InBalanceSh = 48,
        /// <summary>
        /// IsActive resolves to ACCOUNT_ACTIVE (7), an Integer0 column.
        /// </summary>
        IsActive = ACCOUNT_ACTIVE,
        [TzField("isCredit", TzFieldType.False)]
        isCredit = 50,
        itemAccAreaFID = accAreaFID,
        itemAccountID = AccountFID,
        itemcoaFID = COA_FID,
        itemCOAID = coaTreeViewID,
        /// <summary>
        /// ItemCode resolves to accAreaFID (5), but itemCode at the end of this enum is its own
        /// String column at 88. The two names differ only in case and hold different values. A
        /// case-insensitive Enum.Parse of "itemcode" therefore cannot be relied on to return either
        /// one.
        /// </summary>
        ItemCode = accAreaFID,
        [TzField("itemName", TzFieldType.String)]
        itemName = 56,
        [TzField("itemName2", TzFieldType.String)]
        itemName2 = 57,
        [TzField("itemParentID", TzFieldType.Integer1m)]
        itemParentID = 58,
        [TzField("Level", TzFieldType.Integer1m)]
        Level = 59,
        [TzField("linesBefore", TzFieldType.Integer0)]
        linesBefore = 60,
        ManTreeViewFID = COA_FID,
        MasterAccount = AccountFID,
        Name = name,
        [TzField("Name2", TzFieldType.String, 0, 255)]
        Name2 = 63,
        [TzField("number", TzFieldType.String)]
        number = 64,
        [TzField("Ord", TzFieldType.Integer0)]
        Ord = 65,
        [TzField("Parent", TzFieldType.Integer1m)]
        Parent = 66,
        [TzField("parentFID", TzFieldType.Integer1m)]
        parentFID = 67,
        [TzField("ParentID", TzFieldType.Integer1m)]
        ParentID = 68,
        [TzField("ptrFID", TzFieldType.Integer1m)]
        ptrFID = 69,
        [TzField("Remarks", TzFieldType.String, 0, 256)]
        Remarks = 70,
        [TzField("ReportGroupFID", TzFieldType.Integer1m)]
        ReportGroupFID = 71,
        [TzField("SortedOrder", TzFieldType.Integer0)]
        SortedOrder = 72,
        [TzField("sortOrder", TzFieldType.Integer0)]
        sortOrder = 73,
        [TzField("Sum", TzFieldType.Decimal0)]
        Sum = 74,
        [TzField("Title", TzFieldType.String)]
        Title = 75,
        TreeItemID = coaTreeViewID,
        [TzField("tvCode", TzFieldType.String)]
        tvCode = 78,
        [TzField("tvColumnID", TzFieldType.Integer1m)]
        tvColumnID = 79,
        [TzField("tvDescription", TzFieldType.String)]
        tvDescription = 80,
        [TzField("tvFatherID", TzFieldType.Integer1m)]
        tvFatherID = 81,
        [TzField("tvFmtID", TzFieldType.Integer1m)]
        tvFmtID = 82,
        [TzField("tvLocked", TzFieldType.Integer0)]
        tvLocked = 83,
        [TzField("tvPrecision", TzFieldType.String)]
        tvPrecision = 84,
        [TzField("tvPreviousID", TzFieldType.Integer1m)]
        tvPreviousID = 85,
        [TzField("type", TzFieldType.Integer0)]
        type = 86,
        Type = type,
        cotrvItemTypeEID = type,
        eItemType = type,
        /// <summary>
        /// ItemType and itemType go through eItemType to type (86), as do Type, cotrvItemTypeEID
        /// and TreeItemType. TreeItemID resolves to the key, not to a type.
        /// </summary>
        ItemType = eItemType,
        itemType = eItemType,
        TreeItemType = type,
        [TzField("updateTime", TzFieldType.DateTime)]
        updateTime = 87,
        [TzField("itemCode", TzFieldType.String)]
        itemCode = 88,
    }

    /// <summary>
    /// clientFID and ClientFID hold 25, while ClientID and ClientId hold 26: two fields.
    /// </summary>
    [TzSetupTable(TzTable.COATreeView, true)]
    public enum TzCOATreeViewFrnFilter
    {
        originalCode = 0,
        accAreaBalance = 1,
        AccAreaClientFID = 2,
        AccAreaCode = 3,
        AccAreaExchangeName = 4,
        AccAreaFID = 5,
        AccAreaLocalName = 6,
        AccAreaType = 7,
        accClientFID = 8,
        accGroupFID = 9,
        accMgmtType = 10,
        accountAreaFID = 11,
        AccountFID = 12,
        AccountReferences = 13,
        AccTypeFID = 14,
        accTypeFID = AccTypeFID,
        Action = 15,
        ActiveAccArea = 16,
        Assignment = 17,
        Authorized = 18,
        Balance = 19,
        BalanceCF = 20,
        balanceOrNominal = 21,
        BalanceOrNominal = balanceOrNominal,
        Budget = 22,
        CapitalPartnerFID = 23,
        CapitalPartnerGroupType = 24,
        clientFID = 25,
        ClientFID = clientFID,
        ClientID = 26,
        ClientId = ClientID,
        coaIsBalance = 27,
        CoaViewFID = 28,
        currencyFID = 29,
        Deactivated = 30,
        DepreciationFID = 31,
        DepreciationGroup = 32,
        eDoNotLocalize = 33,
        eExactBorder = 34,
        eHandleAsAccountBalance = 35,
        eIncludeInTotal = 36,
        eIsEditable = 37,
        eNoAccountBalance = 38,
        eReverseAssets = 39,
        eReversePassives = 40,
        ExchangeName = 41,
        FRN = 42,
        FrnClientID = 43,
        FrnFltBackgroundCol = 44,
        FrnFltIsCOF = 45,
        FrnFltIsControl = 46,
        FrnFltIsToDo = 47,
        FrnFltIsTrigger = 48,
        FrnFltNumAcc = 49,
        FrnFltVAT = 50,
        FrnFltYear = 51,
        FRTreeViewFID = 52,
        hasSubCodes = 53,
        InterestGroup = 54,
        IsActive = 55,
        IsAssignmentEnabled = 56,
        isForReporting = 57,
        IsPlanned = 58,
        itemHasMirror = 59,
        Leaf = 60,
        LiquidityGroup = 61,
        LocalName = 62,
        Locked = 63,
        MasterAccount = 64,
        ParentFID = 65,
        PrivatePartnerFID = 66,
        PrivatePartnerGroupType = 67,
        sysAccount = 68,
        sysChildrens = 69,
        sysClientDVK = 70,
        tkIsModified = 71,
        tkRightIndex = 72,
        XCode = 73,
    }

    /// <summary>
    /// Only the key, cosCOATreeId, cosCOATreeViewStateTSID and cosIndent carry a TzField.
    /// coaViewFID (4) and coaTreeViewFID (3) are separate fields.
    /// </summary>
    [TzSetupTable(TzTable.COATreeViewState)]
    public enum TzCOATreeViewStateFilter
    {
        /// <summary>
        /// Only the key and the three cos members with a TzField have column names. The others are
        /// numbered only.
        /// </summary>
        [TzField("coaStateID", TzFieldType.Integer1m)]
        coaStateID = 0,
        COA_VIEW_ID = 1,
        CoaId = 2,
        coaTreeViewFID = 3,
        coaViewFID = 4,
        CoaViewFID = coaViewFID,
        [TzField("cosCOATreeId", TzFieldType.Integer1m)]
        cosCOATreeId = 5,
        cosCOATreeViewStateFID = 6,
        [TzField("cosCOATreeViewStateTSID", TzFieldType.Integer1m)]
        cosCOATreeViewStateTSID = 7,
        [TzField("cosIndent", TzFieldType.Integer0)]
        cosIndent = 8,
        eUserFID = 9,
        ptrFID = 10,
        Selected = 11,
    }

    [TzSetupTable(TzTable.COATreeViewState, true)]
    public enum TzCOATreeViewStateFrnFilter
    {
        AccAreaFID = 0,
        ClientFID = 1,
        coaFID = 2,
        CoaFID = coaFID,
        COAId = 3,
        COATreeViewID = 4,
        cosAccArea = 5,
        cosClientDVK = 6,
        cosCOATreeView = 7,
        cosCOAViewTSID = 8,
        cosStatementCode = 9,
        eAccountAreaFID = 10,
        eCOAFID = coaFID,
    }

    /// <summary>
    /// Value 9 is held by no member. DEFAULT_COA_VIEW is typed Integer1m, and ID and NAME resolve
    /// to the key and name.
    /// </summary>
    [TzSetupTable(TzTable.COAView)]
    public enum TzCOAViewFilter
    {
        [TzField("coaViewID", TzFieldType.Integer1m)]
        coaViewID = 0,
        [TzField("name", TzFieldType.String)]
        name = 1,
        coaAccountFID = 2,
        coaDescription = 3,
        coaFID = 4,
        COAId = 5,
        coaSingleCOAViewTSID = 6,
        coaViewTSID = 7,
        [TzField("DEFAULT_COA_VIEW", TzFieldType.Integer1m)]
        DEFAULT_COA_VIEW = 8,
        ID = coaViewID,
        NAME = name,
        Ord = 10,
    }

    [TzSetupTable(TzTable.COAView, true)]
    public enum TzCOAViewFrnFilter
    {
        ClientFID = 0,
        ClientID = 1,
    }

    [TzSetupTable(TzTable.CamtReport)]
    public enum TzCamtReportFilter
    {
        [TzField("camtReportID", TzFieldType.Integer1m)]
        camtReportID = 0,
    }

    [TzSetupTable(TzTable.CamtReport, true)]
    public enum TzCamtReportFrnFilter
    {
    }

    /// <summary>
    /// ClientId resolves to GUID (4), the Guid-typed column. ClientID, clientId and Client_ID
    /// resolve to the key clientID (0). These spellings differ only in case yet hold two values, so
    /// a case-insensitive lookup cannot choose between them. ID, Id and id all resolve to eID (57),
    /// not to the key. DW_Database, F_CL_GUID and Guid also resolve to 4.
    /// </summary>
    [TzSetupTable(TzTable.Client)]
    public enum TzClientFilter
    {
        [TzField("clientID", TzFieldType.Integer1m)]
        clientID = 0,
        name = 1,
        dmsProvider = 2,
        lastTimestamp = 3,
        [TzField("GUID", TzFieldType.Guid)]
        GUID = 4,
        modifyDate = 5,
        userFID = 6,
        activationDate = 7,
        AllowBookClosedFY = 8,
        allowBookClosedFY = AllowBookClosedFY,
        AllowNoCPAccountVATCheck = 9,
        authorizedGenerationOfCustomerInvoices = 10,
        autoCreateCCPosting = 11,
        AutomaticCreditNoteDiscount = 12,
        BackupTS = 13,
        backupTS = BackupTS,
        BPSystemYN = 14,
        buildNumber = 15,
        bVatNo = 16,
        ccclientID = 17,
        ccvatpostingispaid = 18,
        cientID = 19,
        city = 20,
        clcId = 21,
        /// <summary>
        /// CLIENT (22), reached by Client, is a field of its own, apart from the key clientID.
        /// </summary>
        CLIENT = 22,
        Client = CLIENT,
        client_cons = 23,
        Client_ID = clientID,
        /// <summary>
        /// ClientFID (25) follows client_cons (23). Value 24 is held by no member, and neither are
        /// 39, 54 or 60 further down.
        /// </summary>
        ClientFID = 25,
        ClientGuid = 26,
        ClientGUID = ClientGuid,
        clientGUID = ClientGuid,
        ClientId = GUID,
        ClientID = clientID,
        clientId = clientID,
        clientIsVatCalculation = 27,
        clientIsVatCalcWithoutSign = 28,
        ClientName = 29,
        ClientName1 = 30,
        ClientName2 = 31,
        ClientNo = 32,
        cliLicUID = 33,
        clnt_id = 34,
        clntf_postingsCurrencyRounding = 35,
        clntf_vatAmountRounding = 36,
        Code = 37,
        code = Code,
        ClientCode = Code,
        codeCode = 38,
        CompanyName = name,
        compatibilityLevel = 40,
        configJson = 41,
        ConnectionPassword = 42,
        ConnectionPasswordIngoreList = 43,
        ControlMandaISOData = 44,
        CreatedTimestamp = 45,
        CreatedUserFID = 46,
        creationDate = 47,
        CurrencyReference = 48,
        DBNo = 49,
        dbVersion = 50,
        Descript = 51,
        [TzField("DESCRIPTION", TzFieldType.String)]
        DESCRIPTION = 52,
        description = DESCRIPTION,
        DisplayName = 53,
        DW_Database = GUID,
        editDate = 55,
        editUserFID = 56,
        eID = 57,
        Empty = 58,
        enabled = 59,
        F_CL_GUID = GUID,
        FID = 61,
        fidClientCustomerDebNumRef = 62,
        fidClientNum = 63,
        fidClientSupplierDebNumRef = 64,
        flt_Address = 65,
        flt_All = 66,
        flt_City = 67,
        flt_ClientFull = 68,
        flt_ClientID = 69,
        Flt_entity_Address1 = 70,
        Flt_entity_City = 71,
        Flt_entity_Name1 = 72,
        Flt_entity_Zip = 73,
        flt_ZipCode = 74,
        FullName = 75,
        FYEndLock = 76,
        Guid = GUID,
        guiTimeOut = 77,
        id = eID,
        ID = eID,
        Id = eID,
        IDNO = 78,
        IgnoreDmsSettings = 79,
        incPurchaseInvFreeNum = 80,
        IncPurchaseInvFreeNumber = 81,
        incSalesInvFreeNum = 82,
        IncSalesInvFreeNumber = 83,
        IsActive = 84,
        IsCreditor = 85,
        isDiscountSwissRounded = 86,
        isKCSwissRounded = 87,
        isSwissRoundedDiscount = 88,
        isSwissRoundedKC = 89,
        isSwissRoundedVAT = 90,
        isTemplate = 91,
        isVATSwissRounded = 92,
        LastBackup = 93,
        LastChangedAT = 94,
        LastChangedBy = 95,
        LastChangedOnDevice = 96,
        LastLogin = 97,
        LastTimestamp = lastTimestamp,
        LastTimeStamp = lastTimestamp,
        LicPermitYN = 98,
        localAddress = 99,
        locked = 100,
        LoginName = 101,
        logo = 102,
        Name = name,
        OsUserName = 103,
        passKey = 104,
        PassPhrase = 105,
        person = 106,
        PrevPeriodCorrection = 107,
        PublishAllUserInvoices = 108,
        RegistrationNumber = 109,
        remarks = 110,
        remoteAddress = 111,
        RequireVat = 112,
        SecurityAcceptanceType = 113,
        serverIndexDateTime = 114,
        ShortName = 115,
        showAllLastTransaction = 116,
        ShowAllLastTransaction = showAllLastTransaction,
        Simplefied = 117,
        sShortName1 = 118,
        street = 119,
        Tag = 120,
        tag = Tag,
        telephone = 121,
        tzClClientName = 122,
        tzClFClientGUID = 123,
        tzClientID = clientID,
        tzDefaultFCRateType = 124,
        tzDefCurrencyFID = 125,
        tzVATIncExc = 126,
        UpdatedTimestamp = 127,
        UpdatedUserFID = 128,
        UpdateRates = 129,
        urlEnterprise = 130,
        urlMastersDB = 131,
        URLTempDB = 132,
        usePassInAPI = 133,
        UserGroup = 134,
        vatAgreed = 135,
        VATcalcMode = 136,
        vatCorrectOnDoc = 137,
        VatNumber = 138,
        vatNumber = VatNumber,
        VATPaymentBased = 139,
        vatPaymentBased = VATPaymentBased,
        VATPostingsAreIndividual = 140,
        VATPostingsHasCategories = 141,
        VATRequired = 142,
        vatRequired = VATRequired,
        VatSimplefied = 143,
        vatSimplefied = VatSimplefied,
        VATSimplified = 144,
        verificationVersion = 145,
        verifyVersion = 146,
        version = 147,
        VersionID = 148,
        versionNo = 149,
        XMLBackupState = 150,
        xmlBackupState = XMLBackupState,
        zip = 151,
    }

    /// <summary>
    /// dbID (41) is reached by DBID, and dbName (42) by DBName. DBGUID (40) is separate. Empty (61)
    /// and frn_Empty (63) are two fields.
    /// </summary>
    [TzSetupTable(TzTable.Client, true)]
    public enum TzClientFrnFilter
    {
        useEInvoice = 0,
        useObbenixScan = 1,
        useDMS = 2,
        useObbenixArchive = 3,
        autoDiscountCreditNote = 4,
        AdjVatRate = 5,
        AutomaticCreditNoteDiscount = 6,
        CashDeskJournalNumber = 7,
        cliDBConString = 8,
        client_DB = 9,
        ClientBlockedReasonWIFA = 10,
        ClientBlockedSinceWIFA = 11,
        ClientCnnDatabase = 12,
        ClientDatabase = 13,
        ClientId = 14,
        clientState = 15,
        clntf_vatConfig = 16,
        Code = 17,
        conSQLInfoFID = 18,
        ControlMandaISOData = 19,
        CountDeletedTransactions = 20,
        CountryFID = 21,
        CountryGroup1 = 22,
        CountryGroup2 = 23,
        CountryGroup3 = 24,
        CountryGroup4 = 25,
        CountryGroup5 = 26,
        CountryGroup6 = 27,
        CountryGroup7 = 28,
        CountryID = 29,
        CURRENCY_CODE = 30,
        CurrencyFID = 31,
        CurrEstVatRate = 32,
        currFiscalYearFID = 33,
        CurrVatApproach = 34,
        CurrVatDirection = 35,
        currVATPeriodFID = 36,
        Database = 37,
        DataString = 38,
        DataVirtualPath = 39,
        DBGUID = 40,
        dbID = 41,
        DBID = dbID,
        dbName = 42,
        DBName = dbName,
        DBServer = 43,
        DBSize = 44,
        DBState = 45,
        DBStorage = 46,
        DBVersion = 47,
        Default = 48,
        DispensToWorkYN = 49,
        DMSInfo = 50,
        DmsLicYN = 51,
        DocuwareYN = 52,
        DoubleEntryFlag = 53,
        eDocStoreCmpConnStr = 54,
        eDocStoreCmpPass = 55,
        eDocStoreCmpUser = 56,
        eDocStoreImmoConnStr = 57,
        eDocStoreImmoPass = 58,
        eDocStoreImmoUser = 59,
        EInvoiceLicYN = 60,
        Empty = 61,
        Favorite = 62,
        frn_Empty = 63,
        frn_ISOCountryCode = 64,
        HasActiveCreditorBankAccount = 65,
        HasActivePaymentBankAccount = 66,
        HouseBankAccountIsSet = 67,
        IsClientBlockedInWIFA = 68,
        IsVisible = 69,
        kind = 70,
        LanguageFID = 71,
        LastClient = 72,
        LastUsedDateTime = 73,
        LicPermitEndDateAT = 74,
        LicPermitIntervalAT = 75,
        LicPermitStartDateAT = 76,
        LicRecheckInDaysAT = 77,
        LicRecheckIntervalAT = 78,
        LinkDocuments = 79,
        LoginAsDefaultYN = 80,
        MultiClientSelected = 81,
        Name = 82,
        ObbenixArchiveYN = 83,
        ObbenixScanYN = 84,
        PayrollJournalNumber = 85,
        SA_IsUserSet = 86,
        SingleEntryFlag = 87,
        StaffJournalNumber = 88,
        Status = 89,
        TermOfDeliveryName = 90,
        ToClearApp = 91,
        UC_Admin = 92,
        UC_Blocked = 93,
        UC_LastDB = 94,
        UC_LastUsed = 95,
        UC_ReadOnly = 96,
        UpdateRates = 97,
        UseCreditorFreeInvoiceNumber = 98,
        UseCreditorFreePartyNumber = 99,
        UseDebtorFreeInvoiceNumber = 100,
        UseDebtorFreePartyNumber = 101,
        UseDmsCount = 102,
        UseDocuwareCount = 103,
        UseEInvoiceCount = 104,
        UseObbenixArchiveCount = 105,
        UseObbenixScanCount = 106,
        utilityDirectory = 107,
    }

    [TzSetupTable(TzTable.ConsolidationClient)]
    public enum TzConsolidationClientFilter
    {
        [TzField("consolidationClientID", TzFieldType.Integer1m)]
        consolidationClientID = 0,
        /// <summary>The consolidation client (the one whose books take the others in).</summary>
        client_fk = 1,
        /// <summary>A client that the consolidation client takes in.</summary>
        consolidatedClient_fk = 2,
    }

    [TzSetupTable(TzTable.ConsolidationClient, true)]
    public enum TzConsolidationClientFrnFilter
    {
    }

    /// <summary>
    /// CostCenterID, ID and Id resolve to the key. Value 22 is held by no member. CostCenterName
    /// (14) carries no TzField, although CostCenterDesc (11) does.
    /// </summary>
    [TzSetupTable(TzTable.CostCenter)]
    public enum TzCostCenterFilter
    {
        [TzField("costcenterID", TzFieldType.Integer1m)]
        costcenterID = 0,
        code = 1,
        name = 2,
        modifyDate = 3,
        userFID = 4,
        CC_GROUP_ACTIVE = 5,
        ClientFID = 6,
        ClientID = 7,
        ClientInstanceID = 8,
        Code = code,
        CostCenterClientDBRef = 9,
        CostCenterDBRef = 10,
        [TzField("CostCenterDesc", TzFieldType.String)]
        CostCenterDesc = 11,
        CostCenterID = costcenterID,
        [TzField("CostCenterIsReadOnly", TzFieldType.False)]
        CostCenterIsReadOnly = 12,
        [TzField("CostCenterIsRoot", TzFieldType.False)]
        CostCenterIsRoot = 13,
        CostCenterName = 14,
        CostCenterParentRef = 15,
        [TzField("CostCenterSaveInTransactions", TzFieldType.False)]
        CostCenterSaveInTransactions = 16,
        [TzField("CostCenterSelfCode", TzFieldType.String)]
        CostCenterSelfCode = 17,
        CostCenterSourceRef = 18,
        [TzField("CostCenterWorkpkgType", TzFieldType.String)]
        CostCenterWorkpkgType = 19,
        GROUP_ID = 20,
        GroupFID = 21,
        ID = costcenterID,
        Id = costcenterID,
        Invalid = 23,
        IsARedistributionScheme = 24,
        IsDeleted = 25,
        IsDistributing = 26,
        IsGroup = 27,
        IsInactive = 28,
        IsProject = 29,
        [TzField("LeftSiblingID", TzFieldType.Integer1m)]
        LeftSiblingID = 30,
        MaxDate = 31,
        MinDate = 32,
        PARENT_GROUP_ID = 33,
        [TzField("ParentID", TzFieldType.Integer1m)]
        ParentID = 34,
        PartnerFID = 35,
        PKey = 36,
        ReadOnlyYN = 37,
        WorkHoursYN = 38,
    }

    [TzSetupTable(TzTable.CostCenter, true)]
    public enum TzCostCenterFrnFilter
    {
        CostCenterGeneratesDocument = 0,
        DataString = 1,
        ID = 2,
        IsActive = 3,
        IsDeleted = 4,
        IsSharedCostCenter = 5,
        Leaf = 6,
        StandardCostCenterMethodName = 7,
    }

    [TzSetupTable(TzTable.CostCenterMethod)]
    public enum TzCostCenterMethodFilter
    {
        /// <summary>
        /// Percent (9) and percentage (10, reached by Percentage) are two fields. CostCenterId
        /// resolves to COST_CENTER_ID (3), not to the key.
        /// </summary>
        [TzField("costCenterMethodID", TzFieldType.Integer1m)]
        costCenterMethodID = 0,
        CCChildFID = 1,
        CCMasterFID = 2,
        COST_CENTER_ID = 3,
        costCenterChildFID = 4,
        CostCenterChildFID = costCenterChildFID,
        CostCenterId = COST_CENTER_ID,
        costCenterMasterFID = 5,
        CostCenterMasterFID = costCenterMasterFID,
        CostCenterMethodID = costCenterMethodID,
        CostCenterMethodRef = 6,
        CostCenterRef = 7,
        DestinationCostCenterId = 8,
        Percent = 9,
        percentage = 10,
        Percentage = percentage,
        RecNum = 11,
    }

    [TzSetupTable(TzTable.CostCenterMethod, true)]
    public enum TzCostCenterMethodFrnFilter
    {
        /// <summary>
        /// ClientID resolves to CLIENT_ID (0). ClientFID (1) is a separate field.
        /// </summary>
        CLIENT_ID = 0,
        ClientFID = 1,
        ClientID = CLIENT_ID,
        COA_TITEL = 2,
        COASHORTNAME = 3,
        CostCenterChildName = 4,
        CostCenterMasterName = 5,
        CostCenterMethodRef = 6,
        CostCenterRef = 7,
        RecNum = 8,
        Type = 9,
        TypeString = 10,
    }

    [TzSetupTable(TzTable.CounterDetail)]
    public enum TzCounterDetailFilter
    {
        /// <summary>
        /// CounterDetailID resolves to the key, and value 13 is held by no member. COATreeViewFID
        /// (6) and CoaTreeViewID (7) are separate fields.
        /// </summary>
        [TzField("counterDetID", TzFieldType.Integer1m)]
        counterDetID = 0,
        AccountID = 1,
        accTreeViewFID = 2,
        acdSum = 3,
        acdSumFC = 4,
        COA_All = 5,
        COATreeViewFID = 6,
        CoaTreeViewID = 7,
        coudeBlockCOAViewItemFID = 8,
        coudeCOTrvFID = 9,
        counterDetail_coaTreeViewFID = 10,
        counterDetail_counterName = 11,
        counterDetail_isProfitCenter = 12,
        CounterDetailID = counterDetID,
        CounterFID = 14,
        CounterID = 15,
        Status = 16,
    }

    [TzSetupTable(TzTable.CounterDetail, true)]
    public enum TzCounterDetailFrnFilter
    {
        ClientFID = 0,
        COAFID = 1,
        COATypeAlias = 2,
        CounterId = 3,
    }

    [TzSetupTable(TzTable.Country)]
    public enum TzCountryFilter
    {
        /// <summary>
        /// ClientFID (2) is reached by ClientGuid and ClientID, and through ClientID by clientID
        /// and CLIENTID. ClientGuid is therefore the Integer1m column. ISOCODE goes through
        /// ISO_CODE to code (1), as do Code2 and Flt_country_CountryCode. Country resolves to the
        /// key.
        /// </summary>
        [TzField("countryID", TzFieldType.Integer1m)]
        countryID = 0,
        [TzField("code", TzFieldType.String)]
        code = 1,
        [TzField("ClientFID", TzFieldType.Integer1m)]
        ClientFID = 2,
        ClientGuid = ClientFID,
        ClientID = ClientFID,
        clientID = ClientID,
        CLIENTID = ClientID,
        Code2 = code,
        Country = countryID,
        Flt_country_CountryCode = code,
        Flt_country_PKeyInt = countryID,
        ID = countryID,
        ISO_CODE = code,
        ISOCODE = ISO_CODE,
    }

    [TzSetupTable(TzTable.Country, true)]
    public enum TzCountryFrnFilter
    {
        convertedCode = 0,
    }

    [TzSetupTable(TzTable.Creditor)]
    public enum TzCreditorFilter
    {
        /// <summary>
        /// PayTermFID resolves to payTermFID (13). creID (6), accountFID (3), creAccFID (5) and
        /// defAccountFID (7) are separate fields.
        /// </summary>
        [TzField("creditorID", TzFieldType.Integer1m)]
        creditorID = 0,
        modifyDate = 1,
        userFID = 2,
        accountFID = 3,
        All = 4,
        creAccFID = 5,
        creID = 6,
        defAccountFID = 7,
        eInvoiceUID = 8,
        NRNormalID = 9,
        PartyFID = 10,
        partyNum = 11,
        PayMethodFID = 12,
        payTermFID = 13,
        PayTermFID = payTermFID,
    }

    [TzSetupTable(TzTable.Creditor, true)]
    public enum TzCreditorFrnFilter
    {
        partyNum = 0,
        freePartyNum = 1,
        ClientFID = 2,
        clientFID = ClientFID,
        creClientFID = 3,
        eInvoiceUID = 4,
    }

    [TzSetupTable(TzTable.CriteriaField)]
    public enum TzCriteriaFieldFilter
    {
        [TzField("criteriaFieldID", TzFieldType.Integer1m)]
        criteriaFieldID = 0,
        dataViewFID = 1,
        firstValue = 2,
        lastValue = 3,
        singleValue = 4,
    }

    [TzSetupTable(TzTable.CriteriaField, true)]
    public enum TzCriteriaFieldFrnFilter
    {
    }

    [TzSetupTable(TzTable.Currency)]
    public enum TzCurrencyFilter
    {
        [TzField("currencyID", TzFieldType.Integer1m)]
        currencyID = 0,
        [TzField("isoCode", TzFieldType.String)]
        isoCode = 1,
        /// <summary>
        /// Unit holds 56 yet is declared second. The declared order does not set the value, and
        /// Enum.GetValues lists members by value, so Unit comes last. CurrencyUnit, DIVCURRTOBASE,
        /// Factor and folCurrUnit resolve to it.
        /// </summary>
        [TzField("Unit", TzFieldType.Decimal1)]
        Unit = 56,
        [TzField("Base", TzFieldType.String)]
        Base = 2,
        [TzField("CashAccountID", TzFieldType.Integer1m)]
        CashAccountID = 3,
        ClientAccountGuid = currencyID,
        /// <summary>
        /// ClientFID is 5 here, 2 in TzCountryFilter, 4 in TzDepreciationFilter and 13 in
        /// TzBankAccountFilter. A value names a field only within its own enum, so a number cast
        /// from one filter enum to another lands on an unrelated field. ClientGuid, ClientID,
        /// clientID, CLIENTID, clientFID, curclientFID, flt_ClientID and folClientID all resolve to
        /// this 5.
        /// </summary>
        [TzField("ClientFID", TzFieldType.Integer1m)]
        ClientFID = 5,
        clientFID = ClientFID,
        ClientGuid = ClientFID,
        ClientID = ClientFID,
        clientID = ClientID,
        CLIENTID = ClientID,
        Code = isoCode,
        [TzField("curAccountInBKBalanceFID", TzFieldType.Integer1m)]
        curAccountInBKBalanceFID = 9,
        [TzField("curAccountInBKResultFID", TzFieldType.Integer1m)]
        curAccountInBKResultFID = 10,
        curclientFID = ClientFID,
        curID = currencyID,
        Currency = currencyID,
        [TzField("currency_name", TzFieldType.String)]
        currency_name = 14,
        /// <summary>
        /// Here CurrencyFID is the key itself (0), like CurrencyID, Currency, curID, folCurryID and
        /// ClientAccountGuid. In TzAccountFilter, by contrast, CurrencyFID names a foreign column.
        /// </summary>
        CurrencyFID = currencyID,
        CurrencyID = currencyID,
        [TzField("CurrencyRate", TzFieldType.Decimal1)]
        CurrencyRate = 16,
        [TzField("CurrencyRateRate", TzFieldType.Decimal1)]
        CurrencyRateRate = 17,
        CurrencyUnit = Unit,
        [TzField("currIso", TzFieldType.String)]
        currIso = 19,
        [TzField("cursysCurrency", TzFieldType.String)]
        cursysCurrency = 20,
        [TzField("cursysPos", TzFieldType.Integer0)]
        cursysPos = 21,
        [TzField("DailyRate", TzFieldType.Decimal1)]
        DailyRate = 23,
        DailyExRate = DailyRate,
        [TzField("DecPlaces", TzFieldType.Integer0)]
        DecPlaces = 26,
        DecimalPlaces = DecPlaces,
        DECIMALPLACES = DecPlaces,
        /// <summary>
        /// Decimalsfx (25) is declared after DecPlaces (26). DecimalPlaces and DECIMALPLACES
        /// resolve to 26.
        /// </summary>
        [TzField("Decimalsfx", TzFieldType.String)]
        Decimalsfx = 25,
        [TzField("DefAccID", TzFieldType.Integer1m)]
        DefAccID = 27,
        [TzField("DifferenceInvoice_AccountFID", TzFieldType.Integer1m)]
        DifferenceInvoice_AccountFID = 28,
        [TzField("DifferencePayment_AccountFID", TzFieldType.Integer1m)]
        DifferencePayment_AccountFID = 29,
        DIVCURRTOBASE = Unit,
        Factor = Unit,
        [TzField("FixRate", TzFieldType.Decimal1)]
        FixRate = 33,
        flt_ClientID = ClientFID,
        flt_CurrencyCode = isoCode,
        folClientID = ClientFID,
        folCurrUnit = Unit,
        folCurryID = currencyID,
        [TzField("folCurryName", TzFieldType.String)]
        folCurryName = 40,
        [TzField("ForeignExchangePositioningMinus", TzFieldType.Integer1m)]
        ForeignExchangePositioningMinus = 42,
        [TzField("ForeignExchangePositioningPlus", TzFieldType.Integer1m)]
        ForeignExchangePositioningPlus = 43,
        [TzField("ForeignExchangeResultAccountFID", TzFieldType.Integer1m)]
        ForeignExchangeResultAccountFID = 44,
        [TzField("GenAccID", TzFieldType.Integer1m)]
        GenAccID = 45,
        [TzField("HasDailyRateFID", TzFieldType.Integer1m)]
        HasDailyRateFID = 46,
        [TzField("HasFixedRateFID", TzFieldType.Integer1m)]
        HasFixedRateFID = 47,
        ID = currencyID,
        ISO_CODE = isoCode,
        IsoCode = isoCode,
        [TzField("name", TzFieldType.String)]
        name = 49,
        Name = name,
        [TzField("PaymentCredit_AccountFID", TzFieldType.Integer1m)]
        PaymentCredit_AccountFID = 50,
        [TzField("PaymentDebit_AccountFID", TzFieldType.Integer1m)]
        PaymentDebit_AccountFID = 51,
        [TzField("PhoneCashAccountID", TzFieldType.Integer1m)]
        PhoneCashAccountID = 52,
        /// <summary>
        /// Rate (53), reached by folCurryRate, is distinct from CurrencyRate (16), CurrencyRateRate
        /// (17), DailyRate (23), FixRate (33) and RetailExchangeRate (54).
        /// </summary>
        [TzField("Rate", TzFieldType.Decimal1)]
        Rate = 53,
        folCurryRate = Rate,
        [TzField("RetailExchangeRate", TzFieldType.Decimal1)]
        RetailExchangeRate = 54,
        [TzField("Symbol", TzFieldType.String)]
        Symbol = 55,
    }

    [TzSetupTable(TzTable.Currency, true)]
    public enum TzCurrencyFrnFilter
    {
        convertedCode = 0,
        defaultCurrency = 1,
        SyncRates = 2,
        System = 3,
    }

    [TzSetupTable(TzTable.CurrencyRate)]
    public enum TzCurrencyRateFilter
    {
        /// <summary>
        /// DateFrom (9) and Rate (20) are declared before CreationTstamp (3). Values 1, 2, 6 to 8
        /// and 11 to 18 are held by no member.
        /// </summary>
        [TzField("currencyRateID", TzFieldType.Integer1m)]
        currencyRateID = 0,
        [TzField("DateFrom", TzFieldType.Date)]
        DateFrom = 9,
        [TzField("Rate", TzFieldType.Decimal1)]
        Rate = 20,
        /// <summary>
        /// buyRate, CurrencyRate, excr_rate, folCurrRateAmount and RateRate resolve to Rate (20).
        /// </summary>
        buyRate = Rate,
        [TzField("CreationTstamp", TzFieldType.DateTime)]
        CreationTstamp = 3,
        [TzField("CreationUserFID", TzFieldType.Integer1m)]
        CreationUserFID = 4,
        [TzField("CurrencyFID", TzFieldType.Integer1m)]
        CurrencyFID = 5,
        CurrencyID = CurrencyFID,
        CurrencyRate = Rate,
        CurrencyRateID = currencyRateID,
        /// <summary>
        /// Date, excr_beginDate, folCurrRateDate, RateDate, TransRateDate, ValidDate, ValidFrom and
        /// validFrom all resolve to DateFrom (9).
        /// </summary>
        Date = DateFrom,
        [TzField("EditorFID", TzFieldType.Integer1m)]
        EditorFID = 10,
        excr_beginDate = DateFrom,
        excr_currencyFID = CurrencyFID,
        excr_rate = Rate,
        folCurrRateAmount = Rate,
        folCurrRateCurrFrnID = CurrencyFID,
        folCurrRateDate = DateFrom,
        ID = currencyRateID,
        [TzField("LastModifiedOn", TzFieldType.DateTime)]
        LastModifiedOn = 19,
        RateDate = DateFrom,
        RateRate = Rate,
        TransRateDate = DateFrom,
        ValidDate = DateFrom,
        ValidFrom = DateFrom,
        validFrom = ValidFrom,
    }

    [TzSetupTable(TzTable.CurrencyRate, true)]
    public enum TzCurrencyRateFrnFilter
    {
        /// <summary>
        /// CurrencyCode resolves to currencyCode (0). ClientFID (1) and ClientID (2) are two fields
        /// here.
        /// </summary>
        currencyCode = 0,
        ClientFID = 1,
        ClientID = 2,
        Currency = 3,
        CurrencyCode = currencyCode,
        CurrencyFID = 4,
        EditorFID = 5,
        folClientID = 6,
        IsoCode = 7,
    }

    [TzSetupTable(TzTable.DBInfo)]
    public enum TzDBInfoFilter
    {
        /// <summary>
        /// Only the key carries a TzField. dbVersion resolves to DBVersion (4).
        /// </summary>
        [TzField("dbInfoID", TzFieldType.Integer1m)]
        dbInfoID = 0,
        db_charset = 1,
        db_charset_desc = 2,
        DBIdentifier = 3,
        DBVersion = 4,
        dbVersion = DBVersion,
        DefCultureID = 5,
        DefLFormat = 6,
        LangRes = 7,
        MasterID = 8,
        minVersion = 9,
        ReportVersion = 10,
    }

    [TzSetupTable(TzTable.DBInfo, true)]
    public enum TzDBInfoFrnFilter
    {
    }

    [TzSetupTable(TzTable.DataView)]
    public enum TzDataViewFilter
    {
        [TzField("dataViewID", TzFieldType.Guid)]
        dataViewID = 0,
        dataViewEnumFID = 1,
        name = 2,
        comment = 3,
        // Sent with the list of a type's views (TzDataView.ViewsTable): the kind of each view
        // (TzDataViewState) and the name it shows.
        TableType = 4,
        ViewName = 5,
    }

    [TzSetupTable(TzTable.DataView, true)]
    public enum TzDataViewFrnFilter
    {
    }

    [TzSetupTable(TzTable.DataViewReport)]
    public enum TzDataViewReportFilter
    {
        [TzField("dataViewReportID", TzFieldType.Guid)]
        dataViewReportID = 0,
    }

    [TzSetupTable(TzTable.DataViewReport, true)]
    public enum TzDataViewReportFrnFilter
    {
    }

    [TzSetupTable(TzTable.Debtor)]
    public enum TzDebtorFilter
    {
        /// <summary>
        /// PayTermFID resolves to payTermFID (11). debID (5) and debAccFID (4) are fields of their
        /// own, apart from the key.
        /// </summary>
        [TzField("debtorID", TzFieldType.Integer1m)]
        debtorID = 0,
        modifyDate = 1,
        userFID = 2,
        All = 3,
        debAccFID = 4,
        debID = 5,
        defAccountFID = 6,
        NRNormalID = 7,
        PartyFID = 8,
        partyNum = 9,
        PayMethodFID = 10,
        payTermFID = 11,
        PayTermFID = payTermFID,
    }

    [TzSetupTable(TzTable.Debtor, true)]
    public enum TzDebtorFrnFilter
    {
        partyNum = 0,
        freePartyNum = 1,
        ClientFID = 2,
        debClientFID = 3,
    }

    /// <summary>
    /// The default texts of a client: per joker type (TzJokerType) the numbered texts (textIndex)
    /// that postings, payments and messages are built from.
    /// </summary>
    [TzSetupTable(TzTable.DefaultText)]
    public enum TzDefaultTextFilter
    {
        [TzField("defaultTextID", TzFieldType.Integer1m)]
        defaultTextID = 0,
        /// <summary>
        /// The join names the TzClientFilter member clientID, which is that enum's key at 0 and
        /// typed Integer1m like this column. Because it names the member and not a number,
        /// renumbering clientID there moves the join target with it.
        /// </summary>
        [TzField("clientFID", TzFieldType.Integer1m), TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
        clientFID = 1,
        /// <summary>
        /// jokerType and textIndex are the only fields in this file marked TzCoincedenceField. Both
        /// are typed Integer1, not the Integer1m of the key and clientFID.
        /// </summary>
        [TzField("jokerType", TzFieldType.Integer1)]
        [TzCoincedenceField]
        jokerType = 2,
        [TzField("textIndex", TzFieldType.Integer1)]
        [TzCoincedenceField]
        textIndex = 3,
        [TzField("text", TzFieldType.String, 0, 512)]
        text = 4,
    }

    [TzSetupTable(TzTable.DefaultText, true)]
    public enum TzDefaultTextFrnFilter
    {
    }

    [TzSetupTable(TzTable.Depreciation)]
    public enum TzDepreciationFilter
    {
        /// <summary>
        /// AutoPartner resolves to ClientFID (4) here, while TzInterestFilter and TzPartnerFilter
        /// give AutoPartner a value of its own. ID goes through iD to the key. Values 2 and 5 are
        /// held by no member.
        /// </summary>
        [TzField("depreciationID", TzFieldType.Integer1m)]
        depreciationID = 0,
        [TzField("name", TzFieldType.String)]
        name = 1,
        [TzField("branchcode", TzFieldType.String)]
        branchcode = 3,
        [TzField("ClientFID", TzFieldType.Integer1m)]
        ClientFID = 4,
        AutoPartner = ClientFID,
        ClientID = ClientFID,
        clientID = ClientID,
        DepreciationID = depreciationID,
        [TzField("Description", TzFieldType.String)]
        Description = 6,
        iD = depreciationID,
        ID = iD,
        Name = name,
    }

    [TzSetupTable(TzTable.Depreciation, true)]
    public enum TzDepreciationFrnFilter
    {
    }

    [TzSetupTable(TzTable.ESRDetail)]
    public enum TzESRDetailFilter
    {
        [TzField("esrDetailID", TzFieldType.Integer1m)]
        esrDetailID = 0,
        invoiceNumIndex = 1,
        invoiceNumLength = 2,
        partyNumIndex = 3,
        partyNumLength = 4,
        useReferenceNumber = 5,
        usePartyFreeNumber = 6,
        useInvoiceFreeNumber = 7,
        discountToleranceAmount = 8,
        writeOffToleranceAmount = 9,
        trimInvoiceFreeNumber = 10,
        trimPartyFreeNumber = 11,
        toleranceDays = 12,
        // The other spellings the server code uses for these members.
        DiscountToleranceAmount = discountToleranceAmount,
        InvoiceNumIndex = invoiceNumIndex,
        InvoiceNumLength = invoiceNumLength,
        PartyNumIndex = partyNumIndex,
        PartyNumLength = partyNumLength,
        ToleranceDays = toleranceDays,
        TrimInvoiceFreeNumber = trimInvoiceFreeNumber,
        TrimPartyFreeNumber = trimPartyFreeNumber,
        UseInvoiceFreeNumber = useInvoiceFreeNumber,
        UsePartyFreeNumber = usePartyFreeNumber,
        UseReferenceNumber = useReferenceNumber,
        WriteOffToleranceAmount = writeOffToleranceAmount,
        /// <summary>
        /// ClientFID takes 13, one past toleranceDays (12). The alias lines above it hold no value.
        /// </summary>
        ClientFID = 13,
        ID = esrDetailID,
    }

    [TzSetupTable(TzTable.ESRDetail, true)]
    public enum TzESRDetailFrnFilter
    {
    }

    [TzSetupTable(TzTable.FRFormulaItem)]
    public enum TzFRFormulaItemFilter
    {
        [TzField("frFormulaItemID", TzFieldType.Integer1m)]
        frFormulaItemID = 0,
        [TzField("formulaString", TzFieldType.String)]
        formulaString = 1,
        [TzField("TreeItemID", TzFieldType.Integer1m)]
        TreeItemID = 2,
        /// <summary>
        /// cID resolves to the key, as it does in TzFRGroupItemFilter, TzFRTreeFilter and
        /// TzFRTreeViewFilter.
        /// </summary>
        cID = frFormulaItemID,
    }

    [TzSetupTable(TzTable.FRFormulaItem, true)]
    public enum TzFRFormulaItemFrnFilter
    {
        IsFormula = 0,
        /// <summary>
        /// TreeItemID is 1 in this foreign enum and 2 in TzFRFormulaItemFilter. The same name holds
        /// a different value in each enum.
        /// </summary>
        TreeItemID = 1,
    }

    [TzSetupTable(TzTable.FRGroupItem)]
    public enum TzFRGroupItemFilter
    {
        [TzField("frGroupItemID", TzFieldType.Integer1m)]
        frGroupItemID = 0,
        [TzField("SubTotal", TzFieldType.False)]
        SubTotal = 1,
        [TzField("TreeItemID", TzFieldType.Integer1m)]
        TreeItemID = 2,
        /// <summary>
        /// SubTotal (1) is typed False, and TreeItemID (2) is typed Integer1m, as in
        /// TzFRFormulaItemFilter.
        /// </summary>
        cID = frGroupItemID,
    }

    [TzSetupTable(TzTable.FRGroupItem, true)]
    public enum TzFRGroupItemFrnFilter
    {
        name = 0,
    }

    [TzSetupTable(TzTable.FRTree)]
    public enum TzFRTreeFilter
    {
        [TzField("frTreeID", TzFieldType.Integer1m)]
        frTreeID = 0,
        [TzField("name", TzFieldType.String)]
        name = 1,
        // The other spellings the server code uses for these members.
        Name = name,
        /// <summary>
        /// ClientID resolves to ClientFID (2), and OrderBy to OrderNumber (3).
        /// </summary>
        [TzField("ClientFID", TzFieldType.Integer1m)]
        ClientFID = 2,
        [TzField("OrderNumber", TzFieldType.Integer0)]
        OrderNumber = 3,
        [TzField("TreeType", TzFieldType.Integer0)]
        TreeType = 4,
        ClientID = ClientFID,
        OrderBy = OrderNumber,
        cID = frTreeID,
    }

    [TzSetupTable(TzTable.FRTree, true)]
    public enum TzFRTreeFrnFilter
    {
    }

    [TzSetupTable(TzTable.FRTreeView)]
    public enum TzFRTreeViewFilter
    {
        [TzField("frTreeViewID", TzFieldType.Integer1m)]
        frTreeViewID = 0,
        [TzField("name", TzFieldType.String)]
        name = 1,
        [TzField("FID", TzFieldType.Integer1m)]
        FID = 2,
        [TzField("IsFormula", TzFieldType.Integer0)]
        IsFormula = 3,
        [TzField("NodeType", TzFieldType.Integer0)]
        NodeType = 4,
        [TzField("ParentItemID", TzFieldType.Integer1m)]
        ParentItemID = 5,
        /// <summary>The place of an item among the items of its parent.</summary>
        [TzField("ItemOrder", TzFieldType.Integer0)]
        ItemOrder = 6,
        /// <summary>
        /// FRTreeFID resolves to FID (2), and Title to name (1).
        /// </summary>
        FRTreeFID = FID,
        Title = name,
        cID = frTreeViewID,
    }

    [TzSetupTable(TzTable.FRTreeView, true)]
    public enum TzFRTreeViewFrnFilter
    {
        Amount = 0,
        CSType = 1,
        ClientFID = 2,
        Direction = 3,
        FRTreeName = 4,
        Formula = 5,
        SubTotal = 6,
        Type = 7,
    }

    [TzSetupTable(TzTable.Files)]
    public enum TzFilesFilter
    {
        /// <summary>
        /// The key is named id in lower case and typed Integer1m.
        /// </summary>
        [TzField("id", TzFieldType.Integer1m)]
        id = 0,
    }

    [TzSetupTable(TzTable.Files, true)]
    public enum TzFilesFrnFilter
    {
    }

    /// <summary>
    /// Only the key carries a TzField. FiscalYearID, Id, ID and tzFiscalYearID resolve to it, while
    /// FiscalYearFID (46) and fyFID (60) are fields of their own. Value 64 is held by no member.
    /// </summary>
    [TzSetupTable(TzTable.FiscalYear)]
    public enum TzFiscalYearFilter
    {
        [TzField("fiscalYearID", TzFieldType.Integer1m)]
        fiscalYearID = 0,
        name = 1,
        clientFID = 2,
        dateFrom = 3,
        dateUntil = 4,
        defDocumentNumberFID = 5,
        modifyDate = 6,
        userFID = 7,
        Base = 8,
        BegDate = 9,
        BeginDate = 10,
        beginDate = BeginDate,
        beginTime = 11,
        BilanzDatumKurse = 12,
        BilanzStichtag = 13,
        CaptionTrim = 14,
        changingDate = 15,
        Client = 16,
        /// <summary>
        /// ClientFID, eClientFID and tzClientFID resolve to clientFID (2). ClientID (18), with
        /// clientID and CLIENTID, is a separate field.
        /// </summary>
        ClientFID = clientFID,
        ClientGuid = 17,
        ClientID = 18,
        clientID = ClientID,
        CLIENTID = ClientID,
        Closed = 19,
        closingDate = 20,
        Code = 21,
        currClientFID = 22,
        Date = 23,
        DateBegin = 24,
        DateEnd = 25,
        DateFrom = dateFrom,
        DATEFROM = dateFrom,
        DatePeriodBis = 26,
        DatePeriodOffen = 27,
        DateStart = 28,
        DateTo = 29,
        DateUntil = dateUntil,
        DATEUNTIL = dateUntil,
        DEFAULTNUMRANGEID = 30,
        DocBegDate = 31,
        DocDateFrom = 32,
        DOCDATEFROM = DocDateFrom,
        DocDateUntil = 33,
        DOCDATEUNTIL = DocDateUntil,
        DocEndDate = 34,
        docTypeFID = 35,
        eClientFID = clientFID,
        eEnd = 36,
        Empty = 37,
        EndDate = 38,
        endDate = EndDate,
        ENDDATE = EndDate,
        eStart = 39,
        eyFrom = 40,
        Finish = 41,
        FiscalYear = 42,
        FiscalYearCode = 43,
        FiscalYearDateFrom = 44,
        FiscalYearDateTo = 45,
        FiscalYearFID = 46,
        FiscalYearFrom = 47,
        FiscalYearID = fiscalYearID,
        FiscalYearName = 48,
        fiscalYearName = FiscalYearName,
        FiscalYearTo = 49,
        FisIndex = 50,
        FKeyCatalog = 51,
        FromDate = 52,
        fromDate = FromDate,
        fsyr_id = 53,
        fsyr_yearName = 54,
        fy_cl_ID = 55,
        fy_dateFrom = 56,
        fy_dateTo = 57,
        fy_number = 58,
        fyclientFID = 59,
        fyFID = 60,
        fyFIDtoDate = 61,
        fyuTntClientFID = 62,
        GUID = 63,
        Guid = GUID,
        Id = fiscalYearID,
        ID = fiscalYearID,
        IS_CLOSED = 65,
        IsClosed = IS_CLOSED,
        isCurrent = 66,
        IsDefault = 67,
        IsDefCertainAccount = 68,
        monthInt = 69,
        Name = name,
        NextNumRangeFID = 70,
        NumberRanges = 71,
        PARTYRELID = 72,
        pctOwnership = 73,
        PeriodStart = 74,
        PeriodUntil = 75,
        RESULTACCOUNTFID = 76,
        RetainEarningAccountFID = 77,
        /// <summary>
        /// Start resolves to eStart (39), not to StartDate (78). BegDate (9) and BeginDate (10) are
        /// also two fields.
        /// </summary>
        Start = eStart,
        StartDate = 78,
        STARTDATE = StartDate,
        startDate = StartDate,
        ToDate = 79,
        toDate = ToDate,
        tzBudgetPeriodFID = 80,
        tzClient = Client,
        tzClientFID = clientFID,
        tzFiscalYearID = fiscalYearID,
        tzFromYear = 81,
        UntilDate = 82,
        USERID = 83,
        UTCINSERT = 84,
        valuationDate = 85,
        ValueDate = 86,
        year = 87,
        YearReserves = 88,
    }

    [TzSetupTable(TzTable.FiscalYear, true)]
    public enum TzFiscalYearFrnFilter
    {
        /// <summary>
        /// ClientGUID, ClientGuid and currClientGUID resolve to clientGUID (0). Value 5 is held by
        /// no member.
        /// </summary>
        clientGUID = 0,
        clientName = 1,
        Client = 2,
        ClientFID = 3,
        ClientGUID = clientGUID,
        ClientGuid = clientGUID,
        clientID = 4,
        currClientGUID = clientGUID,
        DEFAULTNUMRANGE = 6,
        fy_cl_ID = 7,
        RefClientGUID = 8,
        RESULTACCOUNT = 9,
    }

    [TzSetupTable(TzTable.GenericError)]
    public enum TzGenericErrorFilter
    {
        /// <summary>
        /// errorMessage holds 0, the value the other enums give their key, and it carries no
        /// TzField.
        /// </summary>
        errorMessage = 0,
    }

    [TzSetupTable(TzTable.GlobalLogin)]
    public enum TzGlobalLoginFilter
    {
        /// <summary>
        /// login holds 0 and carries no TzField. Login holds 1 and carries the "Login" String
        /// column, and LOGIN and LoginName resolve to it. login and Login differ only in case, so a
        /// case-insensitive parse cannot tell 0 from 1.
        /// </summary>
        login = 0,
        // The login data a client sends (each a column of its own name).
        [TzField("Login", TzFieldType.String)]
        Login = 1,
        [TzField("Password", TzFieldType.String)]
        Password = 2,
        PassKey = 3,
        IsSysLogin = 4,
        IsSSO = 5,
        UseDefaults = 6,
        DropUser = 7,
        AutoSetContraAccount = 8,
        IsAPILogin = 9,
        LanguageName = 10,
        LanguageVersion = 11,
        InstallationCode = 12,
        LoginVersion = 13,
        ClientVersion = 14,
        AppID = 15,
        ExeName = 16,
        TypesVersion = 17,
        ID = 18,
        PID = 19,
        Instance = 20,
        DebugMode = 21,
        IsDebugMode = 22,
        // The other spellings the server code uses for these members.
        APPID = AppID,
        AUTOSETCONTRAACCOUNT = AutoSetContraAccount,
        CLIENTVERSION = ClientVersion,
        ISAPILOGIN = IsAPILogin,
        ISSSO = IsSSO,
        ISSYSLOGIN = IsSysLogin,
        PASSKEY = PassKey,
        PASSWORD = Password,
        BLLAPPLICATION = 23,
        BLLAPPLICATIONVERSION = 24,
        BLLVERSION = 25,
        [TzField("BaseName", TzFieldType.String)]
        BaseName = 26,
        COMPUTERNAME = 27,
        /// <summary>
        /// INSTALLCODE and NativeInstallCode resolve to InstallationCode (12). Values 28, 30, 31
        /// and 33 are held by no member.
        /// </summary>
        INSTALLCODE = InstallationCode,
        ISAUTOCLIENT = 29,
        /// <summary>
        /// ISDEBUG resolves to IsDebugMode (22), while SQLLOGGING resolves to DebugMode (21): two
        /// fields.
        /// </summary>
        ISDEBUG = IsDebugMode,
        ISDROPUSER = DropUser,
        [TzField("IsPasswordMD5", TzFieldType.False)]
        IsPasswordMD5 = 32,
        LOGIN_VERSION = LoginVersion,
        REDIRECT = 34,
        SQLLOGGING = DebugMode,
        LOGIN = Login,
        // The names the XML wizard's pass key request uses.
        LoginName = Login,
        NativeInstallCode = InstallationCode,
    }

    [TzSetupTable(TzTable.Interest)]
    public enum TzInterestFilter
    {
        /// <summary>
        /// ID (5) is a field of its own, not the key interestID (0). clientID (3), reached by
        /// ClientID, is separate from ClientFID (2).
        /// </summary>
        [TzField("interestID", TzFieldType.Integer1m)]
        interestID = 0,
        AutoPartner = 1,
        ClientFID = 2,
        clientID = 3,
        ClientID = clientID,
        Description = 4,
        ID = 5,
        Name = 6,
        P_ID = 7,
    }

    [TzSetupTable(TzTable.Interest, true)]
    public enum TzInterestFrnFilter
    {
    }

    [TzSetupTable(TzTable.InterestRate)]
    public enum TzInterestRateFilter
    {
        [TzField("interestRateID", TzFieldType.Integer1m)]
        interestRateID = 0,
        Empty = 1,
        InterestRateType = 2,
        InterestValue = 3,
        ValidFrom = 4,
    }

    [TzSetupTable(TzTable.InterestRate, true)]
    public enum TzInterestRateFrnFilter
    {
        /// <summary>
        /// ClientID resolves to ClientFID (0).
        /// </summary>
        ClientFID = 0,
        Empty = 1,
        ModifyUserID = 2,
        ClientID = ClientFID,
    }

    [TzSetupTable(TzTable.InvoiceBalance)]
    public enum TzInvoiceBalanceFilter
    {
        /// <summary>
        /// ID and InvoiceBalanceFID resolve to the Guid key. InvoiceBalance (15) is an ordinary
        /// member. Values 14 and 17 are held by no member.
        /// </summary>
        [TzField("invoiceBalanceID", TzFieldType.Guid)]
        invoiceBalanceID = 0,
        BalanceCredit = 1,
        BalanceCreditBase = 2,
        BalanceCreditBaseFC = 3,
        BalanceCreditFC = 4,
        BalanceDebitBaseFC = 5,
        BalanceDebitFC = 6,
        BalanceDedit = 7,
        BalanceDeditBase = 8,
        DocumentFID = 9,
        Fid_Currency = 10,
        Fid_Posting = 11,
        Fid_Posting_Deleted = 12,
        FiscalYearFID = 13,
        ID = invoiceBalanceID,
        InvoiceBalance = 15,
        InvoiceBalanceFIB = 16,
        InvoiceBalanceFID = invoiceBalanceID,
        InvoiceBalanceFRP = 18,
        InvoiceBalanceFUBC = 19,
        InvoiceBalanceFURP = 20,
        InvoiceBalanceRP = 21,
        InvoiceBalanceUBC = 22,
        InvoiceBalanceURP = 23,
        InvoiceGuid = 24,
        ivbl_fy_numberAccounting = 25,
        LastPaymentFID = 26,
        TransactionFID = 27,
    }

    [TzSetupTable(TzTable.InvoiceBalance, true)]
    public enum TzInvoiceBalanceFrnFilter
    {
        All = 0,
        ClientFID = 1,
        ivbl_fy_number = 2,
        ClientID = ClientFID,
    }

    [TzSetupTable(TzTable.Invoice)]
    public enum TzInvoiceFilter
    {
        /// <summary>
        /// FID, fid, fidInvoiceID, ID, Invoice_ID, InvoiceID and InvoiceId resolve to the Guid key.
        /// InvoiceFID (123), InvoiceGuid (124) and Guid (114) are fields of their own.
        /// </summary>
        [TzField("invoiceID", TzFieldType.Guid)]
        invoiceID = 0,
        [TzField("invoiceNum", TzFieldType.Integer0)]
        invoiceNum = 1,
        [TzField("freeInvoiceNum", TzFieldType.String)]
        freeInvoiceNum = 2,
        [TzField("invoiceDate", TzFieldType.Date)]
        invoiceDate = 3,
        text = 4,
        totalAmount = 5,
        totalAmountFC = 6,
        dueDate = 7,
        exchangeRate = 8,
        vatFID = 9,
        [TzField("partyFID", TzFieldType.Integer1m)]
        partyFID = 10,
        [TzField("personRoleFID", TzFieldType.Integer1m)]
        personRoleFID = 11,
        barCode = 12,
        remarks = 13,
        payslipCode = 14,
        [TzField("payMethodFID", TzFieldType.Integer1m)]
        payMethodFID = 15,
        isAuthorized = 16,
        paymentAccountFID = 17,
        [TzField("clientFID", TzFieldType.Integer1m)]
        clientFID = 18,
        payTermFID = 19,
        userFID = 20,
        authorizerFID = 21,
        modifyDate = 22,
        isDeleted = 23,
        ACCOUNTING_DATE = 24,
        AddressID = 25,
        All = 26,
        AMOUNT = 27,
        Amount = AMOUNT,
        AmountForeign = 28,
        AmountLocal = 29,
        ATFID = 30,
        authorizerProfileFID = 31,
        Balance = 32,
        balance = Balance,
        balanceFC = 33,
        BaseAmount = 34,
        BookingDate = 35,
        Bruto_Valuta = 36,
        BusinessPartnerFID = 37,
        CANCELED = 38,
        CancelledInvoice = 39,
        CashMovementFID = 40,
        CLIENT = 41,
        ClientFID = clientFID,
        ClientID = 42,
        CompareCurr = 43,
        COMPLETE = 44,
        CorC = 45,
        CreateDate = 46,
        CreatedDate = 47,
        CreateUserFID = 48,
        CreatorUser = 49,
        CreditorFID = 50,
        CurrencyFID = 51,
        currencyFID = CurrencyFID,
        CurrExchDate = 52,
        customerFID = 53,
        Date = 54,
        DebtorFID = 55,
        Deleted = 56,
        Description = 57,
        DIDRAFT = 58,
        DocDate = 59,
        DOCDATE = DocDate,
        DocumentDate = 60,
        DocumentNo = 61,
        DocumentNum = 62,
        DocumentNumber = 63,
        DocumentType = 64,
        DueDate = dueDate,
        Empty = 65,
        EndMonth = 66,
        EntryDate = 67,
        ExchangeRate = exchangeRate,
        ExchRate = 68,
        ExpiryDate = 69,
        ExtDate = 70,
        ExternalNumber = 71,
        ExternCreditor = 72,
        ExtReference = 73,
        FID = invoiceID,
        fid = FID,
        /// <summary>
        /// Fid_PersonRole, fidPersonRoleFID, PersonRole and PersonRoleFID resolve to personRoleFID
        /// (11). PERSON_ROLE (165), PERSON_ROLE_ID (166) and TFI_PERSONROLE (198) are columns of
        /// their own.
        /// </summary>
        Fid_PersonRole = personRoleFID,
        FiDeleteDate = 76,
        FiDeleteUsrFID = 77,
        /// <summary>
        /// fidFiscalYearID resolves to clientFID (18), as ClientFID does. ClientID (42) and CLIENT
        /// (41, reached by tzClient) are separate fields.
        /// </summary>
        fidFiscalYearID = clientFID,
        fidFreeInvoiceNum = freeInvoiceNum,
        fidInsertLock = 80,
        fidInvoiceDate = invoiceDate,
        fidInvoiceID = invoiceID,
        /// <summary>
        /// Values 74, 75, 78, 79, 81 to 83, 85 to 87 and 116 are held by no member.
        /// </summary>
        fidInvoiceNum = invoiceNum,
        [TzField("fidPartyDetailNum", TzFieldType.String)]
        fidPartyDetailNum = 84,
        fidPartyFID = partyFID,
        fidPayMethodFID = payMethodFID,
        fidPersonRoleFID = personRoleFID,
        fidRelease = 88,
        fidReleasedBy = 89,
        fidReleasedDate = 90,
        fidSendPostbox = 91,
        FiscalMachineID = 92,
        FK_Company = 93,
        FK_MediumLink = 94,
        FK_Payterm = 95,
        FK_PersonDate = 96,
        FlowID = 97,
        flt_CurrencyCode = 98,
        flt_Empty = 99,
        flt_fcAmount = 100,
        flt_fcVAT = 101,
        flt_InvoiceDate = 102,
        flt_InvoiceFID = 103,
        flt_InvoiceNote = 104,
        flt_InvoiceReference = 105,
        flt_InvoiceReferenz = 106,
        flt_PaymentParameter = 107,
        flt_PersonFID = 108,
        flt_Reference = 109,
        flt_VATCode = 110,
        FreeInvoiceNum = freeInvoiceNum,
        FreeNumber = 111,
        FromDate = 112,
        GrossAmount = 113,
        Guid = 114,
        HasReminder = 115,
        ID = invoiceID,
        IDBroj = 117,
        ImportFlag = 118,
        InvAmountLc = 119,
        Invoice_ID = invoiceID,
        INVOICE_NUM = invoiceNum,
        InvoiceAmount = 120,
        InvoiceAmountFC = 121,
        invoiceClientRef = 122,
        InvoiceDate = invoiceDate,
        InvoiceFID = 123,
        InvoiceGuid = 124,
        InvoiceID = invoiceID,
        InvoiceId = invoiceID,
        invoiceIsPRO = 125,
        InvoiceNum = invoiceNum,
        InvoiceNumber = 126,
        InvoiceNumPreview = 127,
        InvoiceText = 128,
        invoiceTransactionID = 129,
        InvoiceType = 130,
        IS_DELETED = isDeleted,
        IsActive = 131,
        IsBooked = 132,
        IsClosed = 133,
        IsConfidential = 134,
        ISCREDIT = 135,
        IsDeleted = isDeleted,
        IsInProcess = 136,
        IsOutOfBalance = 137,
        IsSalary = 138,
        JUSTIFICATIONNUM = 139,
        LegalEntityFID = 140,
        LocalTotal = 141,
        LogEntry = 142,
        ModDate = 143,
        ModifyDate = modifyDate,
        ModUserFID = 144,
        NetDays = 145,
        NetTotal = 146,
        NUM = 147,
        Number = 148,
        OfferFlag = 149,
        openAmount = 150,
        OPENAMOUNTCUR = 151,
        OpenItem = 152,
        OutstandingAmount = 153,
        OwnerUser = 154,
        Paid = 155,
        PartyFID = partyFID,
        PartyID = 156,
        PARTYRELID = 157,
        PartyRole = 158,
        PARTYROLE = PartyRole,
        PartyRoleSL = 159,
        PAY_METHOD_FID = payMethodFID,
        PAY_METHOD_ID = 160,
        PaymentExists = 161,
        PaymentType = 162,
        PayMethodFID = payMethodFID,
        PAYMETHODFID = payMethodFID,
        PayslipCode = payslipCode,
        PayTermFID = payTermFID,
        PayThresholdFID = 163,
        PERSON = 164,
        [TzField("PERSON_ROLE", TzFieldType.Integer1m)]
        PERSON_ROLE = 165,
        PERSON_ROLE_ID = 166,
        PersondomainFID = 167,
        PersonRole = personRoleFID,
        PersonRoleFID = personRoleFID,
        PKey = 168,
        PKeyAS = 169,
        POSTINGDATE = 170,
        PrepayAccountFID = 171,
        Publish = 172,
        Rate = 173,
        Reference = 174,
        ReferenceNum = 175,
        ReferenceNumber = 176,
        ReminderStatus = 177,
        ResponsibleFID = 178,
        RevTransac = 179,
        RODatum = 180,
        Role = 181,
        SecFID = 182,
        SeqNo = 183,
        Serial_Date = 184,
        SessionFID = 185,
        SoapID_String = 186,
        SubAccount = 187,
        TaxAmount = 188,
        TaxPosition = 189,
        TaxRate = 190,
        TaxTotal = 191,
        TERMS_OF_PAY_ID = 192,
        Text = text,
        TEXT = text,
        TFI_DATE = 193,
        TFI_DELETED = 194,
        TFI_INVOICEFID = 195,
        [TzField("TFI_NUMBER", TzFieldType.Integer0)]
        TFI_NUMBER = 196,
        TFI_PARTYFID = 197,
        [TzField("TFI_PERSONROLE", TzFieldType.Integer1m)]
        TFI_PERSONROLE = 198,
        TFI_RAFID = 199,
        TotalAmnt = 200,
        TotalAmntBase = 201,
        TotalAmount = totalAmount,
        TotalsAmount = 202,
        transactionFID = 203,
        TransactionFID = transactionFID,
        TransactionID = 204,
        TransactionLineCount = 205,
        TransactionType = 206,
        TYPE = 207,
        TypeFlag = 208,
        tzClient = CLIENT,
        tzTransactionFID = transactionFID,
        UntilDate = 209,
        UserFID = userFID,
        ValueDate = 210,
    }

    [TzSetupTable(TzTable.IsDefault)]
    public enum TzIsDefaultFilter
    {
        /// <summary>
        /// Besides the key, only ReportName1 to ReportName5 carry a TzField. ClientFID, clientFID
        /// and CLIENTFID hold 11, while ClientID and clientID hold 12.
        /// </summary>
        [TzField("defaultID", TzFieldType.Integer1m)]
        defaultID = 0,
        Art1UPRepLanguageID = 1,
        attCode = 2,
        AutomaticCreditNoteDiscount = 3,
        CIPayIn1 = 4,
        CIPayIn2 = 5,
        CIPayIn3 = 6,
        CIPayIn4 = 7,
        CIPayIn5 = 8,
        CIPayIn6 = 9,
        Client = 10,
        ClientFID = 11,
        clientFID = ClientFID,
        CLIENTFID = ClientFID,
        ClientID = 12,
        clientID = ClientID,
        CompanyClientFID = 13,
        ControlMandaISOData = 14,
        CountryFID = 15,
        CreditNoteOptionIsDefault = 16,
        creditPaymentMethod = 17,
        creID = 18,
        CurrencyFID = 19,
        CurrencyID = 20,
        CurrentRepLanguageFID = 21,
        CUSTOMCURRENCYID = 22,
        debID = 23,
        debitPaymentMethod = 24,
        DefAppID = 25,
        DefaultCurrencyFID = 26,
        DefaultDebitPayTermFID = 27,
        DefaultHolding = 28,
        DefCreditAccountFID = 29,
        DEFCREDITOR_PAYTERMFID = 30,
        DefCreditorDiscountAccountFID = 31,
        DefCreditorWriteOffAccountFID = 32,
        /// <summary>
        /// defCurrencyFID (33), reached by DefCurrencyFID, is separate from DefaultCurrencyFID
        /// (26). IsDefault (58), IsDefaultFID (60) and IsDefaultID (61) are three fields.
        /// </summary>
        defCurrencyFID = 33,
        DefCurrencyFID = defCurrencyFID,
        DefDebitAccountFID = 34,
        DEFDEBTOR_PAYTERMFID = 35,
        DefDebtorDiscountAccountFID = 36,
        DefDebtorWriteOffAccountFID = 37,
        DefFeeAccountFID = 38,
        DeliveryNoteIsDefault = 39,
        DoUpdateRates = 40,
        FID = 41,
        FIDBaseCurrency = 42,
        FiscalYearFID = 43,
        FlowID = 44,
        flt_BankAccountFID = 45,
        flt_BankFID = 46,
        flt_ClientFID = 47,
        flt_DefaultTableIndex = 48,
        flt_Empty = 49,
        freeInvoiceNum = 50,
        HidePostingsFromCFStatement = 51,
        HidePostingsFromDKStatement = 52,
        HitListEntries = 53,
        ID = 54,
        InclSenderAddressIR = 55,
        invoiceCounter = 56,
        InvoiceOptionIsDefault = 57,
        IsDefault = 58,
        isDefault = IsDefault,
        ISDEFAULT = IsDefault,
        IsDefaultCurrency = 59,
        IsDefaultFID = 60,
        IsDefaultID = 61,
        IsDefaultSEpaDcurrFid = 62,
        IsDefaultSEpaRcurrFid = 63,
        IsDefaultSet = 64,
        IsLeftPositionIR = 65,
        IsVATIncludedIR = 66,
        LanguageFID = 67,
        lastChange = 68,
        NextCurrentDate = 69,
        NextCurrentIPDate = 70,
        NextCurrentIPTDate = 71,
        NextIsDefaultDate = 72,
        NextTransRowNumber = 73,
        NextWarnRowNumber = 74,
        objID = 75,
        objTABLE = 76,
        OfferOptionIsDefault = 77,
        partyMethodAssignmentFID = 78,
        PersondomainFID = 79,
        PurchaseInvoiceFreeNum = 80,
        purchaseInvoiceInfo = 81,
        PurchaseInvoiceNum = 82,
        purchInvData = 83,
        [TzField("ReportName1", TzFieldType.String)]
        ReportName1 = 84,
        [TzField("ReportName2", TzFieldType.String)]
        ReportName2 = 85,
        [TzField("ReportName3", TzFieldType.String)]
        ReportName3 = 86,
        [TzField("ReportName4", TzFieldType.String)]
        ReportName4 = 87,
        [TzField("ReportName5", TzFieldType.String)]
        ReportName5 = 88,
        salesInvData = 89,
        SalesInvoiceFreeNum = 90,
        SalesInvoiceNum = 91,
        SCur = 92,
        StornoTemplateTitleFrn = 93,
        strhashcd = 94,
        TextNum = 95,
        TZ_IN_BALANCE_ACCOUNT = 96,
        TZ_IN_FID_CLIENT = 97,
        UseCreditorFreeInvoiceNumber = 98,
        UseCreditorFreePartyNumber = 99,
        UseDebtorFreeInvoiceNumber = 100,
        UseDebtorFreePartyNumber = 101,
        UseInvoiceStorno = 102,
        UseLocalProformaFound = 103,
        UserFID = 104,
        userGroupFID = 105,
        UseTotalRow1IR = 106,
        UseVATIR = 107,
        ValueClob = 108,
        ValueText = 109,
        VendorOrder = 110,
        VendorTextNum = 111,
    }

    [TzSetupTable(TzTable.IsDefault, true)]
    public enum TzIsDefaultFrnFilter
    {
        Code = 0,
        creditorInvoiceInfo = 1,
        CurrencyCode = 2,
        debtorInvoiceInfo = 3,
        frn_DefaultFID = 4,
        frn_Empty = 5,
        purchaseInvoiceInfo = 6,
        salesInvoiceInfo = 7,
    }

    [TzSetupTable(TzTable.LocLanguage, true)]
    public enum TzLocLanguageFrnFilter
    {
    }

    [TzSetupTable(TzTable.Localization, true)]
    public enum TzLocalizationFrnFilter
    {
    }

    [TzSetupTable(TzTable.MandaLink, true)]
    public enum TzMandaLinkFrnFilter
    {
    }

    [TzSetupTable(TzTable.OrderField, true)]
    public enum TzOrderFieldFrnFilter
    {
    }

    [TzSetupTable(TzTable.Partner)]
    public enum TzPartnerFilter
    {
        [TzField("partnerID", TzFieldType.Integer1m)]
        partnerID = 0,
        accountCode = 1,
        Amount = 2,
        AutoPartner = 3,
        branchcode = 4,
        ClientFID = 5,
        ClientID = 6,
        clientID = ClientID,
        Descr = 7,
        Description = 8,
        /// <summary>
        /// iD (9) is a field of its own here, whereas in TzDepreciationFilter iD resolves to the
        /// key. PartnerID resolves to the key partnerID (0).
        /// </summary>
        iD = 9,
        IsCustomer = 10,
        IsVendor = 11,
        name = 12,
        Name = name,
        Nr = 13,
        ParticipationPercentage = 14,
        PartnerID = partnerID,
    }

    [TzSetupTable(TzTable.Partner, true)]
    public enum TzPartnerFrnFilter
    {
    }

    [TzSetupTable(TzTable.Party)]
    public enum TzPartyFilter
    {
        /// <summary>
        /// PartyID resolves to the key. ID (40) and FID (29) are fields of their own. ClientFID
        /// resolves to clientFID (7), while ClientID (18), ClientFK (17) and CLIENTXFID (19) are
        /// separate.
        /// </summary>
        [TzField("partyID", TzFieldType.Integer1m)]
        partyID = 0,
        partyNum = 1,
        freePartyNum = 2,
        name = 3,
        normalName = 4,
        shortName = 5,
        city = 6,
        clientFID = 7,
        isPrivate = 8,
        remarks = 9,
        modifyDate = 10,
        userFID = 11,
        Address = 12,
        AddressFID = 13,
        All = 14,
        BILLPARTYFID = 15,
        Client = 16,
        ClientFID = clientFID,
        ClientFK = 17,
        ClientID = 18,
        CLIENTXFID = 19,
        Code = 20,
        CompanyFID = 21,
        CompanyName = 22,
        CompanyNo = 23,
        ContactName = 24,
        defCurrencyFID = 25,
        Dispostatus = 26,
        EMailAddress = 27,
        Fax = 28,
        FID = 29,
        FirstName = 30,
        Flt_party_Address1 = 31,
        Flt_party_Address2 = 32,
        Flt_party_Address3 = 33,
        Flt_party_City = 34,
        Flt_party_CountryFIDKey = 35,
        Flt_party_Email = 36,
        Flt_party_PKeyInt = 37,
        Flt_party_Zip = 38,
        FreePartyNum = freePartyNum,
        HitListPositionText = 39,
        ID = 40,
        IDNum = 41,
        Info = 42,
        IsActive = 43,
        IsInactivDK = 44,
        IsInactive = 45,
        IsVATRegistered = 46,
        MAILPARTYFID = 47,
        MainPersonFID = 48,
        ManagerFID = 49,
        Matchcode = 50,
        MatchCode = Matchcode,
        Name = name,
        NAME = name,
        Name1 = 51,
        Name2 = 52,
        No = 53,
        NormalizedName = 54,
        Number = 55,
        PartyID = partyID,
        PartyName = 56,
        PartyNum = partyNum,
        PARTYRELID = 57,
        PartyType = 58,
        PAYPARTYFID = 59,
        PersondomainFID = 60,
        PhoneNumber = 61,
        PrintAccount = 62,
        REF = 63,
        REF_PAYMENDTERMFID = 64,
        REF_PAYMETHODFID = 65,
        REF_REMINDTERMFID = 66,
        Shortname = shortName,
        ShortName = shortName,
        TaxRegistration = 67,
        Telephone = 68,
        TemporarilyMember = 69,
        TextLabel = 70,
        tzClient = Client,
        UserSortOrder = 71,
        ZipCodeId = 72,
    }

    [TzSetupTable(TzTable.Party, true)]
    public enum TzPartyFrnFilter
    {
        /// <summary>
        /// partyNum (0) and freePartyNum (1) lead TzCreditorFrnFilter, TzDebtorFrnFilter and
        /// TzReminderFrnFilter, but this enum is numbered differently.
        /// </summary>
        creditorBillerID = 0,
        personTitle = 1,
        personFirstName = 2,
        personMiddleName = 3,
        personLastName = 4,
        personTitleSuffix = 5,
        personJobTitle = 6,
        personTelephone = 7,
        personMobile = 8,
        personEmail = 9,
        ourCustomerNum = 10,
        debtorCreditLine = 11,
        creditorCreditLine = 12,
        debtorFreeCode = 13,
        creditorFreeCode = 14,
        debtorNoReminders = 15,
        creditorNoPaymentRun = 16,
        AccountFID = 17,
        City = 18,
        CreditorAccountFID = 19,
        CreditorAccrualGroupEx = 20,
        CreditorPayMethodFID = 21,
        Customer = 22,
        DebtorAccountFID = 23,
        DebtorAccrualGroupEx = 24,
        DebtorPayMethodFID = 25,
        DeliveryCustomer = 26,
        Empty = 27,
        Flt_party_MPassword = 28,
        Flt_party_MUserName = 29,
        FromClientId = 30,
        InactivDebtorCreditor = 31,
        InactiveAfterDate = 32,
        IsDebitor = 33,
        IsEInvoice = 34,
        IsHaveCreditor = 35,
        IsHaveDebtor = 36,
        IsInactivCreditor = 37,
        IsInactivDebtor = 38,
        IsKreditor = 39,
        IsOriginDB = 40,
        IsVendor = 41,
        LagesradiantenFID = 42,
        PartyBankFID = 43,
        PartyName1 = 44,
        PartyName2 = 45,
        PartyNum = 46,
        PartyTerms = 47,
        PartyTyp = 48,
        PayTermFID = 49,
        ResponsiblePerson = 50,
        RiskCountryID = 51,
        Street = 52,
        Supplier = 53,
        TitleFID = 54,
        Vendor = 55,
        Zip = 56,
    }

    [TzSetupTable(TzTable.PartyProduct)]
    public enum TzPartyProductFilter
    {
        [TzField("partyProductID", TzFieldType.Integer1m)]
        partyProductID = 0,
        accountFID = 1,
        partyFID = 2,
        productFID = 3,
    }

    [TzSetupTable(TzTable.PartyProduct, true)]
    public enum TzPartyProductFrnFilter
    {
        accountCode = 0,
    }

    [TzSetupTable(TzTable.PartyTurnover)]
    public enum TzPartyTurnoverFilter
    {
    }

    [TzSetupTable(TzTable.PayMethod)]
    public enum TzPayMethodFilter
    {
        /// <summary>
        /// PayMethodID and PAYMETHOD_ID resolve to the key. PayMethodFID (28), fidPayMethodID (15)
        /// and ID (19) are fields of their own.
        /// </summary>
        [TzField("payMethodID", TzFieldType.Integer1m)]
        payMethodID = 0,
        name = 1,
        accountNum = 2,
        payslipCode = 3,
        dateOfSigning = 4,
        mandanteID = 5,
        accountFID = 6,
        payTypeFID = 7,
        bankAccountFID = 8,
        bankFID = 9,
        AccntBankFID = 10,
        AccountFID = accountFID,
        ACCOUNTFID = accountFID,
        AccountID = 11,
        AccountNumber = 12,
        BANKACCOUNTFID = bankAccountFID,
        BANKFID = bankFID,
        DETAIL = 13,
        DETAILTYPEMERGE = 14,
        fidPayMethodID = 15,
        fidPayMethodName = 16,
        Flt_paymeth_PKeyInt = 17,
        ibanNo = 18,
        ID = 19,
        isDefault = 20,
        isrPartyNum = 21,
        Name = name,
        PARTYFID = 22,
        partyFID = PARTYFID,
        partyProductFID = 23,
        partyType = 24,
        PAY_ID = 25,
        paymentDirection = 26,
        PAYMENTTYPEFID = 27,
        PaymentTypeFID = PAYMENTTYPEFID,
        PAYMETHOD_ID = payMethodID,
        PayMethodFID = 28,
        PayMethodID = payMethodID,
        PayMethodNum = 29,
        PERSON_ROLE_ID = 30,
        PersonRoleFID = 31,
        ROLEID = 32,
        SecFID = 33,
        SendLatestAt = 34,
        SepaCode = 35,
    }

    [TzSetupTable(TzTable.PayMethod, true)]
    public enum TzPayMethodFrnFilter
    {
        partyName = 0,
        partyShortName = 1,
        partyNum = 2,
        freePartyNum = 3,
        accountCode = 4,
        isDefault = 5,
        bankCode = 6,
        bankSwift = 7,
        currencyUnit = 8,
        isKCAccount = 9,
        currencyFID = 10,
        currencyCode = 11,
        bankName = 12,
        bankAccountName = 13,
        accountName = 14,
        accountFID = 15,
        AccountHolder = 16,
        ACCOUNTNAME = accountName,
        AccountNum = 17,
        BankCity = 18,
        BankClearing = 19,
        bankGenericGroupInfo = 20,
        BankName = bankName,
        BankSwift = bankSwift,
        ClientFID = 21,
        clientFID = ClientFID,
        ClientID = 22,
        CPARTYREFPAYTERM = 23,
        CPARTYREFREMINDER = 24,
        CurrencyID = 25,
        currencyID = CurrencyID,
        Description = 26,
        fidFiscalYearFrnID = 27,
        fidPartyNum = 28,
        ibanNo = 29,
        isCreditPartyFID = 30,
        IsDefault = isDefault,
        isIso20022 = 31,
        PartyFID = 32,
        partyGenericGroupInfo = 33,
        PartyName1 = 34,
        PartyNum = partyNum,
        postalBankNr = 35,
        RemittanceRow1 = 36,
        RemittanceRow2 = 37,
        RemittanceRow3 = 38,
        RemittanceRow4 = 39,
        RemittanceRow5 = 40,
        RemittanceRow6 = 41,
        Uid = 42,
        USER_ID = 43,
    }

    [TzSetupTable(TzTable.PayTermDetail)]
    public enum TzPayTermDetailFilter
    {
        /// <summary>
        /// dayOrder, DueOnTime, NORM, PayPeriod and PaytermDays resolve to withinDays (1).
        /// Discount, DueRate and PayPeriodRate resolve to discount (2). Values 3 to 11 are held by
        /// no member.
        /// </summary>
        [TzField("payTermDetailID", TzFieldType.Integer1m)]
        payTermDetailID = 0,
        [TzField("withinDays", TzFieldType.Integer0)]
        withinDays = 1,
        [TzField("discount", TzFieldType.Decimal0)]
        discount = 2,
        dayOrder = withinDays,
        Discount = discount,
        DueOnTime = withinDays,
        DueRate = discount,
        ID = payTermDetailID,
        NORM = withinDays,
        PayPeriod = withinDays,
        PayPeriodRate = discount,
        PaytermDays = withinDays,
        PayTermDetailID = payTermDetailID,
        [TzField("payTermFID", TzFieldType.Integer1m)]
        payTermFID = 12,
        PayTermFID = payTermFID,
        PaytermFID = payTermFID,
        PAYTERMFID = payTermFID,
    }

    [TzSetupTable(TzTable.PayTermDetail, true)]
    public enum TzPayTermDetailFrnFilter
    {
        code = 0,
        ClientFID = 1,
        ClientID = 2,
        clientID = ClientID,
        DueDateFID = 3,
        dueDateTypeFext = 4,
        Empty = 5,
        EntryDate = 6,
        payTermFext = 7,
    }

    [TzSetupTable(TzTable.PayTerm)]
    public enum TzPayTermFilter
    {
        [TzField("payTermID", TzFieldType.Integer1m)]
        payTermID = 0,
        [TzField("code", TzFieldType.String)]
        code = 1,
        [TzField("description", TzFieldType.String)]
        description = 2,
        [TzField("dueDays", TzFieldType.Integer0)]
        dueDays = 3,
        /// <summary>
        /// Value 4 is held by no member. ClientFID, clientFID and clientID resolve to ClientID (5),
        /// the column carrying the TzField.
        /// </summary>
        [TzField("ClientID", TzFieldType.Integer1m)]
        ClientID = 5,
        ClientFID = ClientID,
        clientFID = ClientFID,
        clientID = ClientID,
        CODE = code,
        Days = dueDays,
        ID = payTermID,
        LongText = description,
        MaxTime = dueDays,
        /// <summary>
        /// name resolves to description (2), and NAME goes through it, so any name lookup lands on
        /// the description column. LongText resolves to description and ShortText to code. Days,
        /// MaxTime, payDays, PayPeriod and PERIOD resolve to dueDays (3).
        /// </summary>
        name = description,
        NAME = name,
        payDays = dueDays,
        PayPeriod = dueDays,
        PERIOD = dueDays,
        ShortText = code,
    }

    [TzSetupTable(TzTable.PayTerm, true)]
    public enum TzPayTermFrnFilter
    {
        absolute = 0,
        payDayType = 1,
    }

    [TzSetupTable(TzTable.PayType)]
    public enum TzPayTypeFilter
    {
        [TzField("payTypeID", TzFieldType.Integer1m)]
        payTypeID = 0,
        NAME = 1,
        ID = payTypeID,
    }

    [TzSetupTable(TzTable.PayType, true)]
    public enum TzPayTypeFrnFilter
    {
        foreignPayType = 0,
    }

    [TzSetupTable(TzTable.PaymentDetail)]
    public enum TzPaymentDetailFilter
    {
        /// <summary>
        /// No member of this enum carries a TzField. paymentDetilID holds 0 as it stands.
        /// </summary>
        paymentDetilID = 0,
        CreditorID = 1,
        Discount = 2,
        DiscountAmount = 3,
        InvoiceID = 4,
        PartyName = 5,
        Payslip = 6,
        ToPay = 7,
        WriteOff = 8,
    }

    [TzSetupTable(TzTable.Payment)]
    public enum TzPaymentFilter
    {
        [TzField("paymentID", TzFieldType.Guid)]
        paymentID = 0,
        personRoleFID = 1,
        paymentTransactionTypeFID = 2,
        text = 3,
        amount = 4,
        fcAmount = 5,
        paymentRate = 6,
        AccessArea = 7,
        AccountFID = 8,
        accountFID = AccountFID,
        Amount = amount,
        AMOUNT = amount,
        AmountAll = 9,
        AmountAllCC = 10,
        AMOUNTFRN = 11,
        AmountOpen = 12,
        ATFID = 13,
        BANKACCOUNT = 14,
        CURRENCYCNTR = 15,
        currencyRate = 16,
        Description = 17,
        DOCNUM = 18,
        flt_All = 19,
        flt_PaymentOrderDetailFID = 20,
        ID = 21,
        IsAutomaticPosting = 22,
        Open = 23,
        PartyFID = 24,
        partyFID = PartyFID,
        PartyRole = 25,
        PaymentID = paymentID,
        paymentTransactionID = 26,
        PaymentTransactionType = 27,
        PaymentTransactionTypeFID = paymentTransactionTypeFID,
        PaymentType = 28,
        PAYMETHOD = 29,
        PAYTERMDETAIL = 30,
        PERSON_FID = 31,
        PERSON_ROLE = 32,
        /// <summary>
        /// PersonRole resolves to PERSON_ROLE (32), not to personRoleFID (1), which PersonRoleFID
        /// reaches. ID (21) is separate from the key, which PaymentID reaches.
        /// </summary>
        PersonRole = PERSON_ROLE,
        PersonRoleFID = personRoleFID,
        PERSONROLEID = 33,
        pfGuid = 34,
        pfPersonRoleFID = 35,
        pfTransactionTypeFID = 36,
        Role = 37,
        Text = text,
        ToPay = 38,
        transactionFID = 39,
        /// <summary>
        /// TransactionFID and tzTransactionFID resolve to transactionFID (39). TransactionID (41)
        /// is a field of its own.
        /// </summary>
        TransactionFID = transactionFID,
        transactionGUID = 40,
        TransactionID = 41,
        TransactionType = 42,
        TRANSACTIONTYPE = TransactionType,
        TRANSACTIONTYPEID = 43,
        tzTransactionFID = transactionFID,
        ValueAdjustment = 44,
    }

    [TzSetupTable(TzTable.Payment, true)]
    public enum TzPaymentFrnFilter
    {
        paymentNum = 0,
        docDate = 1,
        currencyFID = 2,
        accountCode = 3,
        currencyCode = 4,
        invoiceCount = 5,
        partyName = 6,
        modifyDate = 7,
        userName = 8,
        isKCAccount = 9,
        freePartyNum = 10,
        isConfirmed = 11,
        isDeleted = 12,
        Abteilung = 13,
        AccessLevel = 14,
        AccountingReference = 15,
        AddressID = 16,
        AktuellerWechselkurs = 17,
        All = 18,
        BezeichnungGegenkonto = 19,
        Booking = 20,
        BookingRequested = 21,
        BuchungsartBezeichnung = 22,
        ClientFID = 23,
        ClientID = 24,
        ClientId = ClientID,
        Confirmation = 25,
        ConfirmationDate = 26,
        CreditorIdSepa = 27,
        Date = 28,
        Deleted = 29,
        DocDate = docDate,
        FDate = 30,
        /// <summary>
        /// FiscalYearFID (31), FiscalyearID (32), FKFiscalyear (33) and PaymentFiscalYear (54) are
        /// four fields. ClientId resolves to ClientID (24), and ClientFID (23) is separate.
        /// </summary>
        FiscalYearFID = 31,
        FiscalyearID = 32,
        FKFiscalyear = 33,
        frn_ClientBankDetailsIban = 34,
        frn_ClientBankDetailsId = 35,
        frn_ClientBankDetailsIsoCountryCode = 36,
        frn_ClientFromWhom = 37,
        frn_Empty = 38,
        frn_InstructionPriority = 39,
        GegenKonto = 40,
        GegenKontoBank = 41,
        GegenkontoIban = 42,
        ISCLIENTVERIFYING = 43,
        IsConfirmed = isConfirmed,
        IsDeleted = isDeleted,
        IsPosted = 44,
        KundentResourceColour = 45,
        LetzteZahlWarnStatus = 46,
        Niederlassung = 47,
        Onlyfortransport = 48,
        PartyID = 49,
        PartyName = partyName,
        PayFile = 50,
        PaymentAssignedToPaymentOrder = 51,
        PaymentCanceled = 52,
        PaymentDeleted = 53,
        PaymentFiscalYear = 54,
        paymentFrnClientRef = 55,
        paymentFrnIsPRO = 56,
        PaymentMethodPayable = 57,
        PaymentNum = paymentNum,
        PaymentTerms = 58,
        PersondomainFID = 59,
        PersonName = 60,
        pffAmountMatched = 61,
        pffBankAccountReference = 62,
        pffClientFID = 63,
        pffFiscalYearFID = 64,
        pffID = 65,
        pffIsConfirmed = 66,
        pffIsDeleted = 67,
        pffOwnBankAccountID = 68,
        pffPaymentDate = 69,
        pffPaymentGroup1Text = 70,
        pffPaymentGroup2Text = 71,
        pffPaymentLinkUrl = 72,
        pffPersonNo = 73,
        pffTransactionAmount = 74,
        pffTransactionAmountBase = 75,
        pffTransactionText = 76,
        pmt_fy_number = 77,
        Processed = 78,
        Remittance = 79,
        Selected = 80,
        Status = 81,
        UserFID = 82,
        Voucher = 83,
        VoucherNumber = 84,
        WaehrungRechnung = 85,
        ZahlungsDatum = 86,
    }

    [TzSetupTable(TzTable.PaymentOrderDetail)]
    public enum TzPaymentOrderDetailFilter
    {
        [TzField("paymentOrderDetailID", TzFieldType.Guid)]
        paymentOrderDetailID = 0,
        flt_All = 1,
        flt_ID = 2,
        flt_PaymentOrderDetailFID = 3,
        flt_PaymentOrderFID = 4,
        number = 5,
        PaymentDetailID = 6,
        PaymentID = 7,
        paymentOrderFID = 8,
        PaymentOrderFIDParentID = 9,
        PaymentOrderID = 10,
        PaymentRunFID = 11,
        state = 12,
        stateMessage = 13,
    }

    [TzSetupTable(TzTable.PaymentOrderDetail, true)]
    public enum TzPaymentOrderDetailFrnFilter
    {
        orderNum = 0,
        creationDate = 1,
        bankConnectionSettingsFID = 2,
        ClientFID = 3,
        ClientID = 4,
        CreateDateTime = 5,
        FiscalYearFID = 6,
        followupPaymentOrderDetailFID = 7,
        PaymentDate = 8,
        PaymentRunFIDParentFIDClientFID = 9,
        Type = 10,
    }

    [TzSetupTable(TzTable.PaymentOrder)]
    public enum TzPaymentOrderFilter
    {
        [TzField("paymentOrderID", TzFieldType.Guid)]
        paymentOrderID = 0,
        orderNum = 1,
        ClientID = 2,
        confirmStateDate = 3,
        Date = 4,
        date = Date,
        ExecutedPersonFIDPersonID = 5,
        ExecutionDateTime = 6,
        fiscalYear = 7,
        FiscalYearFID = 8,
        flt_All = 9,
        flt_PaymentOrderFID = 10,
        flt_PaymentTypeCode = 11,
        flt_Settings = 12,
        /// <summary>
        /// ID (13) is separate from the key, which PaymentOrderID reaches. date resolves to Date
        /// (4).
        /// </summary>
        ID = 13,
        nr = 14,
        OrderSettings = 15,
        OrderType = 16,
        PaymentOrderID = paymentOrderID,
        paymentOrderType = 17,
        PaymentOrderTypeIDEnum = 18,
        PaymentUniqueID = 19,
        PostingDateTime = 20,
        state = 21,
        stateMessage = 22,
        Status = 23,
        Text = 24,
    }

    [TzSetupTable(TzTable.PaymentOrder, true)]
    public enum TzPaymentOrderFrnFilter
    {
        bankConnectionSettingsFID = 0,
        ClientFID = 1,
        clientFID = ClientFID,
        ClientID = 2,
        ownBIC = 3,
    }

    [TzSetupTable(TzTable.PaymentOrderInvoice)]
    public enum TzPaymentOrderInvoiceFilter
    {
        [TzField("paymentOrderInvoiceID", TzFieldType.Guid)]
        paymentOrderInvoiceID = 0,
        flt_All = 1,
        flt_InvoiceFID = 2,
        flt_PaymentOrderTransactionFID = 3,
        InvoiceFID = 4,
        PaymentOrderTransactionFIDParentID = 5,
        PaymentOrderTransactionID = 6,
        PostingID = 7,
    }

    [TzSetupTable(TzTable.PaymentOrderInvoice, true)]
    public enum TzPaymentOrderInvoiceFrnFilter
    {
        ClientFID = 0,
        CreateDateTime = 1,
        FiscalYearFID = 2,
        frn_PaymentOrderFID = 3,
        PaymentID = 4,
        paymentOrderFID = 5,
        PaymentOrderFID = paymentOrderFID,
        PaymentOrderFIDPaymentOrderID = 6,
        PaymentOrderID = 7,
        TransactionFIDParentFIDClientFID = 8,
        Uid = 9,
    }

    [TzSetupTable(TzTable.PaymentOrderTransaction)]
    public enum TzPaymentOrderTransactionFilter
    {
        [TzField("paymentOrderTransactionID", TzFieldType.Guid)]
        paymentOrderTransactionID = 0,
        flt_All = 1,
        flt_PaymentOrderDetailFID = 2,
        flt_PaymentOrderTransactionID = 3,
        ID = 4,
        number = 5,
        paymentOrderDetailFID = 6,
        PaymentOrderDetailFIDParentID = 7,
        PaymentOrderDetailID = 8,
        state = 9,
        stateMessage = 10,
        TransactionNumber = 11,
    }

    [TzSetupTable(TzTable.PaymentOrderTransaction, true)]
    public enum TzPaymentOrderTransactionFrnFilter
    {
        ClientFID = 0,
        Created = 1,
        CreateDateTime = 2,
        FiscalYearFID = 3,
        frn_PaymentOrderFID = 4,
        InvoiceFIDFIDPaymentOrderDetailFIDParentFIDClientFID = 5,
        PaymentID = 6,
        PaymentOrderDetailFIDParentFIDPaymentOrderFIDPaymentOrderID = 7,
        paymentOrderFID = 8,
        PaymentOrderID = 9,
        Uid = 10,
    }

    [TzSetupTable(TzTable.PersonRole, true)]
    public enum TzPersonRoleFrnFilter
    {
    }

    [TzSetupTable(TzTable.RecurrentPosting)]
    public enum TzRecurrentPostingFilter
    {
        [TzField("recurrentPostingID", TzFieldType.Guid)]
        recurrentPostingID = 0,
        [TzField("freeCode", TzFieldType.String)]
        freeCode = 1,
        [TzField("isDebit", TzFieldType.False)]
        isDebit = 2,
        [TzField("amount", TzFieldType.Decimal0)]
        amount = 3,
        [TzField("fcAmount", TzFieldType.Decimal0)]
        fcAmount = 4,
        [TzField("accountFID", TzFieldType.Integer1m)]
        accountFID = 5,
        AccountFID = accountFID,
        [TzField("AmountCurrencyRate", TzFieldType.Decimal0)]
        AmountCurrencyRate = 6,
        CL_Amount = amount,
        [TzField("CrAV_KindOfPostingBoolFV", TzFieldType.False)]
        CrAV_KindOfPostingBoolFV = 8,
        [TzField("DistributionFID", TzFieldType.Integer1m)]
        DistributionFID = 9,
        [TzField("DocumentNum", TzFieldType.String)]
        DocumentNum = 10,
        FCAmount = fcAmount,
        /// <summary>
        /// RecurrentTransactionFID (27) is declared before InvoiceFID (15) and FilialFID (14).
        /// fidTransactionFID, rcpt_GUID, RecurrentFID and transactionFID resolve to 27. Values 7,
        /// 11 to 13, 16, 18, 20 to 23, 26, 29 and 32 are held by no member.
        /// </summary>
        [TzField("RecurrentTransactionFID", TzFieldType.Guid)]
        RecurrentTransactionFID = 27,
        [TzField("InvoiceFID", TzFieldType.Guid)]
        InvoiceFID = 15,
        fidinvoiceFID = InvoiceFID,
        fidTransactionFID = RecurrentTransactionFID,
        [TzField("FilialFID", TzFieldType.Guid)]
        FilialFID = 14,
        invoiceFID = InvoiceFID,
        InvoiceFlowID = InvoiceFID,
        [TzField("Kostenstelle", TzFieldType.String)]
        Kostenstelle = 17,
        /// <summary>
        /// posDebitCredit resolves to isDebit (2), a column typed False.
        /// </summary>
        posDebitCredit = isDebit,
        [TzField("RA_TransDoubleTag", TzFieldType.Integer0)]
        RA_TransDoubleTag = 19,
        rcpt_GUID = RecurrentTransactionFID,
        RecurrentFID = RecurrentTransactionFID,
        RecurrentPostingAmountFrgn = fcAmount,
        RecurrentPostingAmountHome = amount,
        [TzField("RecurrentPostingComment", TzFieldType.String)]
        RecurrentPostingComment = 24,
        [TzField("RecurrentPostingIndex", TzFieldType.Integer0)]
        RecurrentPostingIndex = 25,
        RecurrentPostingRate = AmountCurrencyRate,
        /// <summary>
        /// RecurrentTransactionFilialFID is typed Integer1m, while FilialFID (14) is typed Guid.
        /// </summary>
        [TzField("RecurrentTransactionFilialFID", TzFieldType.Integer1m)]
        RecurrentTransactionFilialFID = 28,
        SortIndex = RecurrentPostingIndex,
        [TzField("TaxCodeFID", TzFieldType.Integer1m)]
        TaxCodeFID = 30,
        [TzField("TaxPolicyFID", TzFieldType.Integer1m)]
        TaxPolicyFID = 31,
        transactionFID = RecurrentTransactionFID,
        [TzField("VATCode_Koord", TzFieldType.Integer0)]
        VATCode_Koord = 33,
    }

    [TzSetupTable(TzTable.RecurrentPosting, true)]
    public enum TzRecurrentPostingFrnFilter
    {
        docType = 0,
        userName = 1,
        AA_CodeName = 2,
        AA_Name = 3,
        AccountCode = 4,
        AccountCurrencyRatio = 5,
        AccountCurrencyUnit = 6,
        AccountName = 7,
        AccrualFrom = 8,
        AccrualTo = 9,
        BeginValid = 10,
        ClientFID = 11,
        ClientGuid = 12,
        ContraAccountCode = 13,
        ContraAccountName = 14,
        CurrencyCLRoundingStep = 15,
        CurrencyCLUnitRounding = 16,
        CurrencyCode = 17,
        CurrencyFCRoundingStep = 18,
        CurrencyFCUnitRounding = 19,
        CurrencyFID = 20,
        CurrencyName = 21,
        CurrencyRatio = 22,
        CurrencyUnit = 23,
        DistributionCode = 24,
        DistributionName = 25,
        EndValid = 26,
        fidRecurrentTransactionFrnFID = 27,
        HasBeenPosted = 28,
        InvoiceTypeName = 29,
        NextExecutionDate = 30,
        PersonRoleEnum = 31,
        RA_InvoiceTypeCode = 32,
        rcpt_fy_number = 33,
    }

    [TzSetupTable(TzTable.RecurrentTransaction)]
    public enum TzRecurrentTransactionFilter
    {
        [TzField("recurrentTransactionID", TzFieldType.Guid)]
        recurrentTransactionID = 0,
        [TzField("dateValue", TzFieldType.Date)]
        dateValue = 1,
        [TzField("dateFrom", TzFieldType.Date)]
        dateFrom = 2,
        [TzField("dateUntil", TzFieldType.Date)]
        dateUntil = 3,
        [TzField("deferralAccountFID", TzFieldType.Integer1m)]
        deferralAccountFID = 4,
        [TzField("accrualAccountFID", TzFieldType.Integer1m)]
        accrualAccountFID = 5,
        [TzField("modifyDate", TzFieldType.DateTime)]
        modifyDate = 6,
        [TzField("userFID", TzFieldType.Integer1m)]
        userFID = 7,
        AccrualAccountFID = accrualAccountFID,
        AccrualFrom = dateFrom,
        AccrualTo = dateUntil,
        [TzField("AgencyFID", TzFieldType.Integer1m)]
        AgencyFID = 10,
        beginDate = dateFrom,
        [TzField("ClientFID", TzFieldType.Integer1m)]
        ClientFID = 12,
        ClientID = ClientFID,
        DeferralAccountFID = deferralAccountFID,
        endDate = dateUntil,
        fidRecurrentTransactionID = recurrentTransactionID,
        FlowID = recurrentTransactionID,
        /// <summary>
        /// HasBeenPosted resolves to dateValue (1), a Date column, as do
        /// RecurrentTransactionDateValue and valueDate. TzRecurrentPostingFrnFilter has a
        /// HasBeenPosted of its own at 28.
        /// </summary>
        HasBeenPosted = dateValue,
        ID = recurrentTransactionID,
        L_LastUpdate = modifyDate,
        [TzField("ManualDistributionInvoiceFID", TzFieldType.Guid)]
        ManualDistributionInvoiceFID = 20,
        [TzField("ProviderFID", TzFieldType.Integer1m)]
        ProviderFID = 21,
        pstl_rcpt_GUID = recurrentTransactionID,
        RecurrentTransactionBeginDate = dateFrom,
        RecurrentTransactionDateValue = dateValue,
        RecurrentTransactionEndDate = dateUntil,
        RecurrentTransactionID = recurrentTransactionID,
        [TzField("RecurrentTransactionPeriod", TzFieldType.Integer0)]
        RecurrentTransactionPeriod = 26,
        recurrentTransGUID = recurrentTransactionID,
        TS_UserID = userFID,
        tzClientID = ClientID,
        /// <summary>
        /// tzCount resolves to the key (0), along with FlowID, ID, fidRecurrentTransactionID,
        /// pstl_rcpt_GUID, RecurrentTransactionID and recurrentTransGUID.
        /// </summary>
        tzCount = recurrentTransactionID,
        UserID = userFID,
        valueDate = dateValue,
    }

    [TzSetupTable(TzTable.RecurrentTransaction, true)]
    public enum TzRecurrentTransactionFrnFilter
    {
        userName = 0,
        EntriesInFuture = 1,
        fidIsActive = 2,
        isGenerated = 3,
        LastAccrualTransaction = 4,
        RA_CodeName = 5,
        RA_Name = 6,
        RecurrentTransactionBeginDate = 7,
        RecurrentTransactionEndDate = 8,
        RecurrentTransactionValueDate = 9,
    }

    [TzSetupTable(TzTable.RecurrentTransactionLink)]
    public enum TzRecurrentTransactionLinkFilter
    {
        [TzField("recurrentTransactionLinkID", TzFieldType.Guid)]
        recurrentTransactionLinkID = 0,
        [TzField("Period", TzFieldType.Integer0)]
        Period = 1,
        /// <summary>
        /// Values 2 and 3 are held by no member. RecurrentTransactionFID (4) and TransactionFID (5)
        /// are typed Guid, like the key.
        /// </summary>
        [TzField("RecurrentTransactionFID", TzFieldType.Guid)]
        RecurrentTransactionFID = 4,
        pstlli_rcpt_GUID = RecurrentTransactionFID,
        RecurrentFID = RecurrentTransactionFID,
        [TzField("TransactionFID", TzFieldType.Guid)]
        TransactionFID = 5,
        tzRecurrentTransactionID = RecurrentTransactionFID,
        tzTransactionID = TransactionFID,
    }

    [TzSetupTable(TzTable.RecurrentTransactionLink, true)]
    public enum TzRecurrentTransactionLinkFrnFilter
    {
        ClientFID = 0,
        pstlli_fy_number = 1,
        tzBookingDate = 2,
        tzClientID = 3,
        tzFiscalYearID = 4,
    }

    [TzSetupTable(TzTable.ReminderDetail)]
    public enum TzReminderDetailFilter
    {
        [TzField("reminderDetailID", TzFieldType.Guid)]
        reminderDetailID = 0,
        InvoiceFID = 1,
        InvoiceGuid = 2,
        reminder_RED_rem_ID = 3,
        ReminderDetailReminderLevel = 4,
        ReminderFID = 5,
        TransactionFID = 6,
    }

    [TzSetupTable(TzTable.ReminderDetail, true)]
    public enum TzReminderDetailFrnFilter
    {
        invoiceNum = 0,
        freeInvoiceNum = 1,
        reminderDate = 2,
        ClientFID = 3,
        rmde_fy_number = 4,
    }

    [TzSetupTable(TzTable.ReminderFee)]
    public enum TzReminderFeeFilter
    {
        [TzField("reminderFeeID", TzFieldType.Integer1m)]
        reminderFeeID = 0,
        /// <summary>
        /// dayOrder and DayOrder resolve to dayorder (1). ID (6) is separate from the key. clientID
        /// (3) and ClientFID (2) are two fields.
        /// </summary>
        dayorder = 1,
        ClientFID = 2,
        clientID = 3,
        dayOrder = dayorder,
        DayOrder = dayorder,
        days = 4,
        fee = 5,
        ID = 6,
        ReminderFeeMandatorFID = 7,
    }

    [TzSetupTable(TzTable.ReminderFee, true)]
    public enum TzReminderFeeFrnFilter
    {
    }

    [TzSetupTable(TzTable.Reminder)]
    public enum TzReminderFilter
    {
        [TzField("reminderID", TzFieldType.Guid)]
        reminderID = 0,
        reminderLevel = 1,
        modifyDate = 2,
        userFID = 3,
        Confirmed = 4,
        dueDate = 5,
        /// <summary>
        /// FlowID (6) and Guid (7) are fields of their own, apart from the Guid key reminderID.
        /// </summary>
        FlowID = 6,
        Guid = 7,
        modifiedWhen = 8,
    }

    [TzSetupTable(TzTable.Reminder, true)]
    public enum TzReminderFrnFilter
    {
        partyNum = 0,
        freePartyNum = 1,
        client_Reminder_CLI_ID = 2,
        ClientFID = 3,
        clientID = 4,
        FreezeDate = 5,
        RemiderReceivablesResponsibleFID = 6,
    }

    [TzSetupTable(TzTable.ReportType)]
    public enum TzReportTypeFilter
    {
        [TzField("reportTypeID", TzFieldType.Integer1m)]
        reportTypeID = 0,
        // The other spellings the server code uses for these members.
        ReportTypeID = reportTypeID,
        ClientFID = 1,
        FooterText = 2,
        RepLanguageFID = 3,
        ReportTypeNr = 4,
        ClientID = ClientFID,
        RepLanguageID = RepLanguageFID,
    }

    [TzSetupTable(TzTable.ReportType, true)]
    public enum TzReportTypeFrnFilter
    {
    }

    [TzSetupTable(TzTable.SelectField)]
    public enum TzSelectFieldFilter
    {
        [TzField("selectFieldID", TzFieldType.Guid)]
        selectFieldID = 0,
    }

    [TzSetupTable(TzTable.SelectField, true)]
    public enum TzSelectFieldFrnFilter
    {
    }

    [TzSetupTable(TzTable.Settings)]
    public enum TzSettingsFilter
    {
        /// <summary>
        /// release holds 0, the value the other enums give their key, and it is typed False.
        /// fidRelease resolves to it here, while TzInvoiceFilter.fidRelease holds 88.
        /// </summary>
        [TzField("release", TzFieldType.False)]
        release = 0,
        fidRelease = release,
    }

    [TzSetupTable(TzTable.StandingOrder)]
    public enum TzStandingOrderFilter
    {
        [TzField("standingOrderID", TzFieldType.Integer1m)]
        standingOrderID = 0,
        [TzField("name", TzFieldType.String)]
        name = 1,
        [TzField("startDate", TzFieldType.Date)]
        startDate = 2,
        [TzField("ClientFID", TzFieldType.Integer1m)]
        ClientFID = 3,
        /// <summary>
        /// standingOrderFilter_0 resolves to the key (0), but standingOrderFilter_1 resolves to
        /// ClientFID (3), not to 1.
        /// </summary>
        standingOrderFilter_0 = standingOrderID,
        standingOrderFilter_1 = ClientFID,
    }

    [TzSetupTable(TzTable.StandingOrder, true)]
    public enum TzStandingOrderFrnFilter
    {
    }

    [TzSetupTable(TzTable.StandingOrderInvoice)]
    public enum TzStandingOrderInvoiceFilter
    {
        [TzField("standingOrderInvoiceID", TzFieldType.Integer1m)]
        standingOrderInvoiceID = 0,
        InvoiceFID = 1,
        StandingOrderFID = 2,
    }

    [TzSetupTable(TzTable.StandingOrderInvoice, true)]
    public enum TzStandingOrderInvoiceFrnFilter
    {
        name = 0,
        startDate = 1,
        ClientFID = 2,
        FYearFID = 3,
        soiv_fy_number = 4,
    }

    [TzSetupTable(TzTable.Template, true)]
    public enum TzTemplateFrnFilter
    {
    }

    [TzSetupTable(TzTable.TemplateSettings, true)]
    public enum TzTemplateSettingsFrnFilter
    {
    }

    [TzSetupTable(TzTable.VATGroup, true)]
    public enum TzVATGroupFrnFilter
    {
    }

    [TzSetupTable(TzTable.ZipCode, true)]
    public enum TzZipCodeFrnFilter
    {
    }

}

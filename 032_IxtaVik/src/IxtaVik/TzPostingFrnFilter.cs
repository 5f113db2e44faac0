/*
 * Enumerates fields that can be read for a posting beyond its own columns, with their details held
 * in attributes on the members. Members down to generatedVatRate are numbered implicitly from 0 to
 * 103. Most of them carry TzReference, which names an output field, a TzPostingFilter link column
 * and the member to read on the linked table, sometimes inside an IsNull(<?>, default) template.
 * The others carry TzField with a field type and either a TzCriteriaFilter or false. From AccCode
 * on, members take explicit numbers from 131 to 739 or reuse another member's value, and none of
 * them carries attributes.
 */
namespace IxtaVik
{
    /// <summary>
    /// TzSetupTable places the whole enum under TzTable.Posting, and the member attributes name
    /// their link column as a TzPostingFilter member and their target as a member of the matching
    /// filter enum. A new reference must therefore name members that exist in those enums, or the
    /// attribute argument will not compile.
    /// </summary>
    [TzSetupTable(TzTable.Posting, true)]
    public enum TzPostingFrnFilter
    {
        #region TransactionFID

        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("fiscalYearFID", TzPostingFilter.transactionFID, TzTransactionFilter.fiscalYearFID)]
        fiscalYearFID,

        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("clientFID", TzPostingFilter.transactionFID, TzTransactionFrnFilter.clientFID)]
        clientFID,

        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("isConfirmed", TzPostingFilter.transactionFID, TzTransactionFilter.isConfirmed)]
        isConfirmed,

        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("isDeleted", TzPostingFilter.transactionFID, TzTransactionFilter.isDeleted)]
        isDeleted,

        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("docNum", TzPostingFilter.transactionFID, TzTransactionFilter.docNum),
        TzLocalization(34601, "Doc#"),
        TzDescription("Number of linked transaction", TzRequieredState.optional),
        TzValidationField]
        docNum,

        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("docDate", TzPostingFilter.transactionFID, TzTransactionFilter.docDate)]
        docDate,

        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("docType", TzPostingFilter.transactionFID, TzTransactionFilter.docType)]
        docType,

        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("barCode", TzPostingFilter.transactionFID, TzTransactionFilter.barCode)]
        barCode,

        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzField("paymentTransactionTypeFID", TzFieldType.Integer1m, TzCriteriaFilter.posting_paymentTransactionTypeFID)]
        paymentTransactionTypeFID,

        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("modifyDate", TzPostingFilter.transactionFID, TzTransactionFilter.modifyDate), TzValidationSettings(false)]
        modifyDate,
        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("userName", TzPostingFilter.transactionFID, TzTransactionFrnFilter.userName),
        TzDescription("Name of linked user", TzRequieredState.optional)]
        userName,
        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("userFID", TzPostingFilter.transactionFID, TzTransactionFilter.userFID),
        TzDescription("ID of linked user", TzRequieredState.optional)]
        userFID,

        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("transactionTypeFID", TzPostingFilter.transactionFID, TzTransactionFilter.transactionTypeFID)]
        [TzField("transactionTypeFID", TzFieldType.Integer0, false)]
        transactionTypeFID,
        #endregion

        #region InvoiceFID

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceNum", TzPostingFilter.invoiceFID, TzInvoiceFilter.invoiceNum),
        TzDescription("Number of linked invoice", TzRequieredState.optional),
        TzValidationField]
        invoiceNum,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceText", TzPostingFilter.invoiceFID, TzInvoiceFilter.text)]
        invoiceText,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceAmount", TzPostingFilter.invoiceFID, TzInvoiceFilter.totalAmount)]
        invoiceAmount,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceAmountFC", TzPostingFilter.invoiceFID, TzInvoiceFilter.totalAmountFC)]
        invoiceAmountFC,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceCustomBalance", "IsNull(<?>, 0)", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.customBalance)]
        invoiceCustomBalance,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceCustomBalanceNoValuation", "IsNull(<?>, 0)", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.customBalanceNoValuation)]
        invoiceCustomBalanceNoValuation,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoicePeriodBalance", "IsNull(<?>, 0)", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.periodBalance)]
        invoicePeriodBalance,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoicePeriodBalanceNoValuation", "IsNull(<?>, 0)", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.periodBalanceNoValuation)]
        invoicePeriodBalanceNoValuation,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceDate", TzPostingFilter.invoiceFID, TzInvoiceFilter.invoiceDate)]
        invoiceDate,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceDueDate", TzPostingFilter.invoiceFID, TzInvoiceFilter.dueDate)]
        invoiceDueDate,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceRate", TzPostingFilter.invoiceFID, TzInvoiceFilter.exchangeRate)]
        invoiceRate,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceCurrencyUnit", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.currencyUnit)]
        invoiceCurrencyUnit,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceCurrencyCode", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.currencyCode)]
        invoiceCurrencyCode,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceCurrencyFID", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.currencyFID)]
        invoiceCurrencyFID,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceVATFID", TzPostingFilter.invoiceFID, TzInvoiceFilter.vatFID)]
        invoiceVATFID,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceVATCode", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.vatCode)]
        invoiceVATCode,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("partyFID", TzPostingFilter.invoiceFID, TzInvoiceFilter.partyFID)]
        partyFID,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("partyName", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.partyName)]
        partyName,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("partyShortName", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.partyShortName)]
        partyShortName,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("partyNum", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.partyNum),
        TzDescription("Number of linked party", TzRequieredState.optional),
        TzValidationField]
        partyNum,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("freePartyNum", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.freePartyNum),
        TzDescription("Free Number of linked party", TzRequieredState.optional),
        TzValidationField]
        freePartyNum,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("partyCity", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.partyCity)]
        partyCity,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("personRoleFID", "IsNull(<?>, -1)", TzPostingFilter.invoiceFID, TzInvoiceFilter.personRoleFID)]
        personRoleFID,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invocieAccountFID", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.accountFID)]
        invocieAccountFID,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invocieAccountCode", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.accountCode)]
        invocieAccountCode,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("freeInvoiceNum", TzPostingFilter.invoiceFID, TzInvoiceFilter.freeInvoiceNum),
        TzDescription("Free number of linked transaction", TzRequieredState.optional),
        TzValidationField]
        freeInvoiceNum,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceBarCode", TzPostingFilter.invoiceFID, TzInvoiceFilter.barCode)]
        invoiceBarCode,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoiceRemarks", TzPostingFilter.invoiceFID, TzInvoiceFilter.remarks)]
        invoiceRemarks,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("ourCustomerNum", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.ourCustomerNum)]
        ourCustomerNum,

        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("payslipCode", TzPostingFilter.invoiceFID, TzInvoiceFilter.payslipCode)]
        payslipCode,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("payMethodFID", TzPostingFilter.invoiceFID, TzInvoiceFilter.payMethodFID)]
        payMethodFID,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("payTypeFID", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.payTypeFID)]
        payTypeFID,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("hasValuation", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.hasValuation)]
        hasValuation,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("isAuthorized", "IsNull(<?>, 0)", TzPostingFilter.invoiceFID, TzInvoiceFilter.isAuthorized)]
        isAuthorized,

        #endregion

        #region CostCenterFID

        /// <summary>
        /// Linked cost center/project
        /// </summary>
        [TzReference("costCenterCode", TzPostingFilter.costCenterFID, TzCostCenterFilter.code),
        TzDescription("Code of linked cost center/project", TzRequieredState.optional),
        TzValidationField]
        costCenterCode,
        /// <summary>
        /// Linked cost center/project
        /// </summary>
        [TzReference("costCenterName", TzPostingFilter.costCenterFID, TzCostCenterFilter.name)]
        costCenterName,

        #endregion

        #region MainAccountFID

        /// <summary>
        /// Linked main account
        /// </summary>
        [TzReference("currencyFID", TzPostingFilter.accountFID, TzAccountFilter.currencyFID)]
        currencyFID,

        /// <summary>
        /// Linked main account
        /// </summary>
        [TzReference("currencyCode", TzPostingFilter.accountFID, TzAccountFrnFilter.currencyCode)]
        currencyCode,

        /// <summary>
        /// Linked main account
        /// </summary>
        [TzReference("accountCode", TzPostingFilter.accountFID, TzAccountFrnFilter.code),
        TzDescription("Code of linked account", TzRequieredState.optional),
        TzValidationField,
        TzLocalization(510134, "account code")]
        accountCode,

        /// <summary>
        /// Linked main account
        /// </summary>
        [TzReference("accountName", TzPostingFilter.accountFID, TzAccountFrnFilter.name)]
        accountName,

        /// <summary>
        /// Linked main account
        /// </summary>
        [TzReference("accountName2", TzPostingFilter.accountFID, TzAccountFrnFilter.name2)]
        accountName2,

        /// <summary>
        /// Linked contra account
        /// </summary>
        [TzReference("contraAccount", "IsNull(<?>, 'Div.')", TzPostingFilter.contraAccountFID, TzAccountFrnFilter.code),
        TzValidationField]
        contraAccount,
        /// <summary>
        /// Linked VAT account
        /// </summary>
        [TzReference("vatAccountCode", TzPostingFilter.vatAccountFID, TzAccountFrnFilter.code),
        TzDescription("Code of linked VAT account", TzRequieredState.optional),
        TzValidationField]
        vatAccountCode,
        /// <summary>
        /// Linked VAT acquisition account
        /// </summary>
        [TzReference("vatAcquisitionAccountCode", TzPostingFilter.vatAcquisitionAccountFID, TzAccountFrnFilter.code),
        TzDescription("Code of linked VAT acquisition account", TzRequieredState.optional),
        TzValidationField]
        vatAcquisitionAccountCode,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzReference("isMoneyAcc", TzPostingFilter.accountFID, TzAccountFilter.isMoneyAcc)]
        isMoneyAcc,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzReference("currencyUnit", TzPostingFilter.accountFID, TzAccountFrnFilter.currencyUnit)]
        currencyUnit,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzReference("isKCAccount", TzPostingFilter.accountFID, TzAccountFrnFilter.isKCAccount)]
        isKCAccount,
        #endregion

        #region VATFID
        /// <summary>
        /// Linked VAT
        /// </summary>
        [TzReference("vatCode", TzPostingFilter.vatFID, TzVATFilter.code),
        TzDescription("Code of linked VAT", TzRequieredState.optional),
        TzValidationField]
        vatCode,
        #endregion
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("debitGrossAmount", TzFieldType.Decimal0, TzCriteriaFilter.debitGrossAmount)]
        debitGrossAmount,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("creditGrossAmount", TzFieldType.Decimal0, TzCriteriaFilter.creditGrossAmount)]
        creditGrossAmount,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("debitGrossFCAmount", TzFieldType.Decimal0, TzCriteriaFilter.debitGrossFcAmount)]
        debitGrossFCAmount,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("creditGrossFCAmount", TzFieldType.Decimal0, TzCriteriaFilter.creditGrossFcAmount)]
        creditGrossFCAmount,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("debitDisplayAmount", TzFieldType.Decimal0, TzCriteriaFilter.debitDisplayAmount)]
        debitDisplayAmount,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("creditDisplayAmount", TzFieldType.Decimal0, TzCriteriaFilter.creditDisplayAmount)]
        creditDisplayAmount,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("debitDisplayFCAmount", TzFieldType.Decimal0, TzCriteriaFilter.debitDisplayFcAmount)]
        debitDisplayFCAmount,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("creditDisplayFCAmount", TzFieldType.Decimal0, TzCriteriaFilter.creditDisplayFcAmount)]
        creditDisplayFCAmount,

        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("debitAmount", TzFieldType.Decimal0, TzCriteriaFilter.debitAmount)]
        debitAmount,

        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("creditAmount", TzFieldType.Decimal0, TzCriteriaFilter.creditAmount)]
        creditAmount,

        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("debitFcAmount", TzFieldType.Decimal0, TzCriteriaFilter.debitFcAmount)]
        debitFcAmount,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("creditFcAmount", TzFieldType.Decimal0, TzCriteriaFilter.creditFcAmount)]
        creditFcAmount,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("grossFcAmount", TzFieldType.Decimal0, TzCriteriaFilter.grossFcAmount)]
        grossFcAmount,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("grossAmount", TzFieldType.Decimal0, TzCriteriaFilter.grossAmount)]
        grossAmount,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("followingCostCenterCode", TzFieldType.String, TzCriteriaFilter.posting_FollowingCostCenter)]
        followingCostCenterCode,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("isInCostCenterTransaction", TzFieldType.False, TzCriteriaFilter.posting_isCcTransaction)]
        isInCostCenterTransaction,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("bankLinked", TzFieldType.False, TzCriteriaFilter.posting_bankLinked)]
        bankLinked,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoicePostingsVatFID", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.postingsVatFID)]
        invoicePostingsVatFID,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoicePostingsVatPercent", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.postingsVatPercent)]
        invoicePostingsVatPercent,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoicePostingsVatQuote", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.postingsVatQuote)]
        invoicePostingsVatQuote,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoicePostingsVatAmount", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.postingsVatAmount)]
        invoicePostingsVatAmount,
        /// <summary>
        /// Linked invoice
        /// </summary>
        [TzReference("invoicePostingsVatFcAmount", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.postingsVatFcAmount)]
        invoicePostingsVatFcAmount,
        /// <summary>
        /// Linked Payment account
        /// </summary>
        [TzReference("invoicePaymentAccountFID", TzPostingFilter.invoiceFID, TzInvoiceFilter.paymentAccountFID)]
        invoicePaymentAccountFID,
        /// <summary>
        /// Linked Payment account
        /// </summary>
        [TzReference("invoicePaymentAccountCode", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.paymentAccountCode)]
        invoicePaymentAccountCode,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("isLinked", TzFieldType.False, TzCriteriaFilter.posting_isLinked)]
        isLinked,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("isOrigin", TzFieldType.False, TzCriteriaFilter.posting_isOrigin)]
        isOrigin,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("orginDate", TzFieldType.String, TzCriteriaFilter.posting_orginDate)]
        orginDate,
        /// <summary>
        /// Linked main account
        /// </summary>
        [TzField("hasAccrual", TzFieldType.False, TzCriteriaFilter.posting_hasAccrual)]
        hasAccrual,
        /// <summary>
        /// Linked contra account
        /// </summary>
        [TzReference("contraAccountCode", "IsNull(<?>, 'Div.')", TzPostingFilter.contraAccountFID, TzAccountFrnFilter.code),
        TzValidationField,
        TzDescription("Code of linked contra account", TzRequieredState.optional)]
        contraAccountCode,
        /// <summary>
        /// Linked transaction
        /// </summary>
        [TzReference("hasAnyDocument", TzPostingFilter.transactionFID, TzTransactionFrnFilter.hasAnyDocument)]
        hasAnyDocument,

        /// <summary>
        /// barcode from transaction, invoice, or account
        /// </summary>
        [TzReference("anyBarcode", TzPostingFilter.transactionFID, TzTransactionFrnFilter.anyBarcode)]
        anyBarCode,
        /// <summary>
        /// Running balance.
        /// </summary>
        [TzField("balance", TzFieldType.Decimal0, false)]
        balance,

        /// <summary>
        /// Running balance Fc.
        /// </summary>
        [TzField("balanceFC", TzFieldType.Decimal0, false)]
        balanceFC,

        /// <summary>
        /// Is CF-Posting.
        /// </summary>
        [TzField("isCFPosting", TzFieldType.False, false)]
        isCFPosting,

        /// <summary>
        /// Is Banlance-Posting.
        /// </summary>
        [TzField("isBalancePosting", TzFieldType.False, false)]
        isBalancePosting,

        /// <summary>
        /// Is a collected posting/transaction
        /// </summary>
        [TzField("isCollected", TzFieldType.False, false)]
        isCollected,

        /// <summary>
        /// Is Default Text. If no Text is provided the default text for the account is used.
        /// </summary>
        [TzField("isDefaultText", TzFieldType.False, false)]
        isDefaultText,

        /// <summary>
        /// Declared like the flags around it, with TzFieldType.False and false where other members
        /// pass a TzCriteriaFilter. Being implicitly numbered, it takes 98, one past isDefaultText,
        /// so inserting any member above it shifts this value and every later implicit value by
        /// one.
        /// </summary>
        [TzField("isMarkedAccount", TzFieldType.False, false)]
        isMarkedAccount,

        /// <summary>
        /// Uses TzFieldType.Integer0 where the neighbouring flags use TzFieldType.False, again with
        /// false instead of a criteria filter. Its implicit value is 99, and the members after it
        /// continue up to generatedVatRate at 103.
        /// </summary>
        [TzField("eInvoicePostingType", TzFieldType.Integer0, false)]
        eInvoicePostingType,

        /// <summary>
        /// PaymentOrder Transaction-ID.
        /// </summary>
        [TzField("paymentOrderTransactionID", TzFieldType.String, false)]
        paymentOrderTransactionID,

        /// <summary>
        /// Payment Order Detail-ID.
        /// </summary>
        [TzField("paymentOrderDetailID", TzFieldType.String, false)]
        paymentOrderDetailID,

        /// <summary>
        /// // Generated Postings are automatically created in addition to enetered postings. 
        /// At the moment only the automatically booking of input VAT is supported.
        /// TRUE if all working posting of a generated posting of posting with a generated posting.
        /// FALSE if all working posting of the generating postings and the posting itself need to be deleted before deleting.
        /// </summary>
        [TzField("isVatGenerated", TzFieldType.False, false)]
        isVatGenerated,

        /// <summary>
        /// VAT rate if the posting was created due to a VAT calculation.
        /// </summary>
        [TzField("generatedVatRate", TzFieldType.Decimal0, false)]
        generatedVatRate,
        /// <summary>
        /// Explicit numbering starts here at 131, while the implicit members end at 103, so no
        /// member has a value from 104 to 130 and up to 27 members can be added to the implicit
        /// block before they collide with this one. A reflection lookup of TzReference or TzField
        /// on any field from here down finds none.
        /// </summary>
        AccCode = 131,
        AccNumber = 132,
        Account = 133,
        AccountAccType = 134,
        AccountAccTypeFID = 135,
        AccountAdditionalName = 136,
        AccountBalanceSheetAccount = 137,
        /// <summary>
        /// AccountCode takes 51 from accountCode, so the two compare equal and Enum.Parse of either
        /// name gives 51, but only the accountCode field carries the TzReference, TzDescription,
        /// TzValidationField and TzLocalization attributes. Because two names share 51,
        /// Enum.ToString and Enum.GetName may return either one, so a lookup that goes from value
        /// to name to field can land on the alias field, which has no attributes.
        /// </summary>
        AccountCode = accountCode,
        AccountCurrencyCode = 138,
        AccountCurrencyFID = 139,
        AccountDate = 140,
        AccountDesc = 141,
        AccountDescription = 142,
        AccountFID = 143,
        ACCOUNTING_NO = 144,
        AccountingPeriodCode = 145,
        AccountingPeriodText = 146,
        AccountingYearFID = 147,
        AccountIsCashAccount = 148,
        AccountLogin = 149,
        AccountMappingCode = 150,
        AccountMappingID = 151,
        AccountMappingText = 152,
        AccountMappingText2 = 153,
        /// <summary>
        /// AccountName is 52, the accountName reference that reads TzAccountFrnFilter.name through
        /// accountFID. accountName2 at 53 has no capitalised alias, so only its lower-case name
        /// parses to it.
        /// </summary>
        AccountName = accountName,
        AccountNumber = 154,
        AccountPlanFID = 155,
        AccountShortText = 156,
        AccountText = 157,
        AccountType = 158,
        AccountWriteOnOff = 159,
        ActAmount = 160,
        ActCode = 161,
        ActCreateDate = 162,
        ActCurrency = 163,
        ActPerson = 164,
        ActPerson_2 = 165,
        ActPurchase = 166,
        ActSales = 167,
        ActType = 168,
        ActType_2 = 169,
        ActVat = 170,
        AddeeNum = 171,
        AdditionalObject = 172,
        AddressText = 173,
        AddressType = 174,
        AdressFID = 175,
        AdvertisingMaterial = 176,
        AfaAccountFID = 177,
        AfaAccountNumber = 178,
        AfaAccountShortText = 179,
        AfaAccountText = 180,
        All = 181,
        Amount = 182,
        AmountAsSigned = 183,
        AmountChipValue = 184,
        AmountFC = 185,
        AmountPayment = 186,
        AmountWt = 187,
        AmountWtAsSigned = 188,
        ApplicationFID = 189,
        ApprovedAmount = 190,
        ApprovedAmountFC = 191,
        ApprovedStat = 192,
        AssetAccount = 193,
        /// <summary>
        /// Balance and BalanceFC take 92 and 93 from balance and balanceFC, TzField members with
        /// TzFieldType.Decimal0 and false. PostingBalance further down is a separate 534 and is not
        /// linked to them.
        /// </summary>
        Balance = balance,
        BalanceFC = balanceFC,
        BankAccount = 194,
        BankAccountBankName = 195,
        BankAccountFID = 196,
        BankAccountID = 197,
        BankAcnAccountNumber = 198,
        BankAcnCode = 199,
        BankAcnCodeIBAN = 200,
        BankAcnIBankID = 201,
        BankAcnKindFID = 202,
        BankCode = 203,
        BankName = 204,
        BankNum = 205,
        BankReference = 206,
        BankStruct = 207,
        /// <summary>
        /// BarCode is 7, the transaction barCode read through transactionFID. invoiceBarCode at 39
        /// and anyBarCode at 91 are separate values with no alias here, so a comparison with
        /// BarCode matches neither of them.
        /// </summary>
        BarCode = barCode,
        BaseAmount = 208,
        BaseID = 209,
        BaseNr = 210,
        BeneficiaryBIC = 211,
        billAccountName = 212,
        BookAccountNumber = 213,
        BookAccountText = 214,
        Booking = 215,
        BookingKeyCode = 216,
        Branch = 217,
        BusinessLocationCode = 218,
        BusinessLocationNumber = 219,
        BusinessLocationText = 220,
        CalculatedVat = 221,
        CANCELED = 222,
        CancelReason = 223,
        CCCode = 224,
        ChargedVat = 225,
        CheckStatusDate = 226,
        ClearingDate = 227,
        ClearingStatus = 228,
        /// <summary>
        /// ClientFID is 1, the clientFID reference through transactionFID, which reads
        /// TzTransactionFrnFilter.clientFID rather than a TzTransactionFilter member. ClientId and
        /// ClientID below carry a different value, 229.
        /// </summary>
        ClientFID = clientFID,
        ClientId = 229,
        /// <summary>
        /// ClientId and ClientID differ only in letter case, and C# keeps them as two names. Making
        /// ClientID an alias gives both 229, so a case-insensitive Enum.Parse returns 229 whichever
        /// of the two names it matches.
        /// </summary>
        ClientID = ClientId,
        ClientLogin = 230,
        ClientName = 231,
        CocCode = 232,
        CocFID = 233,
        CocName = 234,
        Code = 235,
        CodeInvoice = 236,
        CodeName = 237,
        Comment = 238,
        CommentCount = 239,
        CommentDate = 240,
        CommentType = 241,
        CommitmentFID = 242,
        CommLayout = 243,
        CommodityCodeFID = 244,
        CommodityReference = 245,
        CommodityText = 246,
        CommTransType = 247,
        /// <summary>
        /// ContraAccount is 54 and ContraAccountCode is 89. Both underlying members read
        /// TzAccountFrnFilter.code through contraAccountFID with the same IsNull(&lt;?&gt;, 'Div.')
        /// template, so a posting without a contra account reads 'Div.' under either name, yet the
        /// two values differ and compare unequal. ContraAccountFID at 248 is linked to neither of
        /// them.
        /// </summary>
        ContraAccount = contraAccount,
        ContraAccountCode = contraAccountCode,
        ContraAccountFID = 248,
        ContraAccountName = 249,
        ContraAccountNumber = 250,
        CoordinatorAccount = 251,
        CoordinatorCenter = 252,
        CostCenter = 253,
        /// <summary>
        /// CostCenterCode at 47 and CostCenterName at 48 take the two costCenterFID references.
        /// CostCenterNr, CostCenterNumber, CostCenterText and CostCentreFID around them are
        /// explicit values with no link to those members.
        /// </summary>
        CostCenterCode = costCenterCode,
        CostCenterMethod = 254,
        CostCenterName = costCenterName,
        CostCenterNr = 255,
        CostCenterNumber = 256,
        CostCenterText = 257,
        CostCentreFID = 258,
        CountryCode = 259,
        CountryReference = 260,
        CountryTax = 261,
        CountryText = 262,
        Credit = 263,
        /// <summary>
        /// CreditAmount is 70, from creditAmount, a TzField with TzFieldType.Decimal0 tied to
        /// TzCriteriaFilter.creditAmount. CreditAmountKC and CreditCurr next to it are separate
        /// values, 264 and 265.
        /// </summary>
        CreditAmount = creditAmount,
        CreditAmountKC = 264,
        CreditCurr = 265,
        CreditCurrKC = 266,
        CreditInvoice = 267,
        CreditorRef = 268,
        CrSuspended = 269,
        CurISO = 270,
        CurNum = 271,
        CurrDate = 272,
        Currency = 273,
        /// <summary>
        /// CURRENCY_CODE and CurrencyCode below both resolve to 50, currencyCode, which reads the
        /// main account's currency code through accountFID. The invoice's currency code is a
        /// different value: invoiceCurrencyCode at 25, aliased only as InvoiceCurrencyCode.
        /// </summary>
        CURRENCY_CODE = currencyCode,
        CurrencyAccountCode = 274,
        CurrencyAccountFID = 275,
        CurrencyCode = currencyCode,
        /// <summary>
        /// CurrencyFID is 49, the main account's currencyFID. CurrencyID at 276 and Fid_Currency at
        /// 343 are unrelated values.
        /// </summary>
        CurrencyFID = currencyFID,
        CurrencyID = 276,
        CurrencyName = 277,
        CurrencyRatio = 278,
        CurrencyReference = 279,
        CurrencyText = 280,
        CurrencyUnit = currencyUnit,
        CurrEqualTo = 281,
        CurrKCEqualTo = 282,
        CustomBalance = 283,
        CustomBalanceFC = 284,
        CustomerStatementID = 285,
        CustomFieldDocDate = 286,
        CustomFieldValueDate = 287,
        CustomInvoicePeriodAmount = 288,
        CustomType = 289,
        Date = 290,
        DateCommit = 291,
        Debit = 292,
        /// <summary>
        /// DebitAmount is 69, one below CreditAmount because debitAmount is declared directly
        /// before creditAmount. DebitAmountKC, DebitCurr and DebitCurrKC take 293 to 295.
        /// </summary>
        DebitAmount = debitAmount,
        DebitAmountKC = 293,
        DebitCurr = 294,
        DebitCurrKC = 295,
        Deleted = 296,
        DepartmentFID = 297,
        Description = 298,
        Difference = 299,
        Discount = 300,
        DiscountKC = 301,
        DisplayRank = 302,
        DistributionCode = 303,
        DistributionName = 304,
        DivNum = 305,
        /// <summary>
        /// DOC_NUM, DocNum and tzDocNum all resolve to 4, docNum, the only member in the
        /// transaction region with a TzLocalization attribute. DocNo, DocNumber, InvoiceDocNum and
        /// TransactionDocNum are separate explicit values.
        /// </summary>
        DOC_NUM = docNum,
        DocDate = docDate,
        DocFID = 306,
        DocID = 307,
        DocNo = 308,
        DocNum = docNum,
        DocNumber = 309,
        DocText = 310,
        DocType = docType,
        DocTypeCode = 311,
        DocTypeText = 312,
        DocumentDate = 313,
        DocumentLink = 314,
        DrSuspended = 315,
        DueDate = 316,
        EIUcfoTaxPostingReferenceFID = 317,
        EIUomPostingReferenceFID = 318,
        /// <summary>
        /// Empty is 319 and frn_Empty is 366. Neither is the enum's default value: that is 0, which
        /// belongs to fiscalYearFID, so an unassigned variable of this type does not read as Empty.
        /// </summary>
        Empty = 319,
        Entry = 320,
        EntryPIC = 321,
        EntrySIC = 322,
        EuLawPostingMessage1FID = 323,
        EuLawPostingMessage2FID = 324,
        EventOwner = 325,
        ExchangeGain = 326,
        ExchangeLoss = 327,
        ExchangeRate = 328,
        ExchRate = 329,
        ExchRateKC = 330,
        ExpenseGroupCode = 331,
        ExpenseGroupCode2 = 332,
        ExpenseGroupName = 333,
        ExpFrn = 334,
        Explanation = 335,
        FactorCode = 336,
        FAFKFactRow = 337,
        FAFKGroupRow = 338,
        FAFKGroupRow_Old = 339,
        FAFKStageRow = 340,
        FakultyFID = 341,
        FCVALUE = 342,
        Fid_Currency = 343,
        FilIsSimulationPosting = 344,
        FilPartnerFID = 345,
        FIsAutomaticReverced = 346,
        FiscalNumber = 347,
        FiscalPeriodNr = 348,
        FiscalPrinted = 349,
        FiscalYear = 350,
        FiscalYearCode = 351,
        /// <summary>
        /// FiscalYearFID shares 0 with fiscalYearFID, the first implicit member, so
        /// default(TzPostingFrnFilter) and any unassigned field of this type read as this value.
        /// FiscalYear at 350, FiscalYearID at 352 and tzFiscalYear, an alias of FiscalYear, are
        /// other values.
        /// </summary>
        FiscalYearFID = fiscalYearFID,
        FiscalYearID = 352,
        FiscalYearNumber = 353,
        FIsFiscalYear = 354,
        FKControlInvoice = 355,
        FKFiscalyear = 356,
        FlownCurrencyCode = 357,
        FlownCurrencyFID = 358,
        ForCRD = 359,
        FreeCode = 360,
        FreeInvoiceNum = freeInvoiceNum,
        FreeName = 361,
        FreePartyName = 362,
        /// <summary>
        /// FreePartyNum is 33, from freePartyNum. FreePartyNumber at 363 and PartyFreeNumber at 468
        /// are plain explicit values, and only the freePartyNum field, reached through 33, has the
        /// TzDescription and TzValidationField attributes.
        /// </summary>
        FreePartyNum = freePartyNum,
        FreePartyNumber = 363,
        frn_CurrencyExchangeCurrencyCodeOfInvoice = 364,
        frn_CurrencyExchangeRateOfInvoice = 365,
        frn_Empty = 366,
        frn_InvoicePeriodFromDate = 367,
        frn_InvoicePeriodToDate = 368,
        frn_PmtCondDiscountPercent = 369,
        frn_PmtCondDiscountWeeksOffsetInDaysByClient = 370,
        frn_PostingAccountDescription = 371,
        FSTZD = 372,
        FundFID = 373,
        GLACCOUNTID = 374,
        GLAccountTypeFID = 375,
        GuaranteeAmount = 376,
        GuaranteeCode = 377,
        GuaranteeRef = 378,
        hasManual = 379,
        HasNote = 380,
        HistCreateTime = 381,
        HistCreateUserFID = 382,
        HistLastUserFID = 383,
        IBAN = 384,
        IBankDescription = 385,
        INVOICE_NUM = invoiceNum,
        INVOICE_NUMBER = 386,
        InvoiceAccountDate = 387,
        invoiceAccountFID = 388,
        InvoiceAkzBase = 389,
        /// <summary>
        /// InvoiceAmount at 15 and InvoiceAmountFC at 16 read the invoice's totalAmount and
        /// totalAmountFC through invoiceFID. InvoiceCurrencyAmountFC at 395 and the other
        /// InvoiceCurrency amounts beside it are unrelated values.
        /// </summary>
        InvoiceAmount = invoiceAmount,
        InvoiceAmountFC = invoiceAmountFC,
        invoiceAuthCodeFID = 390,
        invoiceCaseFID = 391,
        InvoiceCurrency = 392,
        InvoiceCurrencyAccountCodeC = 393,
        InvoiceCurrencyAmountBrute = 394,
        InvoiceCurrencyAmountFC = 395,
        InvoiceCurrencyAmountVat = 396,
        InvoiceCurrencyAmountVatFC = 397,
        InvoiceCurrencyCode = invoiceCurrencyCode,
        InvoiceCurrencyRate = 398,
        InvoiceCurrencyVatAmount = 399,
        /// <summary>
        /// InvoiceCustomBalance is 17, the invoiceFID reference wrapped in IsNull(&lt;?&gt;, 0), so
        /// a posting without an invoice reads 0. InvoiceCustomBalanceFC next to it is a plain 400,
        /// and the NoValuation and period balance members at 18 to 20 have no alias.
        /// </summary>
        InvoiceCustomBalance = invoiceCustomBalance,
        InvoiceCustomBalanceFC = 400,
        /// <summary>
        /// InvoiceDate is 21, the invoice's invoiceDate. invoiceDueDate at 22 has no alias, and
        /// DueDate at 316 and tFRN_InvoiceDate at 627 are separate values.
        /// </summary>
        InvoiceDate = invoiceDate,
        InvoiceDeleteDate = 401,
        InvoiceDeleteUser = 402,
        invoiceDirectDebit = 403,
        InvoiceDocNum = 404,
        InvoiceExchangeRate = 405,
        InvoiceFID = 406,
        InvoiceFreeNum = 407,
        InvoiceID = 408,
        InvoiceIDNumber = 409,
        INVOICEITEMID = 410,
        InvoiceLastModifyDate = 411,
        InvoiceLastModifyUser = 412,
        InvoiceLastModifyUserName = 413,
        InvoiceNr = 414,
        InvoiceNum = invoiceNum,
        /// <summary>
        /// InvoiceNumber aliases INVOICE_NUMBER, so it is 386, not the 13 that INVOICE_NUM and
        /// InvoiceNum take from invoiceNum. Code that treats InvoiceNum and InvoiceNumber as the
        /// same field compares 13 with 386 and finds them unequal.
        /// </summary>
        InvoiceNumber = INVOICE_NUMBER,
        invoiceOriginalAccountFID = 415,
        invoicePartyFID = 416,
        /// <summary>
        /// InvoicePaymentAccountFID is 83, from invoicePaymentAccountFID. The lower-case
        /// invoiceAccountFID above is an explicit 388, while the reference member is spelled
        /// invocieAccountFID at 36, so Enum.Parse with ignoreCase on "InvoiceAccountFID" returns
        /// 388, not 36.
        /// </summary>
        InvoicePaymentAccountFID = invoicePaymentAccountFID,
        InvoicePeriodAmount = 417,
        InvoicePeriodCode = 418,
        InvoicePeriodText = 419,
        INVOICEROLE = 420,
        InvoiceRowRef = 421,
        InvoiceRowRef_Old = 422,
        InvoiceTaxKey = 423,
        InvoiceText = invoiceText,
        InvoiceText2 = 424,
        invoiceTransactionType = 425,
        InvoiceType = 426,
        /// <summary>
        /// Here the alias is the lower-case name: invoiceType reuses the 426 held by the
        /// capitalised InvoiceType.
        /// </summary>
        invoiceType = InvoiceType,
        /// <summary>
        /// IsAuthorized is 46, which reads the invoice's isAuthorized inside IsNull(&lt;?&gt;, 0),
        /// so a posting with no invoice reads 0 rather than null. IsConfirmed at 2 and IsDeleted at
        /// 3 come from the transaction and carry no such default, and IsCFPosting takes 94 from the
        /// TzField isCFPosting.
        /// </summary>
        IsAuthorized = isAuthorized,
        isCancelled = 427,
        IsCFPosting = isCFPosting,
        IsConfirmed = isConfirmed,
        IsCredit = 428,
        IsCreditNote = 429,
        IsDebit = 430,
        IsDebitor = 431,
        IsDeleted = isDeleted,
        IsKreditor = 432,
        IsSplit = 433,
        IsTransaction = 434,
        IsVAT = 435,
        IsVisible = 436,
        Item = 437,
        JournalTypeCode = 438,
        JournalTypeText = 439,
        LegacyCredits = 440,
        Mandant = 441,
        MandantID = 442,
        Mandat = 443,
        Mirror = 444,
        ModDatetime = 445,
        Name = 446,
        NotConfirmed = 447,
        NotDeletedYN = 448,
        OIOBeneficiary = 449,
        OIOTextCode = 450,
        OIOTransType = 451,
        OpenAmount = 452,
        OpenAmountAsSigned = 453,
        OriginalAmount = 454,
        OriginalCredit = 455,
        OriginalDebit = 456,
        OriginalVatAmountCalculated = 457,
        OtherAccountType = 458,
        OtherPartyText = 459,
        OtherPersonGroup = 460,
        OurReference = 461,
        PartiesInvoiceText = 462,
        Party = 463,
        PARTY_NAME = partyName,
        PARTY_NUMBER = 464,
        PARTY_SHORT_NAME = partyShortName,
        PartyBankRef = 465,
        PartyCleanName = 466,
        PartyFID = partyFID,
        PartyFirstName = 467,
        PartyFreeNumber = 468,
        PartyFreeNumber1 = 469,
        PartyFreeNumber2 = 470,
        PartyLayout = 471,
        PartyName = partyName,
        PartyName2 = 472,
        PartyNr = 473,
        PartyNum = partyNum,
        /// <summary>
        /// PartyNumber takes 464 from PARTY_NUMBER, while PartyNum is 32 from partyNum. By
        /// contrast, PARTY_NAME and PartyName both give 30, and PARTY_SHORT_NAME and PartyShortName
        /// both give 31, so the upper-case names reach the implicit members for the party names but
        /// not for the party number.
        /// </summary>
        PartyNumber = PARTY_NUMBER,
        PARTYRELID = 474,
        PartyRowRef = 475,
        PartyShortName = partyShortName,
        PayAmount = 476,
        /// <summary>
        /// PAYMENT_TRANSACTION_TYPE_ID is its own 477 and not an alias of paymentTransactionTypeFID
        /// at 8. That member is a TzField on TzCriteriaFilter.posting_paymentTransactionTypeFID,
        /// not a reference through transactionFID.
        /// </summary>
        PAYMENT_TRANSACTION_TYPE_ID = 477,
        PaymentClearText = 478,
        PaymentCode = 479,
        PaymentDate = 480,
        PaymentDocNum = 481,
        PaymentFID = 482,
        PaymentInfo = 483,
        PaymentLink = 484,
        PaymentMethod = 485,
        PaymentMethodCode = 486,
        PaymentMethodCode_21_manualClear = 487,
        PaymentMethodText = 488,
        PaymentNum = 489,
        PaymentPerson = 490,
        PaymentRate = 491,
        PaymentRef = 492,
        PaymentState = 493,
        PaymentText = 494,
        paymentTypeID = 495,
        /// <summary>
        /// PayMethodFID is 43, from the invoice's payMethodFID. payTypeFID at 44 has no capitalised
        /// alias, and PaymentMethod, PaymentMethodCode and paymentTypeID are separate values: 485,
        /// 486 and 495.
        /// </summary>
        PayMethodFID = payMethodFID,
        PayslipPost = 496,
        PayslipPostECF = 497,
        PayslipPostECF_48_boNumber = 498,
        PeriodReference = 499,
        PeriodText = 500,
        PERSON_ROLE_ID = 501,
        PersonGroup = 502,
        /// <summary>
        /// PersonRoleFID is 35, personRoleFID, whose reference turns a missing invoice role into -1
        /// through IsNull(&lt;?&gt;, -1). PERSON_ROLE_ID just above it is a separate 501.
        /// </summary>
        PersonRoleFID = personRoleFID,
        pfnaccountCode = 503,
        pfnaccountName = 504,
        pfnclientFID = 505,
        pfncurrencyCode = 506,
        pfncurrencyFID = 507,
        pfncurrRate = 508,
        pfndiscVatAmount = 509,
        pfndiscVatAmountFc = 510,
        pfndocDate = 511,
        pfndueDate = 512,
        pfnfiscalYearFID = 513,
        pfninvoiceNum = 514,
        pfnpaymentAmount = 515,
        pfnpaymentCondCode = 516,
        pfnpaymentCondTransfer = 517,
        pfnpersonRole = 518,
        pfnpostAmount = 519,
        pfnpostVat = 520,
        pfnquote = 521,
        pfntext = 522,
        pfnvatCode = 523,
        pfnvatFID = 524,
        PHASE = 525,
        Pno1FID = 526,
        Pno2FID = 527,
        Pno3FID = 528,
        Posted = 529,
        PostingAccountName = 530,
        PostingAccountSelfCode = 531,
        PostingAccountTypeName = 532,
        PostingAccountTypeSelfCode = 533,
        PostingBalance = 534,
        PostingBaseNumberName = 535,
        PostingClientRef = 536,
        PostingControlFID = 537,
        PostingCostCenterName = 538,
        PostingCostCenterSelfCode = 539,
        PostingCostCenterWorkPkgName = 540,
        PostingCredit = 541,
        PostingCurrencyName = 542,
        PostingDate = 543,
        /// <summary>
        /// POSTINGDATE aliases PostingDate, 543, an explicit member with no attribute.
        /// postingFrnDate, pstDate and PostingTypePostingDate are separate values: 551, 589 and
        /// 576.
        /// </summary>
        POSTINGDATE = PostingDate,
        postingDebCredAccNum = 544,
        PostingDebit = 545,
        PostingDocumentIsReadOnly = 546,
        PostingDocumentNr = 547,
        PostingFiscalYearID = 548,
        PostingFiscalYearName = 549,
        postingFrnClientRef = 550,
        postingFrnDate = 551,
        postingFrnEntryDate = 552,
        postingFrnIsPRO = 553,
        PostingID = 554,
        PostingIndex = 555,
        PostingJournalTransactionDesc = 556,
        PostingJournalTransactionSelfCode = 557,
        PostingOrder = 558,
        PostingPeriodName = 559,
        PostingSecondaryCostCenterDesc = 560,
        PostingSecondaryCostCenterSelfCode = 561,
        PostingSystemPeriodName = 562,
        PostingText = 563,
        PostingText1 = 564,
        PostingText2 = 565,
        PostingText3 = 566,
        PostingText4 = 567,
        PostingText5 = 568,
        PostingText6 = 569,
        PostingText7 = 570,
        PostingType = 571,
        PostingTypeCode = 572,
        PostingTypeDate = 573,
        postingTypeFID = 574,
        PostingTypeName = 575,
        PostingTypePostingDate = 576,
        PostingUserID = 577,
        PostKeyName = 578,
        ppfIsActivated = 579,
        Processed = 580,
        ProductionCenterCode = 581,
        ProductionCenterText = 582,
        ProjectCode = 583,
        ProjectFID = 584,
        ProjectName = 585,
        ProjectNr = 586,
        ProjectText = 587,
        PstCount = 588,
        pstDate = 589,
        pstg_fy_numnber = 590,
        pstngf_isCurrent = 591,
        psttypeFID = 592,
        /// <summary>
        /// PSTTypeFID reuses the 592 of psttypeFID, from which it differs only in case.
        /// postingTypeFID at 574 and PostingType at 571 are other values.
        /// </summary>
        PSTTypeFID = psttypeFID,
        QRIban = 593,
        QtyNegCalculated = 594,
        Quantity = 595,
        QuantityCode = 596,
        RealExchangeRate = 597,
        RealExchangeRateFC = 598,
        Reference = 599,
        ReferenceNr = 600,
        RefObjNum = 601,
        RefOtyp = 602,
        Remark = 603,
        Remittance = 604,
        Resource = 605,
        ResourceType = 606,
        RestDueDate = 607,
        Result = 608,
        RevTaxAccCode = 609,
        SerialDate = 610,
        SignatureDate = 611,
        stateFID = 612,
        SwiftCode = 613,
        TaxAccCode = 614,
        TaxCode = 615,
        TaxCodeFID = 616,
        TaxCodeReference = 617,
        TaxCodeShortText = 618,
        TaxCodeText = 619,
        TAXESTYPE = 620,
        TaxIDIsReverseCharge = 621,
        taxRateName = 622,
        Text = 623,
        TEXT_IS_USER_DEFINED = 624,
        TextUnderline = 625,
        tFRN_DocDate = 626,
        tFRN_InvoiceDate = 627,
        tFRN_VatCode_LOP = 628,
        TFT_REVERSAL = 629,
        TFT_REVERSED = 630,
        toPay = 631,
        TRANSACTION_HAS_INVOICE_NR = 632,
        TRANSACTION_TYPE_ID = 633,
        TransactionClientID = 634,
        TransactionDate = 635,
        TransactionDoc = 636,
        TransactionDocDate = 637,
        TransactionDocNr = 638,
        TransactionDocNum = 639,
        TransactionExchangeDate = 640,
        TransactionExchangeRate = 641,
        TransactionFID = 642,
        TransactionFileDate = 643,
        TransactionFileState = 644,
        TransactionFileUser = 645,
        TransactionFiscalYearFID = 646,
        TransactionIncludedInVat = 647,
        TransactionInfo = 648,
        TransactionIsBooking = 649,
        TransactionLink = 650,
        TransactionNum = 651,
        TransactionNumber = 652,
        TransactionPIC = 653,
        TransactionPostingDate = 654,
        TransactionSIC = 655,
        TransactionText = 656,
        transactionType = 657,
        TransactionType = transactionType,
        TransDate = 658,
        /// <summary>
        /// TransType is 12, transactionTypeFID, the one implicit member that carries both a
        /// TzReference through transactionFID and a TzField with TzFieldType.Integer0 and false.
        /// TransactionType above it is 657 and TRANSACTION_TYPE_ID is 633, and neither is linked to
        /// 12. TransType takes no number of its own, and the next explicit member resumes at 660.
        /// </summary>
        TransType = transactionTypeFID,
        Tws = 660,
        TypeFID = 661,
        TZ_PO_DATE = 662,
        TZ_PO_VAT_PERIOD = 663,
        tzAddress = 664,
        /// <summary>
        /// The tz-prefixed aliases point at two kinds of members. tzAmount (182), tzClientName
        /// (231), tzFiscalYear (350), tzIsCredit (428) and tzIsDebit (430) reuse explicit members
        /// without attributes. tzDocDate (5), tzDocNum (4) and tzVATCode (60) reuse implicit
        /// members that carry references.
        /// </summary>
        tzAmount = Amount,
        tzClientName = ClientName,
        tzDocDate = docDate,
        tzDocDescr = 665,
        tzDocNum = docNum,
        tzFCAmount = 666,
        tzFiscalYear = FiscalYear,
        tzIsCredit = IsCredit,
        tzIsDebit = IsDebit,
        TzPostingEmptyFilter01 = 667,
        TzPostingFrnFilter_ACC_DESCRIPTION = 668,
        TzPostingFrnFilter_ACC_NUMBER_DESC = 669,
        TzPostingFrnFilter_CLIENT_ID = 670,
        TzPostingFrnFilter_CURRENCY_CODE = 671,
        TzPostingFrnFilter_CURRENCY_DECIMAL = 672,
        TzPostingFrnFilter_CURRENCY_ID = 673,
        TzPostingFrnFilter_DATE = 674,
        TzPostingFrnFilter_DUE_DATE = 675,
        TzPostingFrnFilter_FA_FILE_TYPE = 676,
        TzPostingFrnFilter_INVOICE_EXCHANGE_RATE = 677,
        TzPostingFrnFilter_POSTING_ID = 678,
        TzPostingFrnFilter_POSTING_IS_WARNING = 679,
        TzPostingFrnFilter_RECEIPT_DATE_TIME = 680,
        TzPostingFrnFilter_RECEIPT_GROSS_AMOUNT = 681,
        TzPostingFrnFilter_RECEIPT_NET_AMOUNT = 682,
        TzPostingFrnFilter_RECEIPT_NUMBER = 683,
        TzPostingFrnFilter_RECEIPT_PARTNER_NAME = 684,
        TzPostingFrnFilter_RECEIPT_PARTNER_TYPE = 685,
        TzPostingFrnFilter_RECEIPT_RECEIVER_TYPE = 686,
        TzPostingFrnFilter_VAT_CODE = 687,
        TzPostingFrnFilter_VAT_CURRENCY_CODE = 688,
        TzPostingFrnFilter_VAT_CURRENCY_DECIMAL = 689,
        TzPostingFrnFilter_VAT_CURRENCY_ID = 690,
        TzPostingFrnFilter_VAT_ID = 691,
        TzPostingFrnFilter_VAT_NAME = 692,
        tzTaxYear = 693,
        tzValDate = 694,
        tzVATCode = vatCode,
        UnitSaleType = 695,
        Valid = 696,
        ValueDate = 697,
        ValueTax = 698,
        Vat = 699,
        VatAccountFID = 700,
        vatAccountNum = 701,
        VatAccountNumber = 702,
        VatAmount = 703,
        /// <summary>
        /// VatCode, VATCode and tzVATCode all take 60 from vatCode, the VAT code read through
        /// vatFID. VatCode and VATCode differ only in case, so a case-insensitive parse returns 60
        /// whichever name it matches. VatCodeAccountFID at 704, TaxCode at 615 and invoiceVATCode
        /// at 28 are other values.
        /// </summary>
        VatCode = vatCode,
        VATCode = vatCode,
        VatCodeAccountFID = 704,
        VatCount = 705,
        VatDefaultCode = 706,
        VatDescription = 707,
        VatDocDate = 708,
        VatDocNum = 709,
        VatEsrNr = 710,
        VatFcAmount = 711,
        VatFID = 712,
        VatID = 713,
        VatIsoCode = 714,
        VATName = 715,
        VatNameDef = 716,
        VatNameVat = 717,
        VatPerc = 718,
        VatPercent = 719,
        VatPersonFID = 720,
        VatPosIndex = 721,
        VatProvisionalFID = 722,
        VatRate = 723,
        VatReference = 724,
        VatRelFID = 725,
        VatSerial = 726,
        VatText = 727,
        VatTransactionDocNum = 728,
        VatTransactionFID = 729,
        VatType = 730,
        VatTypeFID = 731,
        VatTypeRule = 732,
        VerwendungszweckVerweis = 733,
        WarehouseCode = 734,
        WorkflowStatus = 735,
        WriteOff = 736,
        xInvoiceTyp = 737,
        xPartyForeignID = 738,
        /// <summary>
        /// At 739, this is the highest value in the enum, so an explicit member appended after it
        /// can take 740 without meeting any existing value.
        /// </summary>
        xXmlDataH = 739,
    }
}

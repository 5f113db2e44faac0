namespace IxtaVik
{
    /// <summary>
    /// Each member maps one posting column, either a value taken from a linked row or a computed
    /// field. A reference lists the output column name, then the posting's foreign key to follow,
    /// then the column read from the linked table. Where a second string holds "&lt;?&gt;", that
    /// placeholder stands for the linked column inside the SQL expression. So "IsNull(&lt;?&gt;,
    /// 0)" yields 0 instead of null when the posting has no linked invoice or the invoice has no
    /// value there. The members from debitGrossAmount onwards carry TzField rather than a
    /// reference, so they do not follow a key, even where their summary says "Linked main account".
    /// Those declared with false in place of a criteria filter, such as balance and isDefaultText,
    /// name no criteria filter. Member names feed other enums and attribute lookups, so renaming
    /// one, including the invocie and orgin spellings, renames the column it maps to. The first
    /// TzSetupTable argument ties the whole enum to the posting table.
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
        /// Like the members around it, this field has no criteria filter, so it comes only from the
        /// field mapping. It was declared without a summary.
        /// </summary>
        [TzField("isMarkedAccount", TzFieldType.False, false)]
        isMarkedAccount,

        /// <summary>
        /// This is an integer field with no criteria filter. Its values are not enumerated here.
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
    }
}

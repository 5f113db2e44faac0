using System;

namespace IxtaVik {

    /// <summary>
    /// Lookup fields for the invoice table: each member is either joined through one of the
    /// invoice's foreign keys or calculated by a criteria expression. Member names match the field
    /// name strings, so renaming a member changes the field it binds to.
    /// </summary>
    [TzSetupTable(TzTable.Invoice, true)]
    public enum TzInvoiceFrnFilter {
        /// <summary>
        /// The first argument is the field name, the second the invoice key followed for the join,
        /// and the third the field read on the joined row.
        /// </summary>
        [TzReference("clientGUID", TzInvoiceFilter.clientFID, TzClientFilter.GUID)]
        clientGUID,

        [TzReference("clientName", TzInvoiceFilter.clientFID, TzClientFilter.name)]
        clientName,

        [TzReference("fiscalYearName", TzInvoiceFilter.invoiceID, TzTransactionFrnFilter.fiscalYearName)]
        fiscalYearName,

        /// <summary>
        /// The "IsNull(&lt;?&gt;, -1)" template substitutes -1 when no transaction row matches, so
        /// an invoice without a transaction reads as fiscal year -1 rather than null.
        /// </summary>
        [TzReference("fiscalYearFID", "IsNull(<?>, -1)", TzInvoiceFilter.invoiceID, TzTransactionFilter.fiscalYearFID)]
        fiscalYearFID,

        [TzReference("docDate", TzInvoiceFilter.invoiceID, TzTransactionFilter.docDate)]
        [TzLocalization(34602, "Doc. date")]
        docDate,

        [TzReference("docNum", TzInvoiceFilter.invoiceID, TzTransactionFilter.docNum)]
        [TzDescription("Number of transaction to which invoice linked")]
        [TzValidationField()]
        docNum,

        /// <summary>
        /// With no linked transaction the invoice counts as confirmed, because the IsNull template
        /// falls back to 1.
        /// </summary>
        [TzReference("isConfirmed", "IsNull(<?>, 1)", TzInvoiceFilter.invoiceID, TzTransactionFilter.isConfirmed)]
        isConfirmed,

        [TzReference("partyNum", TzInvoiceFilter.partyFID, TzPartyFilter.partyNum)]
        [TzLocalization(46502, "Party#")]
        [TzDescription("Number of party to which invoice is linked")]
        [TzValidationField()]
        partyNum,

        [TzReference("freePartyNum", TzInvoiceFilter.partyFID, TzPartyFilter.freePartyNum)]
        [TzDescription("Free Number of party to which invoice is linked")]
        [TzValidationField()]
        freePartyNum,

        [TzReference("creditorBillerID", TzInvoiceFilter.partyFID, TzPartyFrnFilter.creditorBillerID)]
        [TzDescription("Creditor billerID party to which invoice is linked")]
        [TzValidationField()]
        creditorBillerID,

        [TzReference("partyName", TzInvoiceFilter.partyFID, TzPartyFilter.name)]
        partyName,

        [TzReference("partyNormalName", TzInvoiceFilter.partyFID, TzPartyFilter.normalName)]
        partyNormalName,

        [TzReference("partyShortName", TzInvoiceFilter.partyFID, TzPartyFilter.shortName)]
        partyShortName,

        [TzReference("partyCity", TzInvoiceFilter.partyFID, TzPartyFilter.city)]
        partyCity,

        [TzReference("personTitle", TzInvoiceFilter.partyFID, TzPartyFrnFilter.personTitle)]
        personTitle,

        [TzReference("personFirstName", TzInvoiceFilter.partyFID, TzPartyFrnFilter.personFirstName)]
        personFirstName,

        [TzReference("personMiddleName", TzInvoiceFilter.partyFID, TzPartyFrnFilter.personMiddleName)]
        personMiddleName,

        [TzReference("personLastName", TzInvoiceFilter.partyFID, TzPartyFrnFilter.personLastName)]
        personLastName,

        [TzReference("personTitleSuffix", TzInvoiceFilter.partyFID, TzPartyFrnFilter.personTitleSuffix)]
        personTitleSuffix,

        [TzReference("personJobTitle", TzInvoiceFilter.partyFID, TzPartyFrnFilter.personJobTitle)]
        personJobTitle,

        [TzReference("personTelephone", TzInvoiceFilter.partyFID, TzPartyFrnFilter.personTelephone)]
        personTelephone,

        [TzReference("personMobile", TzInvoiceFilter.partyFID, TzPartyFrnFilter.personMobile)]
        personMobile,

        [TzReference("personEmail", TzInvoiceFilter.partyFID, TzPartyFrnFilter.personEmail)]
        personEmail,

        [TzReference("ourCustomerNum", TzInvoiceFilter.partyFID, TzPartyFrnFilter.ourCustomerNum)]
        ourCustomerNum,

        [TzReference("debtorCreditLine", TzInvoiceFilter.partyFID, TzPartyFrnFilter.debtorCreditLine)]
        debtorCreditLine,

        [TzReference("creditorCreditLine", TzInvoiceFilter.partyFID, TzPartyFrnFilter.creditorCreditLine)]
        creditorCreditLine,

        [TzReference("debtorFreeCode", TzInvoiceFilter.partyFID, TzPartyFrnFilter.debtorFreeCode)]
        debtorFreeCode,

        [TzReference("creditorFreeCode", TzInvoiceFilter.partyFID, TzPartyFrnFilter.creditorFreeCode)]
        creditorFreeCode,

        [TzReference("debtorNoReminders", TzInvoiceFilter.partyFID, TzPartyFrnFilter.debtorNoReminders)]
        debtorNoReminders,

        [TzReference("creditorNoPaymentRun", TzInvoiceFilter.partyFID, TzPartyFrnFilter.creditorNoPaymentRun)]
        creditorNoPaymentRun,

        [TzReference("payMethodName", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.name)]
        [TzDescription("Name of linked paymethod")]
        [TzValidationField()]
        payMethodName,

        [TzReference("payMethodAccountCode", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.accountCode)]
        [TzDescription("AccountCode of linked paymethod")]
        payMethodAccountCode,

        [TzReference("payMethodAccountNum", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.accountNum)]
        [TzDescription("AccountNum of linked paymethod")]
        [TzValidationField()]
        payMethodAccountNum,

        [TzReference("payMethodBankCode", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.bankCode)]
        [TzDescription("Bank code of linked paymethod")]
        [TzValidationField()]
        payMethodBankCode,

        [TzReference("payMethodBankSwift", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.bankSwift)]
        [TzDescription("Bank SWIFT of linked paymethod")]
        [TzValidationField()]
        payMethodBankSwift,

        [TzReference("payMethodFreePartyNum", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.freePartyNum)]
        [TzDescription("FreePartyNum of linked paymethod")]
        [TzValidationField()]
        payMethodFreePartyNum,

        [TzReference("payMethodCurrencyUnit", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.currencyUnit)]
        [TzDescription("Unit of currency of account of linked paymethod")]
        [TzValidationField()]
        payMethodCurrencyUnit,

        [TzReference("payMethodPayslipCode", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.payslipCode)]
        [TzDescription("Payslip code of linked paymethod")]
        [TzValidationField()]
        payMethodPayslipCode,

        [TzReference("payMethodDateOfSigning", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.dateOfSigning)]
        payMethodDateOfSigning,

        [TzReference("payMethodMandanteID", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.mandanteID)]
        payMethodMandanteID,

        /// <summary>
        /// Several fields here, such as accountFID, currencyFID and bankFID, reach the account and
        /// bank data through the payment method, not through keys on the invoice itself.
        /// </summary>
        [TzReference("accountFID", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.accountFID)]
        accountFID,

        /// <summary>
        /// accountCode reads the same pay method field as payMethodAccountCode, so the two always
        /// hold the same value.
        /// </summary>
        [TzReference("accountCode", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.accountCode)]
        accountCode,

        /// <summary>
        /// This is the only account field joined through paymentAccountFID. The others above come
        /// from the pay method.
        /// </summary>
        [TzReference("paymentAccountCode", TzInvoiceFilter.paymentAccountFID, TzAccountFrnFilter.code)]
        paymentAccountCode,

        [TzReference("isKCAccount", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.isKCAccount)]
        isKCAccount,

        [TzReference("currencyFID", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.currencyFID)]
        currencyFID,

        [TzReference("currencyCode", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.currencyCode)]
        currencyCode,

        [TzReference("bankName", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.bankName)]
        bankName,

        [TzReference("payTypeFID", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.payTypeFID)]
        payTypeFID,

        [TzReference("bankAccountFID", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.bankAccountFID)]
        bankAccountFID,

        [TzReference("bankAccountName", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.bankAccountName)]
        bankAccountName,

        [TzReference("bankFID", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.bankFID)]
        bankFID,

        /// <summary>
        /// currencyUnit reads the same pay method field as payMethodCurrencyUnit.
        /// </summary>
        [TzReference("currencyUnit", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.currencyUnit)]
        currencyUnit,

        [TzReference("accountName", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.accountName)]
        accountName,

        [TzReference("vatCode", TzInvoiceFilter.vatFID, TzVATFilter.code)]
        vatCode,

        [TzReference("payTermCode", TzInvoiceFilter.payTermFID, TzPayTermFilter.code)]
        [TzDescription("Code of linked payterm")]
        [TzValidationField()]
        payTermCode,

        [TzReference("payTermDueDays", TzInvoiceFilter.payTermFID, TzPayTermFilter.dueDays)]
        payTermDueDays,

        [TzReference("payTermDescription", TzInvoiceFilter.payTermFID, TzPayTermFilter.description)]
        payTermDescription,

        [TzReference("userName", TzInvoiceFilter.userFID, TzUserAccountFilter.name)]
        [TzDescription("Name of linked user")]
        [TzValidationField()]
        userName,

        /// <summary>
        /// This flag is joined from the client through clientFID, not from the party.
        /// </summary>
        [TzReference("autoDiscountCreditNote", TzInvoiceFilter.clientFID, TzClientFrnFilter.autoDiscountCreditNote)]
        autoDiscountCreditNote,

        /// <summary>
        /// An invoice with no authorizer gets an empty string here rather than null.
        /// </summary>
        [TzReference("authorizerName", "IsNull(<?>, '')", TzInvoiceFilter.authorizerFID, TzUserAccountFilter.name)]
        [TzDescription("Name of authorizer")]
        authorizerName,

        /// <summary>
        /// From here on the fields are not joins. Each is computed by the named criteria
        /// expression, and the TzFieldType member gives its type and default, such as decimal zero,
        /// integer zero, false or the minimum date.
        /// </summary>
        [TzField("balance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_ConfirmedBalance)]
        balance,

        [TzField("balanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_ConfirmedBalanceFC)]
        balanceFC,

        [TzField("customBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_CustomBalance)]
        customBalance,

        [TzField("customBalanceNoValuation", TzFieldType.Decimal0, TzCriteriaFilter.invoice_CustomBalance_no_valuation)]
        customBalanceNoValuation,

        [TzField("customBalanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_CustomBalanceFC)]
        customBalanceFC,

        [TzField("notConfirmedBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_NotConfirmedBalance)]
        notConfirmedBalance,

        [TzField("notConfirmedBalanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_NotConfirmedBalanceFC)]
        notConfirmedBalanceFC,

        [TzField("customNotConfirmedBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_CustomNotConfirmedBalance)]
        customNotConfirmedBalance,

        [TzField("customNotConfirmedBalanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_CustomNotConfirmedBalanceFC)]
        customNotConfirmedBalanceFC,

        [TzField("valuationBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_valuationBalance)]
        valuationBalance,

        [TzField("valuationBalanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_valuationBalanceFC)]
        valuationBalanceFC,

        [TzField("periodBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_PeriodBalance)]
        periodBalance,

        [TzField("periodBalanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_PeriodBalanceFC)]
        periodBalanceFC,

        [TzField("periodBalanceNoValuation", TzFieldType.Decimal0, TzCriteriaFilter.invoice_PeriodBalance_no_valuation)]
        periodBalanceNoValuation,

        [TzField("notPaidAmount", TzFieldType.Decimal0, TzCriteriaFilter.invoice_NotPaidAmount)]
        notPaidAmount,

        [TzField("accruedBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_AccruedBalance)]
        accruedBalance,

        [TzField("accruedBalanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_AccruedBalanceFC)]
        accruedBalanceFC,

        [TzField("prepayedBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_PrepayedBalance)]
        prepayedBalance,

        /// <summary>
        /// The name string here differs from the member name, unlike every other field in this
        /// enum.
        /// </summary>
        [TzField("invoice_PrepayedBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_PrepayedBalanceFC)]
        prepayedBalanceFC,

        [TzField("currentReminder", TzFieldType.Integer0, TzCriteriaFilter.invoice_ReminderLevel)]
        currentReminder,

        [TzField("inPaymentNum", TzFieldType.Integer0, TzCriteriaFilter.invoice_inPaymentNum)]
        inPaymentNum,

        [TzField("inPaymentRunNum", TzFieldType.Integer0, TzCriteriaFilter.invoice_inPaymentRunNum)]
        inPaymentRunNum,

        [TzField("discountPercent", TzFieldType.Decimal0, TzCriteriaFilter.invoice_DiscountPrecent)]
        discountPercent,

        /// <summary>
        /// The default for this field is Integer1m, unlike the zero defaults of the other integer
        /// fields.
        /// </summary>
        [TzField("contraAccount", TzFieldType.Integer1m, TzCriteriaFilter.invoice_PaymentAccount)]
        contraAccount,

        [TzField("withinDays", TzFieldType.Integer0, TzCriteriaFilter.invoice_WithinDays)]
        withinDays,

        [TzField("maxWithinDays", TzFieldType.Integer0, TzCriteriaFilter.invoice_MaxWithinDays)]
        maxWithinDays,

        /// <summary>
        /// The member isPaymentExist binds to the field name "isExist", not to its own name.
        /// </summary>
        [TzField("isExist", TzFieldType.False, TzCriteriaFilter.invoice_IsUsedInPayments)]
        isPaymentExist,

        [TzField("isPaymentExistNoValuation", TzFieldType.False, TzCriteriaFilter.invoice_IsUsedInPayments_NoValuation)]
        isPaymentExistNoValuation,

        [TzField("isPaymentRunExist", TzFieldType.False, TzCriteriaFilter.invoice_IsUsedInPaymentRun)]
        isPaymentRunExist,

        [TzField("isOpen", TzFieldType.False, TzCriteriaFilter.invoice_isOpen)]
        isOpen,

        [TzField("totalDiscountAmount", TzFieldType.Decimal0, TzCriteriaFilter.invoice_DiscountAmount)]
        totalDiscountAmount,

        [TzField("totalWriteOffAmount", TzFieldType.Decimal0, TzCriteriaFilter.invoice_WriteOffAmount)]
        totalWriteOffAmount,

        [TzField("lastReminderDate", TzFieldType.DateMin, TzCriteriaFilter.invoice_LastReminderDate)]
        lastReminderDate,

        [TzField("inPaymentDate", TzFieldType.DateMin, TzCriteriaFilter.invoice_inPaymentDate)]
        inPaymentDate,

        [TzField("inPaymentCustomDate", TzFieldType.Date, TzCriteriaFilter.invoice_inPaymentCustomDate)]
        inPaymentCustomDate,

        [TzField("inPaymentCustomDateNull", TzFieldType.Date, TzCriteriaFilter.invoice_inPaymentCustomDateNull)]
        inPaymentCustomDateNull,

        [TzField("inPaymentPeriodCustomDate", TzFieldType.Date, TzCriteriaFilter.invoice_inPaymentPeriodCustomDate)]
        inPaymentPeriodCustomDate,

        [TzField("maxPaymentDate", TzFieldType.Date, TzCriteriaFilter.invoice_MaxPaymentDate)]
        maxPaymentDate,

        [TzField("inPaymentID", TzFieldType.Guid, TzCriteriaFilter.invoice_inPaymentID)]
        inPaymentID,

        /// <summary>
        /// The member maxLinkedPostingDate binds to the field name "maxLinkedPosting".
        /// </summary>
        [TzField("maxLinkedPosting", TzFieldType.Date, TzCriteriaFilter.invoice_MaxLinkedPosting)]
        maxLinkedPostingDate,

        [TzField("postingsVatFID", TzFieldType.Integer1m, TzCriteriaFilter.invoice_postingsVat_FID)]
        postingsVatFID,

        [TzField("postingsVatPercent", TzFieldType.Decimal0, TzCriteriaFilter.invoice_postingsVat_vatPercent)]
        postingsVatPercent,

        [TzField("postingsVatQuote", TzFieldType.Decimal0, TzCriteriaFilter.invoice_postingsVat_vatQuote)]
        postingsVatQuote,

        [TzField("postingsVatAmount", TzFieldType.Decimal0, TzCriteriaFilter.invoice_postingsVat_vatAmount)]
        postingsVatAmount,

        [TzField("postingsVatFcAmount", TzFieldType.Decimal0, TzCriteriaFilter.invoice_postingsVat_vatFcAmount)]
        postingsVatFcAmount,

        [TzField("hasAccrual", TzFieldType.False, TzCriteriaFilter.invoice_hasAccrual)]
        hasAccrual,

        [TzField("hasValuation", TzFieldType.False, TzCriteriaFilter.invoice_hasValuation)]
        hasValuation,

        [TzField("reminder", TzFieldType.False, TzCriteriaFilter.invoice_reminder)]
        reminder,

        /// <summary>
        /// Fields carrying the false argument have no backing expression. They hold working values
        /// that are set during processing, such as selection, amounts to pay and new totals.
        /// </summary>
        [TzField("originalNum", TzFieldType.Integer1m, false)]
        [TzLocalization(536021, "Original Inv#")]
        originalNum,

        [TzField("isGenerated", TzFieldType.False, false)]
        isGenerated,

        [TzField("isRecurrentGenerated", TzFieldType.False, false)]
        isRecurrentGenerated,

        [TzField("selected", TzFieldType.False, false)]
        selected,

        [TzField("toPay", TzFieldType.Decimal0, false)]
        toPay,

        [TzField("newTotalAmount", TzFieldType.Decimal0, false)]
        newTotalAmount,

        [TzField("newExchangeRate", TzFieldType.Decimal0, false)]
        newExchangeRate,

        [TzField("newTotalAmountFC", TzFieldType.Decimal0, false)]
        newTotalAmountFC,

        /// <summary>
        /// withWarnings is the only working flag that defaults to true.
        /// </summary>
        [TzField("withWarnings", TzFieldType.True, false)]
        withWarnings,

        [TzField("checkDuplication", TzFieldType.False, false)]
        checkDuplication,

        /// <summary>
        /// The arguments 0 and 64 bound this string's length, the only explicit limit among these
        /// string fields.
        /// </summary>
        [TzField("originalPayslipCode", TzFieldType.String, 0, 64, false)]
        originalPayslipCode,

        [TzField("askAccounts", TzFieldType.False, false)]
        askAccounts,

        [TzField("state", TzFieldType.String, false)]
        state,

        [TzField("isEInvoice", TzFieldType.False, false)]
        isEInvoice,

        [TzField("isCreatedFromDMS", TzFieldType.False, false)]
        isCreatedFromDMS,

        [TzField("additionalText", TzFieldType.String, false)]
        additionalText,

        [TzField("clearInvoiceID", TzFieldType.Guid, false)]
        clearInvoiceID,

        [TzField("qrBill", TzFieldType.String, false)]
        qrBill,

        [TzField("costCenterCode", TzFieldType.String, false)]
        costCenterCode,

        [TzField("document", TzFieldType.String, false)]
        document,

        [TzField("contraPostingAccount", TzFieldType.String, false)]
        contraPostingAccount
    }

}

/*
 * Lists invoice-related fields as members of one enum, with each field's metadata held in
 * attributes rather than code. The first block, clientGUID to authorizerName, uses TzReference.
 * Each of these names a link field of TzInvoiceFilter, such as partyFID or payMethodFID, and a
 * target field in another table's filter enum. The next block, balance to reminder, uses TzField
 * with a TzCriteriaFilter member, and the last TzField block, originalNum on, passes false in that
 * place. Every member after contraPostingAccount sets its own value, either a number or the name
 * of an earlier member.
 */
using System;

namespace IxtaVik {

    /// <summary>
    /// This type-level attribute ties the enum to TzTable.Invoice; it sits on the type, so reading
    /// the attributes of a single member field will not find it.
    /// </summary>
    [TzSetupTable(TzTable.Invoice, true)]
    public enum TzInvoiceFrnFilter {
        /// <summary>
        /// Members up to contraPostingAccount have no explicit value, so C# numbers them from 0 in
        /// declaration order: clientGUID is 0, clientName 1, and so on up to contraPostingAccount
        /// at 128. Inserting or removing a member in that run shifts every later value and every
        /// alias that names one. clientGUID, and its alias ClientGUID, also equal
        /// default(TzInvoiceFrnFilter), the value of an unset variable of this type.
        /// </summary>
        [TzReference("clientGUID", TzInvoiceFilter.clientFID, TzClientFilter.GUID)]
        clientGUID,

        /// <summary>
        /// Goes through the same link field as clientGUID, TzInvoiceFilter.clientFID; the alias
        /// ClientName near the end shares its value 1.
        /// </summary>
        [TzReference("clientName", TzInvoiceFilter.clientFID, TzClientFilter.name)]
        clientName,

        /// <summary>
        /// This member and the next four (values 2 to 6) go through TzInvoiceFilter.invoiceID into
        /// the transaction filters; fiscalYearName takes its target from TzTransactionFrnFilter,
        /// the other four from TzTransactionFilter.
        /// </summary>
        [TzReference("fiscalYearName", TzInvoiceFilter.invoiceID, TzTransactionFrnFilter.fiscalYearName)]
        fiscalYearName,

        /// <summary>
        /// Unlike the plain references, this one adds an expression string between the name and the
        /// link field, IsNull(&lt;?&gt;, -1), whose fallback argument is -1; isConfirmed and
        /// authorizerName use the same form with other fallbacks.
        /// </summary>
        [TzReference("fiscalYearFID", "IsNull(<?>, -1)", TzInvoiceFilter.invoiceID, TzTransactionFilter.fiscalYearFID)]
        fiscalYearFID,

        /// <summary>
        /// The TzLocalization pairs a number with a default text; the DocDate alias further down
        /// has the same value 4 but none of these attributes, since attributes belong to this field
        /// declaration only.
        /// </summary>
        [TzReference("docDate", TzInvoiceFilter.invoiceID, TzTransactionFilter.docDate)]
        [TzLocalization(34602, "Doc. date")]
        docDate,

        /// <summary>
        /// docNum (value 5) is one of the TzValidationField members, along with partyNum,
        /// freePartyNum, creditorBillerID, seven of the payMethod fields, payTermCode and userName;
        /// the DOC_NUM alias and the $9 entry in TzInvoiceJokers both name this member.
        /// </summary>
        [TzReference("docNum", TzInvoiceFilter.invoiceID, TzTransactionFilter.docNum)]
        [TzDescription("Number of transaction to which invoice linked")]
        [TzValidationField()]
        docNum,

        /// <summary>
        /// Same IsNull form as fiscalYearFID, but the fallback argument here is 1 rather than -1.
        /// </summary>
        [TzReference("isConfirmed", "IsNull(<?>, 1)", TzInvoiceFilter.invoiceID, TzTransactionFilter.isConfirmed)]
        isConfirmed,

        /// <summary>
        /// From here to creditorNoPaymentRun (values 7 to 29) every reference goes through
        /// TzInvoiceFilter.partyFID. The targets mix TzPartyFilter and TzPartyFrnFilter members, so
        /// a new party field has to name the enum that actually declares its target or it will not
        /// compile.
        /// </summary>
        [TzReference("partyNum", TzInvoiceFilter.partyFID, TzPartyFilter.partyNum)]
        [TzLocalization(46502, "Party#")]
        [TzDescription("Number of party to which invoice is linked")]
        [TzValidationField()]
        partyNum,

        /// <summary>
        /// Compare payMethodFreePartyNum (35) below, which names a field of the same name but goes
        /// through payMethodFID instead of partyFID.
        /// </summary>
        [TzReference("freePartyNum", TzInvoiceFilter.partyFID, TzPartyFilter.freePartyNum)]
        [TzDescription("Free Number of party to which invoice is linked")]
        [TzValidationField()]
        freePartyNum,

        [TzReference("creditorBillerID", TzInvoiceFilter.partyFID, TzPartyFrnFilter.creditorBillerID)]
        [TzDescription("Creditor billerID party to which invoice is linked")]
        [TzValidationField()]
        creditorBillerID,

        /// <summary>
        /// partyName (10), partyShortName (12) and partyCity (13) each have a PascalCase alias with
        /// the same value near the end; partyName and partyShortName are also the sources of jokers
        /// $3 and $2 in TzInvoiceJokers.
        /// </summary>
        [TzReference("partyName", TzInvoiceFilter.partyFID, TzPartyFilter.name)]
        partyName,

        /// <summary>
        /// Value 11; the numbered member NormalizedPartyName (412) further down is a separate
        /// value, not an alias of this one.
        /// </summary>
        [TzReference("partyNormalName", TzInvoiceFilter.partyFID, TzPartyFilter.normalName)]
        partyNormalName,

        [TzReference("partyShortName", TzInvoiceFilter.partyFID, TzPartyFilter.shortName)]
        partyShortName,

        [TzReference("partyCity", TzInvoiceFilter.partyFID, TzPartyFilter.city)]
        partyCity,

        /// <summary>
        /// personTitle through personEmail (values 14 to 22) all target TzPartyFrnFilter through
        /// partyFID, and none of them has a PascalCase alias; PersonName and PersonFID below are
        /// separate numbered members.
        /// </summary>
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

        /// <summary>
        /// The debtor/creditor pairs from here through creditorFreeCode (values 24 to 27) each have
        /// a PascalCase alias of the same name near the end, for example DebtorCreditLine is 24.
        /// </summary>
        [TzReference("debtorCreditLine", TzInvoiceFilter.partyFID, TzPartyFrnFilter.debtorCreditLine)]
        debtorCreditLine,

        [TzReference("creditorCreditLine", TzInvoiceFilter.partyFID, TzPartyFrnFilter.creditorCreditLine)]
        creditorCreditLine,

        [TzReference("debtorFreeCode", TzInvoiceFilter.partyFID, TzPartyFrnFilter.debtorFreeCode)]
        debtorFreeCode,

        [TzReference("creditorFreeCode", TzInvoiceFilter.partyFID, TzPartyFrnFilter.creditorFreeCode)]
        creditorFreeCode,

        /// <summary>
        /// debtorNoReminders (28) and creditorNoPaymentRun (29) close the partyFID group and have
        /// no aliases.
        /// </summary>
        [TzReference("debtorNoReminders", TzInvoiceFilter.partyFID, TzPartyFrnFilter.debtorNoReminders)]
        debtorNoReminders,

        [TzReference("creditorNoPaymentRun", TzInvoiceFilter.partyFID, TzPartyFrnFilter.creditorNoPaymentRun)]
        creditorNoPaymentRun,

        /// <summary>
        /// Pay-method references start here: from payMethodName (30) to accountName (52) all go
        /// through TzInvoiceFilter.payMethodFID, except paymentAccountCode (42), which goes through
        /// paymentAccountFID.
        /// </summary>
        [TzReference("payMethodName", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.name)]
        [TzDescription("Name of linked paymethod")]
        [TzValidationField()]
        payMethodName,

        /// <summary>
        /// payMethodAccountCode (31) and accountCode (41) name the same target,
        /// TzPayMethodFrnFilter.accountCode, under two members with different values; only this one
        /// carries a description.
        /// </summary>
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

        /// <summary>
        /// payMethodCurrencyUnit (36) and currencyUnit (51) likewise share the target
        /// TzPayMethodFrnFilter.currencyUnit, but only this one is a validation field.
        /// </summary>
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
        /// accountFID (40) is the member that the AccountFID alias points to; the AccountName alias
        /// points to accountName (52).
        /// </summary>
        [TzReference("accountFID", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.accountFID)]
        accountFID,

        [TzReference("accountCode", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.accountCode)]
        accountCode,

        /// <summary>
        /// The one reference in the pay-method run with another link field, paymentAccountFID, and
        /// the only one that targets TzAccountFrnFilter.
        /// </summary>
        [TzReference("paymentAccountCode", TzInvoiceFilter.paymentAccountFID, TzAccountFrnFilter.code)]
        paymentAccountCode,

        [TzReference("isKCAccount", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.isKCAccount)]
        isKCAccount,

        /// <summary>
        /// currencyFID (44) and currencyCode (45) have the aliases CurrencyFID and CurrencyCode;
        /// currencyCode is also the source of joker $6.
        /// </summary>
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

        [TzReference("currencyUnit", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.currencyUnit)]
        currencyUnit,

        [TzReference("accountName", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.accountName)]
        accountName,

        /// <summary>
        /// vatCode (53) goes through vatFID into TzVATFilter.code; the alias VatCode shares 53,
        /// while VatDescription further down is a separate number.
        /// </summary>
        [TzReference("vatCode", TzInvoiceFilter.vatFID, TzVATFilter.code)]
        vatCode,

        /// <summary>
        /// payTermCode to payTermDescription (54 to 56) go through payTermFID; the alias
        /// PaytermCode equals 54, while PaytermDaysDue (477) and PayTermFID (478) are separate
        /// numbered members, not aliases.
        /// </summary>
        [TzReference("payTermCode", TzInvoiceFilter.payTermFID, TzPayTermFilter.code)]
        [TzDescription("Code of linked payterm")]
        [TzValidationField()]
        payTermCode,

        [TzReference("payTermDueDays", TzInvoiceFilter.payTermFID, TzPayTermFilter.dueDays)]
        payTermDueDays,

        [TzReference("payTermDescription", TzInvoiceFilter.payTermFID, TzPayTermFilter.description)]
        payTermDescription,

        /// <summary>
        /// userName (57) and authorizerName (59) target the same field, TzUserAccountFilter.name,
        /// but through different link fields, userFID and authorizerFID.
        /// </summary>
        [TzReference("userName", TzInvoiceFilter.userFID, TzUserAccountFilter.name)]
        [TzDescription("Name of linked user")]
        [TzValidationField()]
        userName,

        /// <summary>
        /// Goes back to the clientFID link field, so a client-derived field has value 58, apart
        /// from clientGUID and clientName at 0 and 1.
        /// </summary>
        [TzReference("autoDiscountCreditNote", TzInvoiceFilter.clientFID, TzClientFrnFilter.autoDiscountCreditNote)]
        autoDiscountCreditNote,

        /// <summary>
        /// The third IsNull variant, with a quoted literal as its fallback; the alias
        /// AuthorizerName equals 59, while AuthorizerFID (149) is a separate number.
        /// </summary>
        [TzReference("authorizerName", "IsNull(<?>, '')", TzInvoiceFilter.authorizerFID, TzUserAccountFilter.name)]
        [TzDescription("Name of authorizer")]
        authorizerName,

        /// <summary>
        /// From balance (60) to reminder (107) each member uses TzField with a name string, a
        /// TzFieldType and a TzCriteriaFilter member instead of a reference. Most criteria names
        /// are invoice_ plus the field name, but not all, for example currentReminder uses
        /// invoice_ReminderLevel and contraAccount uses invoice_PaymentAccount.
        /// </summary>
        [TzField("balance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_ConfirmedBalance)]
        balance,

        [TzField("balanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_ConfirmedBalanceFC)]
        balanceFC,

        /// <summary>
        /// FC twins mostly follow their base member by one, as balance 60 and balanceFC 61 do.
        /// customBalanceNoValuation (63) sits between customBalance (62) and customBalanceFC (64),
        /// and periodBalanceNoValuation (73) comes after periodBalanceFC (72).
        /// </summary>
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

        /// <summary>
        /// valuationBalance (69) has the alias ValuationBalance, but valuationBalanceFC (70) has
        /// none.
        /// </summary>
        [TzField("valuationBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_valuationBalance)]
        valuationBalance,

        [TzField("valuationBalanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_valuationBalanceFC)]
        valuationBalanceFC,

        /// <summary>
        /// periodBalance (71) and periodBalanceFC (72) are both aliased, as PeriodBalance and
        /// PeriodBalanceFC.
        /// </summary>
        [TzField("periodBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_PeriodBalance)]
        periodBalance,

        [TzField("periodBalanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_PeriodBalanceFC)]
        periodBalanceFC,

        [TzField("periodBalanceNoValuation", TzFieldType.Decimal0, TzCriteriaFilter.invoice_PeriodBalance_no_valuation)]
        periodBalanceNoValuation,

        /// <summary>
        /// notPaidAmount (74) has no FC twin, unlike the balances around it.
        /// </summary>
        [TzField("notPaidAmount", TzFieldType.Decimal0, TzCriteriaFilter.invoice_NotPaidAmount)]
        notPaidAmount,

        [TzField("accruedBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_AccruedBalance)]
        accruedBalance,

        [TzField("accruedBalanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_AccruedBalanceFC)]
        accruedBalanceFC,

        [TzField("prepayedBalance", TzFieldType.Decimal0, TzCriteriaFilter.invoice_PrepayedBalance)]
        prepayedBalance,

        /// <summary>
        /// The name string here matches the member name, like most other fields in this
        /// enum.
        /// </summary>
        [TzField("prepayedBalanceFC", TzFieldType.Decimal0, TzCriteriaFilter.invoice_PrepayedBalanceFC)]
        prepayedBalanceFC,

        /// <summary>
        /// currentReminder (79) is an Integer0 field with the alias CurrentReminder; reminder (107)
        /// below is a separate field of type False.
        /// </summary>
        [TzField("currentReminder", TzFieldType.Integer0, TzCriteriaFilter.invoice_ReminderLevel)]
        currentReminder,

        [TzField("inPaymentNum", TzFieldType.Integer0, TzCriteriaFilter.invoice_inPaymentNum)]
        inPaymentNum,

        [TzField("inPaymentRunNum", TzFieldType.Integer0, TzCriteriaFilter.invoice_inPaymentRunNum)]
        inPaymentRunNum,

        [TzField("discountPercent", TzFieldType.Decimal0, TzCriteriaFilter.invoice_DiscountPrecent)]
        discountPercent,

        /// <summary>
        /// contraAccount (83) is typed Integer1m, as are postingsVatFID (100) and originalNum
        /// (108); the other integer fields here use Integer0.
        /// </summary>
        [TzField("contraAccount", TzFieldType.Integer1m, TzCriteriaFilter.invoice_PaymentAccount)]
        contraAccount,

        [TzField("withinDays", TzFieldType.Integer0, TzCriteriaFilter.invoice_WithinDays)]
        withinDays,

        [TzField("maxWithinDays", TzFieldType.Integer0, TzCriteriaFilter.invoice_MaxWithinDays)]
        maxWithinDays,

        /// <summary>
        /// The name string isExist differs from the member name isPaymentExist (86), so the string
        /// and the enum name do not match for this field; maxLinkedPostingDate below differs in the
        /// same way.
        /// </summary>
        [TzField("isExist", TzFieldType.False, TzCriteriaFilter.invoice_IsUsedInPayments)]
        isPaymentExist,

        [TzField("isPaymentExistNoValuation", TzFieldType.False, TzCriteriaFilter.invoice_IsUsedInPayments_NoValuation)]
        isPaymentExistNoValuation,

        /// <summary>
        /// isPaymentExist to isOpen (86 to 89) and hasAccrual to reminder (105 to 107) are typed
        /// TzFieldType.False; withWarnings (116) is the only member typed True.
        /// </summary>
        [TzField("isPaymentRunExist", TzFieldType.False, TzCriteriaFilter.invoice_IsUsedInPaymentRun)]
        isPaymentRunExist,

        [TzField("isOpen", TzFieldType.False, TzCriteriaFilter.invoice_isOpen)]
        isOpen,

        /// <summary>
        /// totalDiscountAmount (90) and totalWriteOffAmount (91) are plain Decimal0 totals without
        /// FC twins.
        /// </summary>
        [TzField("totalDiscountAmount", TzFieldType.Decimal0, TzCriteriaFilter.invoice_DiscountAmount)]
        totalDiscountAmount,

        [TzField("totalWriteOffAmount", TzFieldType.Decimal0, TzCriteriaFilter.invoice_WriteOffAmount)]
        totalWriteOffAmount,

        /// <summary>
        /// lastReminderDate (92) and inPaymentDate (93) use DateMin, while the other date fields,
        /// values 94 to 97 and 99, use Date.
        /// </summary>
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

        /// <summary>
        /// inPaymentID (98) and clearInvoiceID (124) are the two Guid-typed fields.
        /// </summary>
        [TzField("inPaymentID", TzFieldType.Guid, TzCriteriaFilter.invoice_inPaymentID)]
        inPaymentID,

        /// <summary>
        /// The name string is maxLinkedPosting, without the Date suffix of the member name
        /// maxLinkedPostingDate (99).
        /// </summary>
        [TzField("maxLinkedPosting", TzFieldType.Date, TzCriteriaFilter.invoice_MaxLinkedPosting)]
        maxLinkedPostingDate,

        /// <summary>
        /// The postingsVat group runs from 100 to 104; only the FID member is an integer, and the
        /// other four are Decimal0.
        /// </summary>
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
        /// From originalNum (108) to contraPostingAccount (128), TzField ends with false in place
        /// of a TzCriteriaFilter member, so these 21 fields name no criteria filter; originalNum is
        /// also the only one of them with a TzLocalization.
        /// </summary>
        [TzField("originalNum", TzFieldType.Integer1m, false)]
        [TzLocalization(536021, "Original Inv#")]
        originalNum,

        [TzField("isGenerated", TzFieldType.False, false)]
        isGenerated,

        [TzField("isRecurrentGenerated", TzFieldType.False, false)]
        isRecurrentGenerated,

        /// <summary>
        /// selected is 111 and toPay 112; the alias ToPay equals 112, while ToPayKC (622) is a
        /// separate number.
        /// </summary>
        [TzField("selected", TzFieldType.False, false)]
        selected,

        [TzField("toPay", TzFieldType.Decimal0, false)]
        toPay,

        /// <summary>
        /// newTotalAmount (113), newExchangeRate (114) and newTotalAmountFC (115) are Decimal0
        /// fields with no aliases.
        /// </summary>
        [TzField("newTotalAmount", TzFieldType.Decimal0, false)]
        newTotalAmount,

        [TzField("newExchangeRate", TzFieldType.Decimal0, false)]
        newExchangeRate,

        [TzField("newTotalAmountFC", TzFieldType.Decimal0, false)]
        newTotalAmountFC,

        [TzField("withWarnings", TzFieldType.True, false)]
        withWarnings,

        [TzField("checkDuplication", TzFieldType.False, false)]
        checkDuplication,

        /// <summary>
        /// The only field given two extra integer arguments, 0 and 64, between the type and false;
        /// the other String fields pass only the name, type and false.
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

        /// <summary>
        /// Last implicitly numbered member, value 128. A member added without a value anywhere
        /// before AccountDate would take 129, the same as AccountDate; C# allows duplicate enum
        /// values, so that would compile without error.
        /// </summary>
        [TzField("contraPostingAccount", TzFieldType.String, false)]
        contraPostingAccount,
        /// <summary>
        /// From here every member sets its value, either a number rising from 129 to 648 or the
        /// name of an earlier member. A name makes the member an alias with the same value and no
        /// attributes of its own: Balance = balance gives 60, so TzInvoiceFrnFilter.Balance ==
        /// TzInvoiceFrnFilter.balance is true, and Enum.GetName for 60 may return either name.
        /// </summary>
        AccountDate = 129,
        AccountDesc = 130,
        /// <summary>
        /// AccountFID equals accountFID (40).
        /// </summary>
        AccountFID = accountFID,
        AccountLogin = 131,
        /// <summary>
        /// AccountName equals accountName (52), not payMethodAccountCode or paymentAccountCode.
        /// </summary>
        AccountName = accountName,
        AccountNumber = 132,
        AccountsCategoriesCode = 133,
        AccountsCategoriesFID = 134,
        AccountsCategoriesName = 135,
        AddressFID = 136,
        AddressReference = 137,
        AddressText = 138,
        AddressType = 139,
        AliasAutoFID = 140,
        AliasManualFID = 141,
        Altered = 142,
        ApprovalCount = 143,
        ApprovalStatus = 144,
        ApprovedAmount = 145,
        ApprovedAmountFC = 146,
        ApprovedByID = 147,
        ASSIGNID = 148,
        AuthorizerFID = 149,
        /// <summary>
        /// AuthorizerName equals authorizerName (59), unlike the numbered AuthorizerFID just above.
        /// </summary>
        AuthorizerName = authorizerName,
        AvailableAmount = 150,
        AvailableAmountFC = 151,
        /// <summary>
        /// Balance equals balance (60), not balanceFC or any custom balance.
        /// </summary>
        Balance = balance,
        BankAccountID = 152,
        BaseCurrencyTotAmount = 153,
        bookingAccountNum = 154,
        BookingDate = 155,
        BookingFID = 156,
        BookingPeriodFID = 157,
        BusinessPartnerFreeNum = 158,
        BusinessPartnerNum = 159,
        CashDiscountAmount = 160,
        CasherID = 161,
        CashMovementFID = 162,
        CashMovementPayMethod = 163,
        CheckBookExpenseGLFID = 164,
        CheckBookIsSecured = 165,
        CheckBookName = 166,
        Checked = 167,
        CheckedByID = 168,
        CheckedDate = 169,
        ClientFID = 170,
        ClientFiscalYearFID = 171,
        /// <summary>
        /// ClientGUID equals clientGUID (0), the enum's default value, and ClientName equals
        /// clientName (1), while ClientFID and ClientNumber are separate numbers.
        /// </summary>
        ClientGUID = clientGUID,
        ClientName = clientName,
        ClientNumber = 172,
        ClientReceivablesResponsibleFID = 173,
        ClosedDate = 174,
        CommentCount = 175,
        CompanyAddress = 176,
        CompanyCity = 177,
        CompanyCondoCity = 178,
        CompanyCondoName = 179,
        CompanyCondoStreet = 180,
        CompanyCondoZIP = 181,
        CompanyContactPersonDept = 182,
        CompanyFID = 183,
        CompanyName = 184,
        CompanyPayAddress = 185,
        CompanyPayCity = 186,
        CompanyPayZIP = 187,
        CompanyZIP = 188,
        CompCurrencyFID = 189,
        CompCurrencyISO = 190,
        CompCurrencyName = 191,
        CompIDBankCategoryFID = 192,
        CompletePayCount = 193,
        CompPictureParty = 194,
        CompSmCompanyContactCPFID = 195,
        ConditionToPayFID = 196,
        ContactFID = 197,
        ContactFiscalYearFID = 198,
        ConvertedInvoiceAmount = 199,
        CostCentreFID = 200,
        CountryReference = 201,
        CountryText = 202,
        CreditOffsetFID = 203,
        CreditorBankAccountFID = 204,
        /// <summary>
        /// CreditorCreditLine equals creditorCreditLine (25); CreditorFreeCode a few lines below
        /// equals creditorFreeCode (27).
        /// </summary>
        CreditorCreditLine = creditorCreditLine,
        CreditorCurrencyFID = 205,
        CreditorDebtorID = 206,
        CreditorESRSubscriberPartMethodFID = 207,
        CreditorFID = 208,
        CreditorFreeCode = creditorFreeCode,
        creditorIban = 209,
        CreditorNameForProtocol = 210,
        CreditorPaymentBlocked = 211,
        CreditorPayMethodAccount = 212,
        CreditorPayMethodBank = 213,
        CreditorPayMethodCompensation = 214,
        CreditorPayMethodFallback = 215,
        CreditorPayMethodFID = 216,
        CreditorPayMethodIBAN = 217,
        CreditorPayMethodTermOfPayment = 218,
        CreditorPayMethodType = 219,
        CreditorPayTermDetailCrDrDays = 220,
        CreditorPayTermDetailCrDrDaysError = 221,
        CreditorPayTermDetailFallback = 222,
        CreditorPayTermDetailMaxDelayDays = 223,
        CreditorPayTermDetailMaxValidDays = 224,
        CreditorPayTermDetailWriteOff1Days = 225,
        CreditorPayTermDetailWriteOff1Percent = 226,
        CreditorPayTermDetailWriteOff2Days = 227,
        CreditorPayTermDetailWriteOff2Percent = 228,
        CreditorVATTreatmentStatus = 229,
        CurISO = 230,
        CurNum = 231,
        Currency = 232,
        /// <summary>
        /// CurrencyCode equals currencyCode (45) and CurrencyFID equals currencyFID (44), while
        /// Currency and currencyIsoCode are separate numbers.
        /// </summary>
        CurrencyCode = currencyCode,
        CurrencyFID = currencyFID,
        currencyIsoCode = 233,
        CurrencyNumberText = 234,
        CurrencyRate = 235,
        /// <summary>
        /// CurrentReminder equals currentReminder (79), while ReminderCount and ReminderDate below
        /// are separate numbers.
        /// </summary>
        CurrentReminder = currentReminder,
        CurrExchDate = 236,
        CustomBalanceAmount = 237,
        CustomBalanceAmountFC = 238,
        CUSTOMEROPENAMOUNT = 239,
        CustomInvoiceDate = 240,
        Day = 241,
        DebAddressFID = 242,
        DEBCOUNTRYID = 243,
        DebtDunningFID = 244,
        DebtorBankAccountFID = 245,
        /// <summary>
        /// DebtorCreditLine equals debtorCreditLine (24); DebtorFreeCode below equals
        /// debtorFreeCode (26).
        /// </summary>
        DebtorCreditLine = debtorCreditLine,
        DebtorCurrencyFID = 246,
        DebtorESRSubscriberPartMethodFID = 247,
        DebtorFID = 248,
        DebtorFreeCode = debtorFreeCode,
        DebtorNameForProtocol = 249,
        DebtorPaymentBlocked = 250,
        DebtorPayMethodFIDCompensation = 251,
        DebtorPayMethodFIDFactoring = 252,
        DebtorPayMethodFIDFallback = 253,
        DebtorPayMethodFIDReturn = 254,
        DebtorPayMethodTermOfPayment = 255,
        DebtorPayTermDetailCrDrDays = 256,
        DebtorPayTermDetailCrDrDaysError = 257,
        DebtorPayTermDetailFallback = 258,
        DebtorPayTermDetailMaxDelayDays = 259,
        DebtorPayTermDetailMaxValidDays = 260,
        DebtorPayTermDetailWriteOff1Days = 261,
        DebtorPayTermDetailWriteOff1Percent = 262,
        DebtorPayTermDetailWriteOff2Days = 263,
        DebtorPayTermDetailWriteOff2Percent = 264,
        DebtorVATTreatmentStatus = 265,
        DefaultCreAccountNum = 266,
        DefaultDebAccountNum = 267,
        DefaultEntryBookAccNum = 268,
        DefaultResultAccountFID = 269,
        DefResAccFiscalYear = 270,
        DeleteRequest = 271,
        DELIVERYCOUNTRYID = 272,
        DepartmentFID = 273,
        DetailCount = 274,
        Discount = 275,
        DiscountAccountFID = 276,
        DiscountAmount = 277,
        DiscountAmountDeductible = 278,
        DiscountAmountEx = 279,
        DiscountAmountFC = 280,
        DiscountDate1 = 281,
        DiscountDate2 = 282,
        DiscountDays = 283,
        DiscountKC = 284,
        DiscountPct = 285,
        DiscountToleranceAmount = 286,
        DiscountToleranceDate = 287,
        DisputeTracking = 288,
        /// <summary>
        /// DOC_NUM equals docNum (5), while DocNumber (294) is a separate numbered member.
        /// </summary>
        DOC_NUM = docNum,
        DocAndLink = 289,
        DocCurrencyCode = 290,
        DocCurrencyFID = 291,
        /// <summary>
        /// DocDate equals docDate (4).
        /// </summary>
        DocDate = docDate,
        DocFID = 292,
        DocFIDFID = 293,
        DocNumber = 294,
        DocType = 295,
        DocumentID = 296,
        DueDate = 297,
        DunningDate = 298,
        DunningLevel = 299,
        DunningProcedureName = 300,
        ECFompReference = 301,
        eInvoiceUID = 302,
        ElectronicArchiveObjectID = 303,
        ElectronicArchiveProvider = 304,
        EMAIL = 305,
        Empty = 306,
        EnteredByID = 307,
        Entry_PIC = 308,
        Entry_SIC = 309,
        Error = 310,
        ESRReference = 311,
        ESRSubscriber = 312,
        ExchangeRate = 313,
        ExchRate = 314,
        ExternalLink = 315,
        ExternCreditor = 316,
        ExternCreditorFreeNumber = 317,
        FAX = 318,
        fidCreditInvoice = 319,
        fidFreePartyNum = 320,
        fidShortDescription = 321,
        fidShowOnPartyPortal = 322,
        fidTotalDebtAmount = 323,
        fidTotalInvoiceAmount = 324,
        fidTotalVatAmount = 325,
        FinancialSection = 326,
        FiscalyearID = 327,
        FiscalYearMerchateDate = 328,
        FiscalYearOfBookingPeriodFID = 329,
        FiscalYearOfClientFID = 330,
        FiscalYearOfForwardingAgency = 331,
        ForeignCurrency = 332,
        ForwardingAgencyFID = 333,
        Free = 334,
        FreeInvoiceNum = 335,
        FreePartyName = 336,
        FreePartyNumber = 337,
        frn_BvrEsrBezugsrefernz = 338,
        frn_ClientID = 339,
        frn_Empty = 340,
        frn_FiNameValue = 341,
        frn_PaymentAdditionalTextAutomaticFlag = 342,
        frn_PersonAddress = 343,
        frn_PersonBankDetails = 344,
        frn_WorkflowStatusValue = 345,
        FY_ = 346,
        GrossExchangeAmount = 347,
        GuaranteeCode = 348,
        GuaranteeReference = 349,
        HasAttachment = 350,
        HasDunnings = 351,
        HasReportTransactionUnpaid = 352,
        HasTransactionLinks = 353,
        IDTimeTrackingStatus = 354,
        ImageSource = 355,
        InterestPercent = 356,
        InvCurrencyDecimalLen = 357,
        InvCurrencyExchangeRateFactor = 358,
        InvCurrencyFID = 359,
        InvCurrencyISO = 360,
        InvCurrencyName = 361,
        InvoiceAmount = 362,
        InvoiceBalance = 363,
        InvoiceCredit = 364,
        InvoiceDate = 365,
        InvoiceDebit = 366,
        invoiceFurtherQuestion = 367,
        InvoiceHasFileAttachment = 368,
        InvoiceNum = 369,
        InvoiceNumBeforeDuplicate = 370,
        InvoiceNumber = 371,
        InvoiceOfferFileName = 372,
        InvoiceSign = 373,
        InvoiceText = 374,
        InvoiceTitleFID = 375,
        InvoiceTotalAmount = 376,
        InvoiceTotalAmountFC = 377,
        InvoiceTyp = 378,
        IP_IsDefaultCurrencyID = 379,
        IP_NameByCIID = 380,
        IP_NameFromCIID = 381,
        IsAuthorized = 382,
        IsBlocked = 383,
        /// <summary>
        /// IsConfirmed equals isConfirmed (6).
        /// </summary>
        IsConfirmed = isConfirmed,
        IsDefaultPostingOpened = 384,
        IsExportedToAbacus = 385,
        IsExportedToHolding = 386,
        IsExportedToHoldingDefLng = 387,
        IsExportedToMandator = 388,
        IsFoInvoice = 389,
        IsInvoice = 390,
        IsPaid = 391,
        isrReferenceNum = 392,
        IsSelfScanner = 393,
        IsWarning = 394,
        ivcs_fy_number = 395,
        JournalType = 396,
        JournalTypeCode = 397,
        JournalTypeText = 398,
        LastPaymentDate = 399,
        LetterText = 400,
        LinkedDebitorInvoiceNum = 401,
        LiquidatedAmount = 402,
        LOCALITY = 403,
        MainPersonFID = 404,
        MandatorForwardingAgency = 405,
        MediumNumber = 406,
        MerchantID = 407,
        ModifyUserID = 408,
        Month = 409,
        NetAmount = 410,
        NetExchangeAmount = 411,
        NormalizedPartyName = 412,
        NoSpecificDate = 413,
        OnCalled = 414,
        OnPrinted = 415,
        OpenAmount = 416,
        OpenItemState = 417,
        OpenStatus = 418,
        OrderFileName = 419,
        OrigInvoiceNumber = 420,
        OutstandingAmount = 421,
        PaidAmount = 422,
        PaidAmountEx = 423,
        Party = 424,
        /// <summary>
        /// PARTY_ is the only alias whose target is itself a numbered member, so it equals Party,
        /// 424.
        /// </summary>
        PARTY_ = Party,
        PartyBalanceAmount = 425,
        PartyBalanceAmountFC = 426,
        /// <summary>
        /// PartyCity equals partyCity (13); PartyName equals partyName (10) and PartyShortName
        /// equals partyShortName (12), while PartyName1, PartyName2 and PartyNumber are separate
        /// numbers.
        /// </summary>
        PartyCity = partyCity,
        PartyCountry = 427,
        PartyFID = 428,
        PartyFIDChain = 429,
        PartyFreeCode = 430,
        PartyFreeNumber = 431,
        PartyFreeNumber1 = 432,
        PartyIDNum = 433,
        PartyInChargeFID = 434,
        PartyLanguage = 435,
        PartyLayout = 436,
        PartyName = partyName,
        PartyName1 = 437,
        PartyName2 = 438,
        PartyNumber = 439,
        PartyPaymentTerm = 440,
        PartyPeriodContract = 441,
        PartyShortName = partyShortName,
        PartyStreet = 442,
        PartyTitle = 443,
        PartyZipCode = 444,
        payDocumentFID = 445,
        PaymentAmount = 446,
        PaymentAmountFC = 447,
        PaymentBlock = 448,
        PaymentConditionReference = 449,
        PaymentControlFID = 450,
        PaymentCount = 451,
        PaymentEffectDate = 452,
        PaymentID = 453,
        PaymentInstructionsReceivers = 454,
        PaymentMethodCode = 455,
        PaymentReason = 456,
        PaymentReference = 457,
        PaymentsAndFiscalization = 458,
        PaymentSchedule = 459,
        PaymentScheduleAmount0 = 460,
        PaymentScheduleAmount1 = 461,
        PaymentScheduleAmount2 = 462,
        PaymentScheduleAmount3 = 463,
        PaymentScheduleDate0 = 464,
        PaymentScheduleDate1 = 465,
        PaymentScheduleDate2 = 466,
        PaymentScheduleDate3 = 467,
        PaymentScheduleLevel0 = 468,
        PaymentScheduleLevel1 = 469,
        PaymentScheduleLevel2 = 470,
        PaymentScheduleLevel3 = 471,
        PaymentStatus = 472,
        paymentTypeFID = 473,
        /// <summary>
        /// PayMethodName equals payMethodName (30).
        /// </summary>
        PayMethodName = payMethodName,
        PayslipPost = 474,
        PayslipPostECF = 475,
        PayslipPostECF_48_boNumber = 476,
        /// <summary>
        /// PaytermCode equals payTermCode (54); the case of its t differs from the member it names.
        /// </summary>
        PaytermCode = payTermCode,
        PaytermDaysDue = 477,
        PayTermFID = 478,
        /// <summary>
        /// PeriodBalance equals periodBalance (71) and PeriodBalanceFC equals periodBalanceFC (72).
        /// </summary>
        PeriodBalance = periodBalance,
        PeriodBalanceFC = periodBalanceFC,
        PersonFID = 479,
        PersonName = 480,
        PFRNID = 481,
        PLAutogroupFID = 482,
        PointSales_Flag = 483,
        PostingAmount = 484,
        PostingAmountFC = 485,
        PostingBalance = 486,
        PostingBalanceFC = 487,
        PostingCustomBalance = 488,
        PostingCustomBalanceFC = 489,
        PostingCustomInvoiceDate = 490,
        PostingSummaryFID = 491,
        POSTOFFICEBOX = 492,
        PriceCat = 493,
        Pricelist = 494,
        ProjectFID = 495,
        PstCount = 496,
        QRIban = 497,
        QRReference = 498,
        ReceivablesResponsiblePersonFID = 499,
        ReceiveVatEstimated = 500,
        ReceiveVatEstimatedMethodFID = 501,
        RelatedTimeRecordFID = 502,
        RemainingAmount = 503,
        RemainingAmountDeductible = 504,
        RemainingAmountEx = 505,
        RemainingBalance = 506,
        ReminderCount = 507,
        ReminderDate = 508,
        RemoteOrderFrequency = 509,
        RemoteOrderPercent = 510,
        RepresentativeFID = 511,
        RepresentativeFID2 = 512,
        Restricted = 513,
        RestrictedByID = 514,
        RevDocNumber = 515,
        RevDocType = 516,
        RoundForeign = 517,
        RoundLocal = 518,
        SalesmanName = 519,
        SalesTaxFreeReason = 520,
        SalutationFID = 521,
        SalutationFID2 = 522,
        SealingLevel = 523,
        SendVatEstimated = 524,
        SendVatEstimatedMethodFID = 525,
        ServicePeriod = 526,
        ShippingCountryRef = 527,
        SmCompanyAddress = 528,
        SmCompanyCity = 529,
        SmCompanyCondoCity = 530,
        SmCompanyCondoName = 531,
        SmCompanyCondoStreet = 532,
        SmCompanyCondoZIP = 533,
        SmCompanyContactPersonDept = 534,
        SmCompanyFID = 535,
        SmCompanyName = 536,
        SmCompanyPayAddress = 537,
        SmCompanyPayCity = 538,
        SmCompanyPayZIP = 539,
        SmCompanyTaxNumber = 540,
        SmCompanyZIP = 541,
        SmPersonRoleName = 542,
        Status = 543,
        STREET = 544,
        SubAccountFreeNum = 545,
        SubAccountName = 546,
        SubAccountNum = 547,
        SubAccountShortName = 548,
        SumLe = 549,
        TermOfDeliveryName = 550,
        TermOfPayName = 551,
        TFT_ACCRUALENDDATE = 552,
        TFT_ACCRUALFINYEAR = 553,
        TFT_ACCRUALPERIOD = 554,
        TFT_ACCRUALSTATE = 555,
        TFT_AGEANCHOR = 556,
        TFT_BOOKEDLINERATE = 557,
        TFT_BOOKEDLINERATEREF = 558,
        TFT_BOOKINGSTATUS = 559,
        TFT_BOOKPERIOD = 560,
        TFT_BOOKSTATE = 561,
        TFT_CASHDISCDATE = 562,
        TFT_CASHDISCDATEEXCEEDED = 563,
        TFT_CASHDISCEXPDATE = 564,
        TFT_CASHDISCEXPDATETXT = 565,
        TFT_CASHDISCPERCENT = 566,
        TFT_CASHDISCWO = 567,
        TFT_CASHDISCWOCHF = 568,
        TFT_CASHDISCWOUSED = 569,
        TFT_CASHDISCWOUSEDCHF = 570,
        TFT_CURRENCY = 571,
        TFT_CURRENCYFID = 572,
        TFT_CURRENCYRATE = 573,
        TFT_CURRENCYUNIT = 574,
        TFT_DATE = 575,
        TFT_DESCRIPTION1 = 576,
        TFT_DESCRIPTION1VALID = 577,
        TFT_DESCRIPTION2 = 578,
        TFT_DESCRIPTION2VALID = 579,
        TFT_DESCRIPTION3 = 580,
        TFT_DESCRIPTION3VALID = 581,
        TFT_DISCEFFECTPERCENT = 582,
        TFT_DISCOUNTPERCENTCASE = 583,
        TFT_DUEDATE = 584,
        TFT_DUEDATEVALID = 585,
        TFT_EXTERNALNUMBER = 586,
        TFT_FINYEAR = 587,
        TFT_INVNUMBEREXPDATE = 588,
        TFT_LINECOUNT = 589,
        TFT_NUMBER = 590,
        TFT_OPENAMOUNT = 591,
        TFT_OPENAMOUNTCHF = 592,
        TFT_OPENAMOUNTWDISC = 593,
        TFT_OPENSTATE = 594,
        TFT_ORIGBOOKPERIOD = 595,
        TFT_ORIGFINYEAR = 596,
        TFT_PERSON = 597,
        TFT_RECEIVEDDATE = 598,
        TFT_RECEIVEDDATETXT = 599,
        TFT_STATE = 600,
        TFT_STATEDATEVALID = 601,
        TFT_STATEDESCRIPTION = 602,
        TFT_TOTALCASHDISC = 603,
        TFT_TOTALCASHDISCCHF = 604,
        TFT_TOTALCASHDISCUSED = 605,
        TFT_TOTALCASHDISCUSEDCHF = 606,
        TFT_TOTALDISCCHF = 607,
        TFT_TOTALDISCUSED = 608,
        TFT_TOTALDISCUSEDCHF = 609,
        TFT_TOTALEXMWST = 610,
        TFT_TOTALEXMWSTCHF = 611,
        TFT_TOTALINCTAX = 612,
        TFT_TOTALINCTAXCHF = 613,
        TFT_TOTALROUNDDIFF = 614,
        TFT_TOTALROUNDDIFFCHF = 615,
        TFT_TOTALTAX = 616,
        TFT_TOTALTAXCHF = 617,
        TFT_TOTALTRANS = 618,
        TFT_TOTALTRANSCHF = 619,
        TitleFID = 620,
        TitleFID2 = 621,
        /// <summary>
        /// ToPay equals toPay (112).
        /// </summary>
        ToPay = toPay,
        ToPayKC = 622,
        Total = 623,
        TotalAmount = 624,
        TotalsBalance = 625,
        TotalsDiscountPercent = 626,
        TotalsDue = 627,
        TotalsPaid = 628,
        TotalTimeTracked = 629,
        TransactionCode = 630,
        TransactionDocDate = 631,
        Type = 632,
        UserLangCode = 633,
        Validated = 634,
        /// <summary>
        /// ValuationBalance equals valuationBalance (69).
        /// </summary>
        ValuationBalance = valuationBalance,
        ValutaDate = 635,
        /// <summary>
        /// VatCode equals vatCode (53).
        /// </summary>
        VatCode = vatCode,
        VatDescription = 636,
        VoucherDate = 637,
        VoucherLFID = 638,
        VoucherNumber = 639,
        WarningLevel = 640,
        withQrVIsr = 641,
        WorkflowStatus = 642,
        WriteOff = 643,
        WriteOffAmount = 644,
        WriteOffAmountDeductible = 645,
        WriteOffAmountEx = 646,
        WriteOffKC = 647,
        /// <summary>
        /// 648 is the highest value in the enum; with the default int underlying type it fits,
        /// unlike the byte-based TzInvoiceStatus.
        /// </summary>
        WriteOffToleranceAmount = 648,
    }

}

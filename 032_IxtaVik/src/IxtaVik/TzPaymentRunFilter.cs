/*
 * Declares two enums for the PaymentRun table, both tagged with TzTable.PaymentRun.
 * TzPaymentRunFilter lists the table's own members: members 0 to 7 carry a TzField column name and
 * type plus a TzDescription, and TzJoin ties paymentRunID to the transaction ID and bankAccountFID
 * to the bank account ID. TzPaymentRunFrnFilter, tagged with isFrn, lists its further values. Most
 * of its TzReference entries start from one of those two joined members and name a member of
 * another filter as the target.
 */
using System;
using TzCommon;

namespace IxtaVik
{
    /// <summary>
    /// Class describes PaymentRunFilter of Obbenix database
    /// </summary>
    [TzSetupTable(TzTable.PaymentRun)]
    public enum TzPaymentRunFilter
    {
        /// <summary>
        /// PaymentRun unique identifier(same as payment and transaction)
        /// </summary>
        [TzDescription(@"PaymentRun unique identifier(same as payment and transaction)", TzRequieredState.requiered), TzField("paymentRunID", TzFieldType.Guid), TzJoin(TzTransactionFilter.transactionID), TzExportField(TzExportFieldKind.AlwaysExportable)]
        paymentRunID = 0,
        /// <summary>
        /// Link to internal Bank Account
        /// </summary>
        [TzDescription(@"Link to internal Bank Account", TzRequieredState.requiered), TzField("bankAccountFID", TzFieldType.Integer1m), TzJoin(TzBankAccountFilter.bankAccountID)]
        bankAccountFID = 1,
        /// <summary>
        /// Date, on which Payment Run was proposed
        /// </summary>
        [TzDescription(@"Date, on which Payment Run was proposed", TzRequieredState.requiered), TzField("valueDate", TzFieldType.Date)]
        valueDate = 2,
        /// <summary>
        /// Shows was Payment Run printed(true = 1)
        /// </summary>
        [TzDescription(@"Shows was Payment Run printed(true = 1)", TzRequieredState.optional), TzField("isPrinted", TzFieldType.False)]
        isPrinted = 3,
        /// <summary>
        /// Shows whether Payment Run was sent (true = 1
        /// </summary>
        [TzDescription(@"Shows whether Payment Run was sent (true = 1", TzRequieredState.optional), TzField("isSent", TzFieldType.False)]
        isSent = 4,
        /// <summary>
        /// Shows whether Payment Run was included to payment order file
        /// </summary>
        [TzDescription(@"Shows whether Payment Run was included to payment order file", TzRequieredState.optional), TzField("isInFile", TzFieldType.False)]
        isInFile = 5,
        /// <summary>
        /// Shows whether Payment Run is instant pain 001 payment
        /// </summary>
        [TzDescription(@"Shows whether Payment Run is instant pain 001 payment", TzRequieredState.optional), TzField("isInstant", TzFieldType.False)]
        isInstant = 6,
        /// <summary>
        /// Date Payment Run was sent on
        /// </summary>
        [TzDescription(@"Date Payment Run was sent on", TzRequieredState.requiered), TzField("sentDate", TzFieldType.Date)]
        sentDate = 7,
        /// <summary>
        /// Members from here on carry no attributes and take explicit values 8 to 25 among aliases.
        /// A new member needs an unused value, because repeating a taken value silently makes it an
        /// alias.
        /// </summary>
        ATFID = 8,
        CURRENCY_FID = 9,
        DATECOMPLETED = 10,
        defaultBankAccountFID = 11,
        flt_All = 12,
        flt_PaymentOrderDetailFID = 13,
        ID = 14,
        ISBATCH = 15,
        isBOS = 16,
        isCAS = 17,
        IsFileCreated = 18,
        ISINSTALLMENT = 19,
        /// <summary>
        /// IsPrinted, IsSent, PaymentRunID, SentDate and ValueDate share values with the attributed
        /// lowercase members but are separate fields with no attributes. Reflection therefore finds
        /// TzField only under the lowercase names, and ToString on a shared value may return either
        /// name.
        /// </summary>
        IsPrinted = isPrinted,
        IsSent = isSent,
        PaymentID = 20,
        PaymentRunID = paymentRunID,
        paymentrunTransactionID = 21,
        PublishPaymentsToNextSoft = 22,
        SentDate = sentDate,
        /// <summary>
        /// TransactionFID is 23, and transactionFID and tzTransactionFID alias it. TransactionID
        /// (25) and transactionGUID (24) are distinct values.
        /// </summary>
        TransactionFID = 23,
        transactionFID = TransactionFID,
        transactionGUID = 24,
        TransactionID = 25,
        tzTransactionFID = TransactionFID,
        ValueDate = valueDate,
    };

    /// <summary>
    /// Marks the same PaymentRun table with isFrn: true. Most members reach their values through a
    /// TzReference that starts from a TzPaymentRunFilter member.
    /// </summary>
    [TzSetupTable(TzTable.PaymentRun, isFrn: true)]
    public enum TzPaymentRunFrnFilter
    {

        /// <summary>
        /// clientFID, fiscalYearFID, docDate, paymentNum, isDeleted and valutaDatum all start from
        /// paymentRunID, the member joined to the transaction ID, and target transaction filter
        /// members.
        /// </summary>
        [TzReference("clientFID", TzPaymentRunFilter.paymentRunID, TzTransactionFrnFilter.clientFID)]
        clientFID = 0,
        [TzReference("fiscalYearFID", TzPaymentRunFilter.paymentRunID, TzTransactionFilter.fiscalYearFID)]
        fiscalYearFID = 1,
        /// <summary>
        /// bankName through bankAccountAccountNumber start from bankAccountFID. bankName,
        /// bankAccountName and paymentNum are the only members here marked TzValidationField with a
        /// TzDescription.
        /// </summary>
        [TzReference("bankName", TzPaymentRunFilter.bankAccountFID, TzBankAccountFrnFilter.bankName), TzDescription(@"Name of linked bank", TzRequieredState.optional), TzValidationField]
        bankName = 2,
        [TzReference("bankAccountName", TzPaymentRunFilter.bankAccountFID, TzBankAccountFilter.name), TzDescription(@"Name of linked bank account", TzRequieredState.optional), TzValidationField]
        bankAccountName = 3,
        [TzReference("bankConnectionSettingsFID", TzPaymentRunFilter.bankAccountFID, TzBankAccountFilter.bankConnectionSettingsFID)]
        bankConnectionSettingsFID = 4,
        [TzReference("bankAccountIban", TzPaymentRunFilter.bankAccountFID, TzBankAccountFilter.iban)]
        bankAccountIban = 5,
        [TzReference("bankAccountTypeFID", TzPaymentRunFilter.bankAccountFID, TzBankAccountFilter.bankAccountTypeFID)]
        bankAccountTypeFID = 6,
        [TzReference("bankAddress", TzPaymentRunFilter.bankAccountFID, TzBankAccountFrnFilter.bankAddress)]
        bankAddress = 7,
        [TzReference("bankCity", TzPaymentRunFilter.bankAccountFID, TzBankAccountFrnFilter.bankCity)]
        bankCity = 8,
        [TzReference("bankZipCode", TzPaymentRunFilter.bankAccountFID, TzBankAccountFrnFilter.bankZipCode)]
        bankZipCode = 9,
        [TzReference("bankAccountAccountNumber", TzPaymentRunFilter.bankAccountFID, TzBankAccountFilter.accountNum)]
        bankAccountAccountNumber = 10,
        [TzReference("docDate", TzPaymentRunFilter.paymentRunID, TzTransactionFilter.docDate)]
        docDate = 11,
        [TzReference("paymentNum", TzPaymentRunFilter.paymentRunID, TzTransactionFilter.docNum), TzDescription(@"Number of linked transaction", TzRequieredState.optional), TzValidationField]
        paymentNum = 12,
        /// <summary>
        /// isGeneratedOriginalID, fee, rate and invoiceCurrencyFID are declared with TzField and a
        /// false third argument, with no TzReference path.
        /// </summary>
        [TzField("isGeneratedOriginalID", TzFieldType.False, false)]
        isGeneratedOriginalID = 13,
        [TzReference("isDeleted", TzPaymentRunFilter.paymentRunID, TzTransactionFilter.isDeleted)]
        isDeleted = 14,
        /// <summary>
        /// valutaDatum targets the same TzTransactionFilter.docDate as docDate, under another
        /// column name.
        /// </summary>
        [TzReference("valutaDatum", TzPaymentRunFilter.paymentRunID, TzTransactionFilter.docDate)]
        valutaDatum = 15,
        /// <summary>
        /// latestState, isAccepted, latestBankMessage and latestIsSent pair a TzField with a
        /// TzCriteriaFilter entry whose name starts with paymentRun_.
        /// </summary>
        [TzField("latestState", TzFieldType.Integer0, TzCriteriaFilter.paymentRun_latestState)]
        latestState = 16,
        [TzField("isAccepted", TzFieldType.Integer0, TzCriteriaFilter.paymentRun_isAccepted)]
        isAccepted = 17,
        [TzField("latestBankMessage", TzFieldType.String, TzCriteriaFilter.paymentRun_latestBankMessage)]
        latestBankMessage = 18,
        [TzField("latestIsSent", TzFieldType.False , TzCriteriaFilter.paymentRun_latestisSent)]
        latestIsSent = 19,
        [TzField("fee", TzFieldType.Decimal0, false)]
        fee = 20,
        [TzField("rate", TzFieldType.Decimal1, false)]
        rate = 21,
        [TzField("invoiceCurrencyFID", TzFieldType.Integer1m, false)]
        invoiceCurrencyFID = 22,
        /// <summary>
        /// From here on, members have no attributes. ClientFID, DocDate and IsDeleted alias 0, 11
        /// and 14, and the rest take 23 to 31.
        /// </summary>
        AddressID = 23,
        All = 24,
        ClientFID = clientFID,
        DocDate = docDate,
        FiscalyearID = 25,
        frn_All = 26,
        IsDeleted = isDeleted,
        ISFORVERIFY = 27,
        paymentrunFrnClientRef = 28,
        paymentrunFrnIsPRO = 29,
        pmrt_fy_number = 30,
        Processed = 31,
    };
}

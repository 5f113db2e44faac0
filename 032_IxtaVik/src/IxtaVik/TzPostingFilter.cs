using System;
using TzCommon;

namespace IxtaVik
{
    /// <summary>
    /// Represents Posting db table for Obbenix
    /// </summary>
    [TzSetupTable(TzTable.Posting)]
    public enum TzPostingFilter
    {
        /// <summary>
        /// Posting unique identifier
        /// </summary>
        [TzDescription(@"Posting unique identifier", TzRequieredState.optional), TzField("postingID", TzFieldType.Guid)]
        postingID = 0,
        /// <summary>
        /// Link to transaction
        /// </summary>
        [TzDescription(@"Link to transaction", TzRequieredState.requiered), TzField("transactionFID", TzFieldType.Guid), TzJoin(TzTransactionFilter.transactionID), TzExportField(TzExportFieldKind.AlwaysExportable)]
        transactionFID = 1,
        /// <summary>
        /// Link to invoice(for invoice and payment transaction) 
        /// </summary>
        [TzDescription(@"Link to invoice(for invoice and payment transaction) ", TzRequieredState.both), TzField("invoiceFID", TzFieldType.Guid), TzJoin(TzInvoiceFilter.invoiceID), TzPostingInvoiceValidationInfo]
        invoiceFID = 2,
        /// <summary>
        /// Link to account
        /// </summary>
        [TzDescription(@"Link to account", TzRequieredState.requiered), TzField("accountFID", TzFieldType.Integer1m), TzJoin(TzAccountFilter.accountID)]
        accountFID = 3,
        /// <summary>
        /// Link to contra account if  = -1 then 'Div.'
        /// </summary>
        [TzDescription(@"Link to contra account if  = -1 then 'Div.'", TzRequieredState.both), TzField("contraAccountFID", TzFieldType.Integer1m), TzJoin(TzAccountFilter.accountID, tableAlias: "Contra")]
        contraAccountFID = 4,
        /// <summary>
        /// Link to cost center
        /// </summary>
        [TzDescription(@"Link to cost center", TzRequieredState.both), TzField("costCenterFID", TzFieldType.Integer1m), TzJoin(TzCostCenterFilter.costcenterID), TzPostingCostCenterValidationInfo]
        costCenterFID = 5,
        /// <summary>
        /// Link to vat
        /// </summary>
        [TzDescription(@"Link to vat", TzRequieredState.both), TzField("vatFID", TzFieldType.Integer1m), TzJoin(TzVATFilter.vatID), TzPostingVATValidationInfo]
        vatFID = 6,
        /// <summary>
        /// Link to VAT account
        /// </summary>
        [TzDescription(@"Link to VAT account", TzRequieredState.both), TzField("vatAccountFID", TzFieldType.Integer1m), TzJoin(TzAccountFilter.accountID, tableAlias: "VAT")]
        vatAccountFID = 7,
        /// <summary>
        /// Link to  VAT acquisition account
        /// </summary>
        [TzDescription(@"Link to  VAT acquisition account", TzRequieredState.both), TzField("vatAcquisitionAccountFID", TzFieldType.Integer1m), TzJoin(TzAccountFilter.accountID, tableAlias: "AcqVAT")]
        vatAcquisitionAccountFID = 8,

        /// <summary>
        /// Type of posting(Compound = 1, Invoice = 2, Payment = 3, WriteOff = 4, Discount = 5, Fee = 6, Difference = 7)
        /// </summary>
        [TzDescription(@"Type of posting(Compound = 1, Invoice = 2, Payment = 3, WriteOff = 4, Discount = 5, Fee = 6, Difference = 7)", TzRequieredState.requiered), TzField("postingTypeFID", TzFieldType.Integer1m),]
        postingTypeFID = 9,
        /// <summary>
        /// Amount of posting
        /// </summary>
        [TzDescription(@"Amount of posting", TzRequieredState.requiered), TzField("amount", TzFieldType.Decimal0), TzLocalization(258002, "amount", null)]
        amount = 10,
        /// <summary>
        /// Amount of posting in foreign currency
        /// </summary>
        [TzDescription(@"Amount of posting in foreign currency", TzRequieredState.requiered), TzField("fcAmount", TzFieldType.Decimal0), TzLocalization(258003, "FC amount", null)]
        fcAmount = 11,
        /// <summary>
        /// Exchange rate of posting (If posting in foreign currency)
        /// </summary>
        [TzDescription(@"Exchange rate of posting (If posting in foreign currency)", TzRequieredState.both), TzField("exchangeRate", TzFieldType.Decimal1), TzLocalization(34613, "Exch. rate", null)]
        exchangeRate = 12,
        /// <summary>
        /// VAT amount of posting
        /// </summary>
        [TzDescription(@"VAT amount of posting", TzRequieredState.both), TzField("vatAmount", TzFieldType.Decimal0)]
        vatAmount = 13,
        /// <summary>
        /// VAT amount of posting in foreign currency
        /// </summary>
        [TzDescription(@"VAT amount of posting in foreign currency", TzRequieredState.both), TzField("vatFcAmount", TzFieldType.Decimal0)]
        vatFcAmount = 14,
        /// <summary>
        /// VAT percent 
        /// </summary>
        [TzDescription(@"VAT percent", TzRequieredState.both), TzField("vatPercent", TzFieldType.Decimal0)]
        vatPercent = 15,
        /// <summary>
        /// VAT Quote
        /// </summary>
        [TzDescription(@"VAT Quote", TzRequieredState.both), TzField("vatQuote", TzFieldType.Decimal100)]
        vatQuote = 16,
        /// <summary>
        /// Posting text
        /// </summary>
        [TzDescription(@"Posting text", TzRequieredState.optional), TzField("text", TzFieldType.String, 0, 255), TzAnonymizedField]
        text = 17,
        /// <summary>
        /// Free code of posting
        /// </summary>
        [TzDescription(@"Free code of posting", TzRequieredState.optional), TzField("freeCode", TzFieldType.String, 0, 13), TzLocalization(34619, "Free Code", null), TzAnonymizedField]
        freeCode = 18,
        /// <summary>
        /// Shows is posting debit (true = 1) or credit (false = 0)
        /// </summary>
        [TzDescription(@"Shows is posting debit (true = 1) or credit (false = 0)", TzRequieredState.requiered), TzField("isDebit", TzFieldType.False)]
        isDebit = 19,
        /// <summary>
        /// Is VAT amount included or not 
        /// </summary>
        [TzDescription(@"Is VAT amount included or not", TzRequieredState.optional), TzField("isInclusive", TzFieldType.False)]
        isInclusive = 20,
        /// <summary>
        /// Whether posting invisible used for recurrent transaction 
        /// </summary>
        [TzDescription(@"Whether posting invisible used for recurrent transaction", TzRequieredState.optional), TzField("isInvisible", TzFieldType.False)]
        isInvisible = 21,
        /// <summary>
        /// Index of posting within transaction
        /// </summary>
        [TzDescription(@"Index of posting within transaction", TzRequieredState.both), TzField("postingIndex", TzFieldType.Integer0)]
        postingIndex = 22,
    };
}

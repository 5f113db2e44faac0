/*
 * Flat row for listing one posting alongside transaction, account, VAT, cost-center, party and
 * invoice fields. Every value-typed field is Nullable, so a missing value reads as null rather
 * than 0 or DateTime.MinValue. Readers must check HasValue or use ?? before doing arithmetic.
 * Unlike Posting, the gross, display and debit/credit amounts here are stored fields, not computed
 * ones. Nothing keeps them in step with amount, vatAmount or isDebit.
 */
namespace NorteNix.Models
{
    using System;
    
    public class PostingDataView
    {
        /// <summary>
        /// Nullable&lt;T&gt; is the long form of T?, and both name the same type.
        /// </summary>
        public Nullable<System.Guid> postingID { get; set; }
        public Nullable<System.Guid> transactionFID { get; set; }
        public Nullable<System.Guid> invoiceFID { get; set; }
        public Nullable<int> vatFID { get; set; }
        public Nullable<int> costCenterFID { get; set; }
        public Nullable<int> currencyFID { get; set; }
        public Nullable<decimal> amount { get; set; }
        public Nullable<decimal> fcAmount { get; set; }
        public Nullable<decimal> vatFcAmount { get; set; }
        public Nullable<bool> isDebit { get; set; }
        public Nullable<decimal> grossAmount { get; set; }
        public Nullable<int> personRoleFID { get; set; }
        public Nullable<int> postingIndex { get; set; }
        public Nullable<int> docNum { get; set; }
        public Nullable<System.DateTime> docDate { get; set; }
        public string docType { get; set; }
        public string accountCode { get; set; }
        /// <summary>
        /// A string code here, while Posting carries contraAccountFID as an int.
        /// </summary>
        public string contraAccount { get; set; }
        public string costCenterCode { get; set; }
        public Nullable<int> partyNum { get; set; }
        public Nullable<int> invoiceNum { get; set; }
        public string text { get; set; }
        /// <summary>
        /// Debit and credit each get their own field here, whereas Posting carries a single amount
        /// with an isDebit flag.
        /// </summary>
        public Nullable<decimal> debitGrossAmount { get; set; }
        public Nullable<decimal> creditGrossAmount { get; set; }
        public Nullable<decimal> debitDisplayAmount { get; set; }
        public Nullable<decimal> creditDisplayAmount { get; set; }
        public Nullable<decimal> vatAmount { get; set; }
        public string vatCode { get; set; }
        public string currencyCode { get; set; }
        public Nullable<decimal> grossFcAmount { get; set; }
        public Nullable<decimal> exchangeRate { get; set; }
        public string freeCode { get; set; }
        public string userName { get; set; }
        public Nullable<System.DateTime> modifyDate { get; set; }
        public Nullable<bool> isConfirmed { get; set; }
        public Nullable<bool> isInvisible { get; set; }
        public Nullable<decimal> vatPercent { get; set; }
        public Nullable<System.DateTime> invoiceDate { get; set; }
        public string partyName { get; set; }
        public Nullable<int> transactionTypeFID { get; set; }
        public string freeInvoiceNum { get; set; }
        public string freePartyNum { get; set; }
        public Nullable<decimal> debitFcAmount { get; set; }
        public Nullable<decimal> creditFcAmount { get; set; }
        public Nullable<int> accountFID { get; set; }
        public Nullable<int> vatAccountFID { get; set; }
        public Nullable<int> userFID { get; set; }
        public Nullable<int> postingTypeFID { get; set; }
        public Nullable<bool> isDeleted { get; set; }
        public Nullable<bool> hasAnyDocument { get; set; }
        public Nullable<bool> isInCostCenterTransaction { get; set; }
    }
}

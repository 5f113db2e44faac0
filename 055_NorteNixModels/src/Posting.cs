/*
 * Plain data holder for one posting line, with four computed amounts. grossAmount adds vatAmount
 * to amount unless vatPercent is exactly 100, and grossFcAmount does the same with fcAmount and
 * vatFcAmount. displayAmount and displayFcAmount return the gross figure when isInclusive is set
 * and the net one otherwise. The constructor starts the account and VAT keys at -1, postingTypeFID
 * at 1 and exchangeRate at 1.
 */
namespace NorteNix.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class Posting
    {
        public Guid id { get; set; }
        public Guid transactionFID { get; set; }
        public Guid invoiceFID { get; set; }
        [Required]
        public int accountFID { get; set; }
        public int contraAccountFID { get; set; }
        public int vatFID { get; set; }
        public int vatAccountFID { get; set; }
        public int vatAcquisitionAccountFID { get; set; }
        public int costCenterFID { get; set; }
        public int postingTypeFID { get; set; }
        [Required]
        public decimal amount { get; set; }
        public decimal fcAmount { get; set; }
        public decimal exchangeRate { get; set; }
        public decimal vatAmount { get; set; }
        public decimal vatFcAmount { get; set; }
        public decimal vatPercent { get; set; }
        public decimal vatQuote { get; set; }
        public string text { get; set; }
        public string freeCode { get; set; }
        public bool isDebit { get; set; }
        public bool isInclusive { get; set; }
        public bool isInvisible { get; set; }
        public int postingIndex { get; set; }
        public int partyNum { get; set; }
        public string freepartyNum { get; set; }
        public string partyName { get; set; }
        public int invoiceNum { get; set; }
        public string freeInvoiceNum { get; set; }

        public DateTime invoiceDate { get; set; }
        /// <summary>
        /// These four have no setter, so they are recomputed on every read and cannot be assigned.
        /// </summary>
        public decimal grossAmount { get {
                // Example: amount 100, vatAmount 8.1 and vatPercent 8.1 give 108.1. With
                // vatPercent 100 the result stays 100 whatever vatAmount holds.
                if (vatPercent != 100)
                    return amount + vatAmount;
                return amount;
            } }
        public decimal grossFcAmount { get {
                if (vatPercent != 100)
                    return fcAmount + vatFcAmount;
                return fcAmount;
            } }
        public decimal displayAmount { get {
                // With the figures above, isInclusive true gives 108.1 and false gives 100.
                if (isInclusive)
                    return grossAmount;
                return amount;
            } }
        public decimal displayFcAmount { get {
                if (isInclusive) 
                    return grossFcAmount;
                return fcAmount;
            } }

        public Posting()
        {
            accountFID = -1;
            vatFID = -1;
            vatAccountFID = -1;
            vatAcquisitionAccountFID = -1;
            postingTypeFID = 1;
            costCenterFID = -1;
            contraAccountFID = -1;
            // Starts at 1 rather than the default 0.
            exchangeRate = 1m;
        }
    }
}

/*
 * Plain data holder for an invoice: party, payment method and term, VAT and role keys, dates,
 * numbers, totals, reminder and authorization state, display codes and balances, the payment
 * postings and a Transaction. The constructor creates that Transaction and sets its
 * transactionTypeFID to 3, replacing the 2 that Transaction's own constructor sets. It starts the
 * keys and invoiceNum at -1, personRoleFID at 2 and IsAuthorized at true. payTermFID is not set
 * and stays 0.
 */
namespace NorteNix.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class Invoice
    {
        public Guid id { get; set; }
        public int authorizerFID { get; set; }
        /// <summary>
        /// On these int, DateTime and decimal fields, [Required] is always met, because a value
        /// type is never null. The -1 defaults therefore pass validation.
        /// </summary>
        [Required]
        public int partyFID { get; set; }
        [Required]
        public int payMethodFID { get; set; }
        [Required]
        public int payTermFID { get; set; }
        public int vatFID { get; set; }
        /// <summary>
        /// Range(1,3) limits personRoleFID to 1, 2 or 3, and the constructor's default of 2 lies
        /// inside that range.
        /// </summary>
        [Required]
        [Range(1,3)]
        public int personRoleFID { get; set; }
        [Required]
        public DateTime invoiceDate { get; set; }
        [Required]
        public DateTime dueDate { get; set; }
        public DateTime modifyDate { get; set; }
        [Required]
        public int invoiceNum { get; set; }
        public int reminderLevel { get; set; }
        public string freeInvoiceNum { get; set; }
        public string text { get; set; }
        public string PayslipCode { get; set; }
        [Required]
        public decimal totalAmount { get; set; }
        [Required]
        public decimal totalAmountFC { get; set; }
        public decimal exchangeRate { get; set; }
        public bool IsAuthorized { get; set; }
        public bool noReminders { get; set; }
        public string Remarks { get; set; }
        public int partyNum { get; set; }
        public string partyName { get; set; }
        public string partyShortName { get; set; }
        public string payTermCode { get; set; }

        public string accountCode { get; set; }
        public string currencyCode { get; set; }
        public decimal balance { get; set; }
        public decimal balanceFC { get; set; }
        public string barCode { get; set; }
        public int currentReminderLevel { get; set; }
        /// <summary>
        /// An int here, while Transaction and both invoice data views hold hasDocument as a bool.
        /// </summary>
        public int hasDocument { get; set; }
        public DateTime currentReminderDate { get; set; }
        public List<Posting> paymentPostings { get; set; }
        public Transaction transaction { get; set; }

        public Invoice() : base()
        {
            paymentPostings = new List<Posting>();
            // Created here, so transaction is never null on a fresh invoice, and its postings list
            // starts empty.
            transaction = new Transaction();
            transaction.transactionTypeFID = 3;
            authorizerFID = -1;
            partyFID = -1;
            payMethodFID = -1;
            vatFID = -1;
            personRoleFID = 2;
            invoiceNum = -1;
            IsAuthorized = true;
        }
    }
}

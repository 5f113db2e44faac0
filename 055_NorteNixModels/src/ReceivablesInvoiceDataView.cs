/*
 * Plain data holder that flattens one invoice into a row for listing. It holds ids and numbers,
 * party details, dates, payment term and account codes, totals and balances with their FC
 * counterparts, and notConfirmed balances. It also holds reminder fields, payment-run and bank
 * names, the editing user, and open, deleted, authorized and document flags. With no constructor,
 * its ints start at 0 rather than -1, and its DateTimes at DateTime.MinValue. Compared with
 * PayablesInvoiceDataView it adds lastReminderDate and lacks authorizerName.
 */
namespace NorteNix.Models
{
    using System;
    
    public class ReceivablesInvoiceDataView
    {
        public Guid invoiceID { get; set; }
        public int personRoleFID { get; set; }
        public int inPaymentRunNum { get; set; }
        public int reminderLevel { get; set; }
        public string payslipCode { get; set; }
        public bool noReminders { get; set; }
        public bool isAuthorized { get; set; }
        public int currencyFID { get; set; }
        public decimal notConfirmedBalance { get; set; }
        public decimal notConfirmedBalanceFC { get; set; }
        public int currentReminder { get; set; }
        public string bankName { get; set; }
        public string bankAccountName { get; set; }
        public bool isOpen { get; set; }
        public int invoiceNum { get; set; }
        public string freeInvoiceNum { get; set; }
        public string partyShortName { get; set; }
        public int partyNum { get; set; }
        public DateTime invoiceDate { get; set; }
        public DateTime dueDate { get; set; }
        public string payTermCode { get; set; }
        public string accountCode { get; set; }
        public string text { get; set; }
        public decimal totalAmount { get; set; }
        public decimal balance { get; set; }
        public string currencyCode { get; set; }
        public decimal totalAmountFC { get; set; }
        public decimal balanceFC { get; set; }
        public decimal exchangeRate { get; set; }
        public DateTime modifyDate { get; set; }
        public string userName { get; set; }
        public int docNum { get; set; }
        public int partyFID { get; set; }
        public string freePartyNum { get; set; }
        public string barCode { get; set; }
        public string partyName { get; set; }
        /// <summary>
        /// Not nullable, so a row with no reminder date set reads DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime lastReminderDate { get; set; }
        public bool isDeleted { get; set; }
        public string partyCity { get; set; }
        public DateTime inPaymentDate { get; set; }
        /// <summary>
        /// A bool here, while Invoice holds hasDocument as an int.
        /// </summary>
        public bool hasDocument { get; set; }
    }
}

/*
 * Plain data holder for one posting as listed against an account: document number, type and date,
 * text, account and contra-account codes, debit and credit amounts, VAT figures, a balance, party
 * and invoice references, and the editing user. It declares no constructor, so its ints start at 0
 * rather than -1 as in the models whose constructors set -1. Its DateTimes start at
 * DateTime.MinValue.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace NorteNix.Models
{
    public class BalancePosting
    {
        public Guid transactionFID { get; set; }
        public int docNum { get; set; }
        public string docType { get; set; }
        public DateTime docDate { get; set; }
        public string text { get; set; }
        public string contraAccountCode { get; set; }
        public string accountCode { get; set; }
        public decimal debitAmount { get; set; }
        public decimal creditAmount { get; set; }
        public decimal vatAmount { get; set; }
        public string vatCode { get; set; }
        public decimal vatPercent { get; set; }
        public decimal balance { get; set; }
        public string currencyCode { get; set; }
        public decimal fcAmount { get; set; }
        public decimal exchangeRate { get; set; }
        public decimal debitFcAmount { get; set; }
        public decimal creditFcAmount { get; set; }
        public decimal balanceFC { get; set; }
        public int partyNum { get; set; }
        public string partyName { get; set; }
        public int InvoiceNum { get; set; }
        public string freeInvoiceNum { get; set; }
        public string costCenterCode { get; set; }
        public string userName { get; set; }
        public DateTime modifyDate { get; set; }
        public bool isCFPosting { get; set; }
        public int vatFID { get; set; }
        public int currencyFID { get; set; }
        public int postingTypeFID { get; set; }
        public bool hasAnyDocument { get; set; }
        /// <summary>
        /// Nullable, so this flag can hold three states: null, true or false.
        /// </summary>
        public bool? isInCostCenterTransaction { get; set; }
        public int postingIndex { get; set; }
        /// <summary>
        /// Nests further BalancePosting rows, so instances can form a tree. It stays null until
        /// assigned, so a caller must check it before iterating.
        /// </summary>
        public BalancePosting[] contraPostings { get; set; }
    }
}

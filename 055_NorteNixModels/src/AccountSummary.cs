/*
 * Plain data holder for eight decimal totals: two balances, debit and credit amounts, and their
 * FC-suffixed counterparts. It has no logic or defaults.
 */
namespace NorteNix.Models
{
    public class AccountSummary
    {
        public decimal balanceCF { get; set; }
        public decimal balance { get; set; }
        public decimal debitAmount { get; set; }
        public decimal creditAmount { get; set; }
        public decimal balanceCFFC { get; set; }
        public decimal balanceFC { get; set; }
        public decimal debitFcAmount { get; set; }
        public decimal creditFcAmount { get; set; }
    }
}

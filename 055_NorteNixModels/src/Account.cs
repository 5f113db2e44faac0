/*
 * Plain data holder for one account: keys to other records, a text code and name, flags, and
 * decimal balances with debit and credit totals and posting counts. It has no behaviour beyond the
 * defaults its constructor sets.
 */
namespace NorteNix.Models
{
    public class Account
    {
        public int id { get; set; }
        public int accTypeFID { get; set; }
        /// <summary>
        /// Starts true, so a new account is included unless a caller clears the flag.
        /// </summary>
        public bool inclInValuation { get; set; } = true;
        public int currencyFID { get; set; }
        public int vatFID { get; set; }
        public int costCenterFID { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public bool isMoneyAcc { get; set; }
        public bool isCcRequired { get; set; }
        public bool noDirectPosting { get; set; }
        public bool noAccDetails { get; set; }
        public bool isInactiv { get; set; }
        public decimal balance { get; set; }
        public decimal balanceFC { get; set; }
        public decimal balanceCF { get; set; }
        public decimal balanceCFFC { get; set; }
        public string accountTypeName { get; set; }
        public decimal creditAmount { get; set; }
        public int creditPostingsCount { get; set; }
        public decimal debitAmount { get; set; }
        public int debitPostingsCount { get; set; }
        public decimal startingBalance { get; set; }
        public decimal startingBalanceFC { get; set; }

        /// <summary>
        /// The id and the three key fields start at -1 instead of 0. The other ints and all
        /// decimals keep their default 0.
        /// </summary>
        public Account()
        {
            id = -1;
            currencyFID = -1;
            vatFID = -1;
            costCenterFID = -1;
        }
    }
}

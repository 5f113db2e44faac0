/*
 * Keeps debit and credit as separate Amounts that add and subtract side by side, and ties a
 * balance to the DateRange it covers.
 */
namespace Obbenix.Fa.Shared.Utilities.Balances
{
    public record Balance(Amount Debit, Amount Credit)
    {
        public static Balance Empty { get; } = new(Amount.Empty, Amount.Empty);

        public static Balance operator +(Balance left, Balance right)
        {
            return new Balance(left.Debit + right.Debit, left.Credit + right.Credit);
        }

        /// <summary>
        /// Sides are not netted against each other: (10, 3) minus (4, 5) gives debit 6 and credit
        /// -2.
        /// </summary>
        public static Balance operator -(Balance left, Balance right)
        {
            return new Balance(left.Debit - right.Debit, left.Credit - right.Credit);
        }

        public static Balance CreateDebit(Amount amount)
        {
            return new Balance(amount, Amount.Empty);
        }

        public static Balance CreateCredit(Amount amount)
        {
            return new Balance(Amount.Empty, amount);
        }
    }

    public record BalanceDetla(DateRange DateRange, Balance Balance);
}

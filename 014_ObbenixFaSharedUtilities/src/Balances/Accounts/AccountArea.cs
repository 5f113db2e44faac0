/*
 * Sets how far a balance carried from a date reaches: to Date.MaxValue for the Balance area, and
 * only to Date.EndOfFiscalYear for the Nominal area.
 */
namespace Obbenix.Fa.Shared.Utilities.Balances.Accounts;

public record AccountArea
{
    private AccountArea(Date balanceUntilDate)
    {
        BalanceUntilDate = balanceUntilDate;
    }

    public Date BalanceUntilDate { get; }

    public static AccountArea Balance { get; } = new AccountArea(Date.MaxValue);
    public static AccountArea Nominal { get; } = new AccountArea(Date.EndOfFiscalYear);
}

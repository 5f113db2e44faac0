/*
 * Defines four account kinds by two things: whether debits increase them and which area bounds
 * their balances. It turns a Balance into a signed amount and a signed amount back into a debit or
 * credit. It also builds the date ranges that ledger entries carry.
 */
namespace Obbenix.Fa.Shared.Utilities.Balances.Accounts;

public sealed record AccountType
{
    private bool _isDebitType;
    private AccountArea _accountArea;

    public static AccountType Assets { get; } = new AccountType(1, true, AccountArea.Balance);
    public static AccountType Liabilities { get; } = new AccountType(2, false, AccountArea.Balance);
    public static AccountType Revenue { get; } = new AccountType(3, false, AccountArea.Nominal);
    public static AccountType Costs { get; } = new AccountType(4, true, AccountArea.Nominal);

    private AccountType(int id, bool isDebitType, AccountArea accountArea)
    {
        _isDebitType = isDebitType;
        Id = id;
        _accountArea = accountArea;
    }

    public int Id { get; }

    public Amount CalculateBalanceAmount(Balance balance)
    {
        // For example, debit 100 and credit 30 give 70 on Assets or Costs and -70 on Liabilities
        // or Revenue.
        if (_isDebitType)
            return balance.Debit - balance.Credit;
        return balance.Credit - balance.Debit;
    }

    public Balance GetBalanceFromAmount(Amount value)
    {
        // A positive amount on a debit type, or a non-positive one on a credit type, becomes a
        // debit of its absolute value. For example, -50 on Liabilities gives debit 50.
        if (_isDebitType && value.Positive || !_isDebitType && !value.Positive)
            return Balance.CreateDebit(value.Abs());
        return Balance.CreateCredit(value.Abs());
    }

    public BalanceDetla GetDeltaFromStartingBalance(Amount startingBalance)
    {
        // This uses the same sign rule as GetBalanceFromAmount, but the range starts at
        // Date.MinValue.
        if (_isDebitType && startingBalance.Positive || !_isDebitType && !startingBalance.Positive)
            return new BalanceDetla(CreateBalanceRange(Date.MinValue), Balance.CreateDebit(startingBalance.Abs()));
        return new BalanceDetla(CreateBalanceRange(Date.MinValue), Balance.CreateCredit(startingBalance.Abs()));
    }

    public DateRange CreateBalanceRange(Date dateFrom)
    {
        // The end of the range comes from the area, not from the start date.
        return new DateRange(dateFrom, _accountArea.BalanceUntilDate);
    }
}

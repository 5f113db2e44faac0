/*
 * Keeps one account's balance changes in a dictionary keyed by date. Debits and credits become
 * Balance values, which are added to or subtracted from the entry for their date. A new entry
 * takes its date range from the account type, starting at that date. The starting balance is
 * stored under its own range's start date.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Shared.Utilities.Balances.Accounts;

public class Account
{
    /// <summary>
    /// Each value's DateRange starts at its key: Add and Remove build the range from the same date
    /// they use as the key.
    /// </summary>
    private readonly Dictionary<Date, BalanceDetla> _balanceDeltas = [];
    private AccountType _accountType;

    public Account(int id, AccountType accountType)
    {
        Id = id;
        _accountType = accountType;
    }

    public int Id { get; private set; }

    public void SetStartingBalance(Amount balance)
    {
        var delta = _accountType.GetDeltaFromStartingBalance(balance);
        // This replaces any entry already at that start date, so a second call keeps only the
        // latest starting balance.
        _balanceDeltas[delta.DateRange.DateFrom] = delta;
    }

    public void AddDebit(Date date, Amount amount)
    {
        Add(date, Balance.CreateDebit(amount));
    }

    public void RemovedDebit(Date date, Amount amount)
    {
        Remove(date, Balance.CreateDebit(amount));
    }

    public void AddCredit(Date date, Amount amount)
    {
        Add(date, Balance.CreateCredit(amount));
    }

    public void RemovedCredit(Date date, Amount amount)
    {
        Remove(date, Balance.CreateCredit(amount));
    }

    private void Add(Date date, Balance balance)
    {
        // An existing entry keeps its range, and only its Balance is swapped in through a
        // with-copy.
        if (_balanceDeltas.TryGetValue(date, out var delta))
            _balanceDeltas[date] = delta with {Balance = delta.Balance + balance};
        else
            _balanceDeltas[date] = new BalanceDetla(_accountType.CreateBalanceRange(date), balance);
    }

    private void Remove(Date date, Balance balance)
    {
        // With no entry yet, a removal is stored as Balance.Empty minus the removed balance, so it
        // is recorded as if taken from zero.
        if (_balanceDeltas.TryGetValue(date, out var delta))
            _balanceDeltas[date] = delta with {Balance = delta.Balance - balance};
        else
            _balanceDeltas[date] = new BalanceDetla(_accountType.CreateBalanceRange(date), Balance.Empty - balance);
    }
}

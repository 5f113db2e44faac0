/*
 * Sums the negated inner balances of the accounts assigned to it, so for a mirrored account only
 * the normal-side part is counted; with no accounts it returns the empty balance.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Coas.CoaItems;

public class ResultItem : CoaItemBase
{
    private readonly List<AccountItem> _accounts = new();

    public ResultItem(int id, SignInReporting signInReporting) : base(id, signInReporting)
    {
    }

    public void AddAccounts(params AccountItem[] accounts)
    {
        _accounts.AddRange(accounts);
    }

    internal override BalanceAmount GetInnerBalance(ColumnId columnId)
    {
        if (_accounts.Any() == false)
        {
            return BalanceAmount.Empty;
        }

        return _accounts.Select(x => -x.GetInnerBalance(columnId)).Aggregate((x, y) => x + y);
    }
}

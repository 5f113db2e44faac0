/*
 * Sums the inner balances of its children, so each child's own reporting sign is ignored and only
 * the group's sign is applied to the total.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Coas.CoaItems;

public class GroupItem : CoaItemBase
{
    private readonly List<CoaItemBase> _items = new();
    public GroupItem(int id, SignInReporting signInReporting) : base(id, signInReporting)
    {
    }

    public void AddItems(params CoaItemBase[] items)
    {
        _items.AddRange(items);
    }

    internal override BalanceAmount GetInnerBalance(ColumnId columnId)
    {
        // Aggregate without a seed throws on an empty list, so an empty group returns the empty
        // balance.
        if (_items.Count == 0)
        {
            return BalanceAmount.Empty;
        }

        return _items.Select(x => x.GetInnerBalance(columnId)).Aggregate((x, y) => x + y);
    }
}

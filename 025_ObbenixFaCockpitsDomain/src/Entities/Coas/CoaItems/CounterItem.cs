/*
 * Computes a figure as the sum of its plus items' signed amounts minus the sum of its minus items'
 * amounts; each item uses its own reporting sign, and the counter's own sign is not applied. For
 * example, plus items of 100 and 30 with a minus item of 20 give 110. Nested counters are
 * evaluated recursively, sharing a set of the counters on the current path.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Coas.CoaItems;

public class CounterItem : CoaItemBase
{
    private readonly List<CoaItemBase> _plusItems = new ();
    private readonly List<CoaItemBase> _minusItems = new ();

    public CounterItem(int id, SignInReporting signInReporting) : base(id, signInReporting)
    {
    }

    public void AddPlusItems(params CoaItemBase[] items)
    {
        _plusItems.AddRange(items);
    }

    public void AddMinusItems(params CoaItemBase[] items)
    {
        _minusItems.AddRange(items);
    }

    internal override BalanceAmount GetInnerBalance(ColumnId columnId)
    {
        // A counter has no balance of its own, so a group that includes it gets nothing from it;
        // only GetSignedAmount yields its figure.
        return BalanceAmount.Empty;
    }

    public override Amount GetSignedAmount(ColumnId columnId)
    {
        var visited = new HashSet<CoaItemBase>();
        return GetSignedAmountInternal(columnId, visited);
    }

    private Amount GetSignedAmountInternal(ColumnId columnId, HashSet<CoaItemBase> visited)
    {
        // A counter reached again on the current path, through a cycle,
        // contributes zero.
        if (visited.Contains(this))
        {
            return Amount.Empty;
        }

        visited.Add(this);
        var plusAmount = GetSumAmount(_plusItems, columnId, visited);
        var minusAmount = GetSumAmount(_minusItems, columnId, visited);
        // Removing itself after the walk lets the same counter count again when it is reached by a
        // separate path, so only true cycles are cut.
        visited.Remove(this);

        return plusAmount - minusAmount;
    }

    private Amount GetSumAmount(List<CoaItemBase> items, ColumnId columnId, HashSet<CoaItemBase> visited)
    {
        // Aggregate without a seed throws on an empty sequence, hence the early return.
        if (items.Count == 0)
        {
            return Amount.Empty;
        }

        return items
            .Select(x =>
            {
                if (x is CounterItem counterItem)
                {
                    return counterItem.GetSignedAmountInternal(columnId, visited);
                }

                return x.GetSignedAmount(columnId);
            })
            .Aggregate((x, y) => x + y);
    }
}

using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Coas.CoaItems;

public class AccountItem : CoaItemBase
{
    private readonly Dictionary<ColumnId, ICockpitCell> _cells = new();

    public AccountItem(int id, SignInReporting signInReporting, AccountType accountType) : base(id, signInReporting)
    {
        AccountType = accountType;
    }

    internal bool HasMirror { get; set; }
    internal AccountType AccountType { get; }

    public void AddCells(params ICockpitCell[] cells)
    {
        foreach (var cell in cells)
        {
            _cells[cell.ColumnId] = cell;
        }
    }

    /// <summary>
    /// With a mirror, only a balance on the type's normal side stays on the account (positive for
    /// assets and costs, negative for liabilities and revenue); any other is reported by the mirror.
    /// </summary>
    internal override BalanceAmount GetInnerBalance(ColumnId columnId)
    {
        // if it has mirror than the parent value must be hidden
        var realBalance = GetRealBalance(columnId);
        if (!HasMirror)
        {
            return realBalance;
        }

        var sign = realBalance.GetAmount();
        var onNormalSide = sign.Positive && (AccountType == AccountType.Assets || AccountType == AccountType.Costs) ||
                           sign.Negative && (AccountType == AccountType.Liabilities || AccountType == AccountType.Revenue);

        return !onNormalSide ? BalanceAmount.Empty : realBalance;
    }

    /// <summary>
    /// Ignores mirroring; a column with no cell gives an empty balance.
    /// </summary>
    internal BalanceAmount GetRealBalance(ColumnId columnId)
    {
        if (_cells.TryGetValue(columnId, out var cell))
        {
            return cell.GetValue();
        }

        return BalanceAmount.Empty;
    }
}

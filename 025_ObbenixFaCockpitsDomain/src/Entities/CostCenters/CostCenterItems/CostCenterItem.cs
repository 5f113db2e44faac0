/*
 * Adapts a cockpit cell to the cost-center item contract: each call reads the inner balance and
 * the percentage from the wrapped cell.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.CostCenters.CostCenterItems;

public class CostCenterItem : CostCenterItemBase
{
    private BalanceAmount _balance;
    private readonly ICockpitCell _cell;

    public CostCenterItem(ICockpitCell cell)
    {
        _balance = BalanceAmount.Empty;
        _cell = cell;
    }

    public void SetBalance(BalanceAmount value) => _balance = value;

    public override BalanceAmount GetInnerBalance() => _cell.GetValue();
    public override decimal GetPercentage() => _cell.GetPercentage();
}

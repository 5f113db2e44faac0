/*
 * Declares the two values that every cost-center item must supply: an inner balance and a
 * percentage.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.CostCenters.CostCenterItems;

public abstract class CostCenterItemBase
{
    public abstract BalanceAmount GetInnerBalance();
    public abstract decimal GetPercentage();
}

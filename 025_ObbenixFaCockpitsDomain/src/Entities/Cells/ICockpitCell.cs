using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Cells;

/// <summary>
/// One cell of a cockpit row: the column it belongs to, its balance and its share in percent.
/// </summary>
public interface ICockpitCell
{
    ColumnId ColumnId { get; }
    BalanceAmount GetValue();
    decimal GetPercentage();
    BalanceAmount GetTotal();
}

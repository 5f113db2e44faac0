/*
 * Base for cockpit cells: holds the column id and an optional comparison cell, and derives compare
 * and deviation amounts from the subclass's GetValue. Percentage and total default to zero and
 * empty.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.CockpitRows
{
    public abstract class BaseCockpitCell : ICockpitCell
    {
        public ColumnId ColumnId { get; }
        private BalanceCell _compareCell { get; }

        protected BaseCockpitCell(ColumnId columnId, BalanceCell compareCell)
        {
            ColumnId = columnId;
            _compareCell = compareCell;
        }

        public abstract BalanceAmount GetValue();

        public virtual decimal GetPercentage()
        {
            return decimal.Zero;
        }

        public virtual BalanceAmount GetTotal()
        {
            return BalanceAmount.Empty;
        }

        public Amount GetCompareValue()
        {
            // Without a comparison cell, Amount.Empty is passed to Compare.
            return GetValue().GetAmount()
                .Compare(_compareCell?.GetValue().GetAmount() ?? Amount.Empty);
        }

        public Amount GeDeviation()
        {
            // Subtracts the result of GetCompareValue from this cell's amount, so GetValue runs
            // twice per call.
            return GetValue().GetAmount() - GetCompareValue();
        }
    }
}

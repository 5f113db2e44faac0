/*
 * Cost-center cell whose value is a fixed amount or, when child cells are given, their sum, and
 * which reports that value as a percentage of a given total.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.CockpitRows
{
    public class CostCenterCell : BaseCockpitCell
    {
        private readonly BalanceAmount _balanceAmount;
        private readonly BalanceAmount _totalAmount;
        private readonly IEnumerable<ICockpitCell> _cells;

        public CostCenterCell(BalanceAmount balanceAmount, BalanceAmount totalAmount, IEnumerable<ICockpitCell> cells, ColumnId columnId, BalanceCell compareCell = null) : base(columnId, compareCell)
        {
            _balanceAmount = balanceAmount;
            _totalAmount = totalAmount;
            _cells = cells;
        }

        public override BalanceAmount GetValue()
        {
            // With no child cells the fixed amount is returned; with any child cells it is
            // ignored.
            if (!_cells.Any())
                return _balanceAmount;

            // Child cells are enumerated again on each call, so a lazy sequence is recomputed
            // every time.
            var result = _cells.Aggregate(BalanceAmount.Empty, (x, y) => x + y.GetValue()
            );
            return result;
        }
        public override decimal GetPercentage()
        {
            // A zero total would divide by zero, so the share is reported as zero.
            if (_totalAmount.GetAmount().Value == decimal.Zero)
                return decimal.Zero;

            // Example: value 25 of a total of 200 gives 12.5; Math.Round rounds to two decimals
            // with its default to-even midpoint rule.
            return Math.Round((new decimal(100) * GetValue().GetAmount().Value / _totalAmount.GetAmount().Value), 2);
        }

        public override BalanceAmount GetTotal()
        {
            return _totalAmount;
        }
    }
}

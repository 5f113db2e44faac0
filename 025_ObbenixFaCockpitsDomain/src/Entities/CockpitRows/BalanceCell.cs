/*
 * Cell that returns the fixed balance amount it was built with and has no comparison cell, so its
 * compare value is taken against Amount.Empty.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.CockpitRows
{
    public class BalanceCell : BaseCockpitCell
    {
        private readonly BalanceAmount _balanceAmount;

        public BalanceCell(BalanceAmount balanceAmount, ColumnId columnId)
            : base(columnId, null)
        {
            _balanceAmount = balanceAmount;
        }

        public override BalanceAmount GetValue()
        {
            return _balanceAmount;
        }
    }
}

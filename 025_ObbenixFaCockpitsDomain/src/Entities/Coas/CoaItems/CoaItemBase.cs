/*
 * Subclasses supply a debit/credit inner balance per column, and GetSignedAmount turns it into a
 * signed amount using the item's reporting sign.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Coas.CoaItems;

public abstract class CoaItemBase
{
    protected CoaItemBase(int id, SignInReporting signInReporting)
    {
        SignInReporting = signInReporting;
        Id = id;
    }

    protected SignInReporting SignInReporting { get; }
    public int Id { get; }

    public virtual Amount GetSignedAmount(ColumnId columnId)
    {
        return SignInReporting.GetAmount(GetInnerBalance(columnId));
    }

    internal abstract BalanceAmount GetInnerBalance(ColumnId columnId);
}

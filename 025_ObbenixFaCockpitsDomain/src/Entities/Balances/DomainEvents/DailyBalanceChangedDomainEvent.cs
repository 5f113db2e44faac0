/*
 * Immutable domain event giving a balance's new amount for one date. It matches the annual event
 * but carries a Date instead of a Year, and it has no setters.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances.DomainEvents;

using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

public class DailyBalanceChangedDomainEvent : DomainEvent
{
    public DailyBalanceChangedDomainEvent(
        BalanceId balanceId,
        Date date,
        BalanceAmount balanceAmount)
    {
        BalanceId = balanceId;
        Date = date;
        BalanceAmount = balanceAmount;
    }

    public BalanceId BalanceId { get; }

    public Date Date { get; }

    public BalanceAmount BalanceAmount { get; }
}

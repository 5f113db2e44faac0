/*
 * Immutable domain event giving a balance's new amount for one year. The constructor sets all
 * three properties, and none has a setter, so they cannot change after the event is raised.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances.DomainEvents;

using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

public class AnnualBalanceChangedDomainEvent : DomainEvent
{
    public AnnualBalanceChangedDomainEvent(
        BalanceId balanceId,
        Year year,
        BalanceAmount balanceAmount)
    {
        BalanceId = balanceId;
        Year = year;
        BalanceAmount = balanceAmount;
    }

    public BalanceId BalanceId { get; }

    public Year Year { get; }

    public BalanceAmount BalanceAmount { get; }
}

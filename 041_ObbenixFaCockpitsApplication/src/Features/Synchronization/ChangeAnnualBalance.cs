/*
 * Adds the event's amount to the annual balance row for that balance and year, creating and adding
 * the row first if none exists.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances.DomainEvents;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;

namespace Obbenix.Fa.Cockpits.Application.Features.Synchronization;

internal class ChangeAnnualBalance : INotificationHandler<AnnualBalanceChangedDomainEvent>
{
    private CockpitDbContext _dbContext;

    public ChangeAnnualBalance(CockpitDbContext context)
    {
        _dbContext = context;
    }

    public async Task Handle(AnnualBalanceChangedDomainEvent domainEvent, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync throws if more than one row shares this BalanceId and Year.
        var annualBalance = await _dbContext.AnnualBalances.SingleOrDefaultAsync(
            x => x.BalanceId == domainEvent.BalanceId && x.Year == domainEvent.Year, cancellationToken);

        if (annualBalance == null)
        {
            annualBalance = AnnualBalance.Create(domainEvent.BalanceId, domainEvent.Year);
            _dbContext.AnnualBalances.Add(annualBalance);
        }

        // Runs for found and new rows alike, and this handler makes no SaveChanges call.
        annualBalance.AddBalance(domainEvent.BalanceAmount);
        
    }
}

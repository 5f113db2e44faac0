/*
 * Applies a daily-balance change by loading the DailyBalance for the event's balance and date, or
 * creating and adding one if none exists, then adding the event's amount to it. Changes are only
 * tracked in the context; nothing is saved here.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances.DomainEvents;

namespace Obbenix.Fa.Cockpits.Application.Features.Synchronization;

internal class ChangeDailyBalance : INotificationHandler<DailyBalanceChangedDomainEvent>
{
    private CockpitDbContext context;

    public ChangeDailyBalance(CockpitDbContext context)
    {
        this.context = context;
    }

    public async Task Handle(DailyBalanceChangedDomainEvent domainEvent, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync throws if more than one row matches this balance and date.
        var balance = await context.DailyBalances.SingleOrDefaultAsync(x => x.BalanceId == domainEvent.BalanceId && x.Date == domainEvent.Date, cancellationToken);

        if (balance == null)
        {
            balance = DailyBalance.Create(domainEvent.BalanceId, domainEvent.Date);
            context.DailyBalances.Add(balance);
        }

        balance.AddBalance(domainEvent.BalanceAmount);
    }
}

/*
 * Reacts to a user-group deletion event by removing every hidden-report entry stored for that
 * group key. The handler holds only a scope factory, so it opens its own DI scope per event to get
 * a ReportingDbContext, which is disposed when the method ends.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Reports;

internal class UserGroupDeletedIntegrationEventHandler : IIntegrationEventHandler<UserGroupDeletedIntegrationEvent>
{
    private readonly IServiceScopeFactory _scopeFactory;

    public UserGroupDeletedIntegrationEventHandler(IServiceScopeFactory scopeFactory)
    {
        _scopeFactory = scopeFactory;
    }

    public async Task Handle(UserGroupDeletedIntegrationEvent @event, CancellationToken cancellation)
    {
        using var scope = _scopeFactory.CreateScope();

        var _context = scope.ServiceProvider.GetRequiredService<ReportingDbContext>();
        var groupKey = UserGroupKey.Of(@event.UserGroupKey);

        // ExecuteDeleteAsync runs one bulk delete in the database without loading entities, and a
        // group with no entries simply deletes nothing.
        await _context.UserGroupHiddenReports
           .Where(x => x.UserGroupKey == groupKey)
           .ExecuteDeleteAsync(cancellation);
    }
}

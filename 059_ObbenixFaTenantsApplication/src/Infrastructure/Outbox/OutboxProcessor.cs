using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.Tenants.Application.Application.Common.Interfaces;
using Obbenix.Fa.Tenants.Application.Infrastructure.Persistence;

namespace Obbenix.Fa.Tenants.Application.Infrastructure.Outbox;

/// <summary>
/// Publishes the stored integration events on the event bus, oldest first, one pass at a time.
/// </summary>
internal class OutboxProcessor(IServiceScopeFactory scopeFactory, IEventsBus eventsBus, ILogger logger) : IOutboxProcessor
{
    private readonly SemaphoreSlim _semaphore = new(1, 1);

    /// <summary>
    /// Returns at once; the pass runs in the background and logs its failure.
    /// </summary>
    public void Process(CancellationToken cancellationToken)
    {
        _ = Task.Run(async () =>
        {
            await _semaphore.WaitAsync(cancellationToken);
            try
            {
                await PublishPending(cancellationToken);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "[Tenants] Processing outbox messages failed");
            }
            finally
            {
                _semaphore.Release();
            }
        }, cancellationToken);
    }

    internal async Task PublishPending(CancellationToken cancellationToken)
    {
        using var scope = scopeFactory.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<TenantsDbContext>();
        var messages = await context.OutboxMessages
            .Where(m => m.ProcessedDate == null)
            .OrderBy(m => m.OccurredOn)
            .ToListAsync(cancellationToken);

        foreach (var message in messages)
        {
            var type = Type.GetType(message.Type, throwOnError: true)!;
            // dynamic lets Publish<T> run with the event's own type, which the subscribers are keyed by.
            dynamic integrationEvent = JsonSerializer.Deserialize(message.Data, type)!;
            await eventsBus.Publish(integrationEvent, cancellationToken);

            // Removed only after its handlers finished, so a failed event is published again next pass.
            context.OutboxMessages.Remove(message);
            await context.SaveChangesAsync(cancellationToken);
        }
    }
}

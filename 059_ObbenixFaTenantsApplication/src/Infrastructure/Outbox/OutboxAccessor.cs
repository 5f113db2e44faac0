using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Fa.Tenants.Application.Application.Common.Interfaces;
using Obbenix.Fa.Tenants.Application.Infrastructure.Persistence;

namespace Obbenix.Fa.Tenants.Application.Infrastructure.Outbox;

internal class OutboxAccessor(TenantsDbContext context, IOutboxProcessingTrigger trigger) : IOutbox
{
    public void Add(IntegrationEvent integrationEvent)
    {
        var type = integrationEvent.GetType();
        // Serialized with the runtime type, which the processor reads back to publish the same event.
        context.OutboxMessages.Add(new OutboxMessage(integrationEvent.Id, integrationEvent.OccurredOn,
            type.AssemblyQualifiedName!, JsonSerializer.Serialize(integrationEvent, type), null));
        // Publishing starts only once the caller's save has stored the message.
        context.SavedChanges += (_, _) => trigger.Trigger(CancellationToken.None);
    }
}

/*
 * Contract for adding domain event notifications to an outbox.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
namespace Obbenix.Fa.BuildingBlocks.Application.Outbox;

public interface IOutbox
{
    void Add(IDomainEventNotification<DomainEvent> notification);
}

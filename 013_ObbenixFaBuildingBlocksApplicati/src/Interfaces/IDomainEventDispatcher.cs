/*
 * Contract for dispatching a batch of domain events asynchronously.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;

public interface IDomainEventDispatcher
{
    Task Dispatch(IEnumerable<DomainEvent> events);
}

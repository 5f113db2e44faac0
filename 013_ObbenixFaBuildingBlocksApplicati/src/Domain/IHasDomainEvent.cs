/*
 * Contract for objects exposing a mutable list of their domain events.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Domain;

public interface IHasDomainEvent
{
    List<DomainEvent> DomainEvents { get; }
}

/*
 * Notification carrying its domain event. It is covariant, so derived event notifications fit
 * base-typed slots.
 */
using MediatR;

namespace Obbenix.Fa.BuildingBlocks.Application.Domain;
public interface IDomainEventNotification<out TEventType> : IDomainEventNotification, INotification
{
    TEventType DomainEvent { get; }
}

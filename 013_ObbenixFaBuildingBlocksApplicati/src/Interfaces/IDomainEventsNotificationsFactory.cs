/*
 * Contract for wrapping a domain event in a notification. The out value is non-null whenever the
 * method returns true.
 */
using System.Diagnostics.CodeAnalysis;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;

public interface IDomainEventsNotificationsFactory
{
    bool TryCreateEventNotification(
        DomainEvent domainEvent,
        [MaybeNullWhen(false)] out IDomainEventNotification<DomainEvent>? domainEventNotification);
}

/*
 * Generic record pairing a domain event with an id as its notification.
 */
using System.Runtime.CompilerServices;

namespace Obbenix.Fa.BuildingBlocks.Application.Domain;
public record DomainEventNotificationBase<TEventType>(Guid Id, TEventType DomainEvent) : IDomainEventNotification<TEventType> where TEventType : DomainEvent;

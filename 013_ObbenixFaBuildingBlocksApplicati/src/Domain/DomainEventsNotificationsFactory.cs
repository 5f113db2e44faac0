/*
 * Maps domain event types to notification types found in the given assemblies and creates
 * notifications for events by reflection.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.BuildingBlocks.Application.Domain;

public class DomainEventsNotificationsFactory : IDomainEventsNotificationsFactory
{
    private readonly Dictionary<Type, Type> _types = new();

    public DomainEventsNotificationsFactory(params Assembly[] assemblies)
    {
        foreach (var type in assemblies.SelectMany(s => s.GetTypes())
                     .Where(p => typeof(IDomainEventNotification).IsAssignableFrom(p)))
        {
            // The key is the first generic argument of the base class. For example, X :
            // DomainEventNotificationBase<OrderCreated> maps OrderCreated to X. Interfaces and
            // types with a non-generic base are skipped.
            var genericDefinition = type.BaseType?.GetGenericArguments().FirstOrDefault();
            if (genericDefinition != null)
            {
                // Add throws if two notification types wrap the same event type.
                _types.Add(genericDefinition, type);
            }
        }
    }

    public bool TryCreateEventNotification(
        DomainEvent domainEvent,
        [MaybeNullWhen(false)] out IDomainEventNotification<DomainEvent>? domainEventNotification)
    {
        domainEventNotification = null;

        // Only the exact runtime type matches, not a base event type.
        if (_types.TryGetValue(domainEvent.GetType(), out var domainEventNotificationGenericType))
        {
            // The type needs a constructor taking (Guid, event), and the event's own Id becomes
            // the notification id.
            domainEventNotification =
                Activator.CreateInstance(domainEventNotificationGenericType,
                    domainEvent.Id,
                    domainEvent) as IDomainEventNotification<DomainEvent>;
            // The out parameter in IDomainEventNotification lets, for example,
            // IDomainEventNotification<OrderCreated> pass this cast.
            if (domainEventNotification == null)
            {
                throw new System.Exception("Cannot create instance from type");
            }
            
            return true;
        }

        return false;
    }
}

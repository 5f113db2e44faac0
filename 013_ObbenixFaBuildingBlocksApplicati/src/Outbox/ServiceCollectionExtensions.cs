/*
 * Registers domain event services for one assembly: a scoped dispatcher, plus a singleton
 * notification mapper and factory, each built over that assembly alone.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Outbox;

using System.Reflection;
using BuildingBlocks.Application.Domain;
using BuildingBlocks.Application.Interfaces;
using Microsoft.Extensions.DependencyInjection;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddDomainEvents(this IServiceCollection serviceCollection, Assembly assembly)
    {
        serviceCollection.AddScoped<IDomainEventDispatcher, DomainEventDispatcher>();
        // Each call adds further registrations. Resolving a single service returns the last one,
        // so only that call's assembly is used.
        serviceCollection.AddSingleton<IDomainNotificationsMapper>(_ => new DomainNotificationsMapper(new[] { assembly }));

        serviceCollection.AddSingleton<IDomainEventsNotificationsFactory>(sp => new DomainEventsNotificationsFactory(new[] { assembly }));

        return serviceCollection;
    }
}

/*
 * Sets up dependency injection: registers each concrete integration-event handler found in the
 * given assemblies, the current-tenant identity accessor, and a per-tenant DbContext. The
 * DbContext's SQL Server connection string is looked up whenever a scope builds the context.
 * AddTenantDb also records the module's initializers on the registry it is given.
 */
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Services;

namespace Obbenix.Fa.BuildingBlocks.Application.Extentions;

public static class ServiceCollectionExtensions
{
    public static void AddIntegrationEvents(this IServiceCollection services, params Assembly[] assemblies)
    {
        // Selects classes that are neither abstract nor interfaces and implement a closed
        // IIntegrationEventHandler<>; GetTypes throws ReflectionTypeLoadException if an assembly's
        // types fail to load.
        foreach (var assembly in assemblies) assembly
            .GetTypes()
            .Where(item => item.GetInterfaces()
                .Where(i => i.IsGenericType)
                .Any(i => (i.GetGenericTypeDefinition() == typeof(IIntegrationEventHandler<>) && !item.IsAbstract && !item.IsInterface)
                ))
            .ToList()
            .ForEach(assignedTypes =>
            {
                // A class that handles several event types is registered under only one handler
                // interface, the first one returned.
                var serviceType = assignedTypes.GetInterfaces().First(i =>
                    i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IIntegrationEventHandler<>));

                services.AddScoped(serviceType, assignedTypes);
            });
    }

    public static IServiceCollection AddTenantIdentityAccessor(this IServiceCollection services)
    {
        services.AddScoped<ICurrentTenantIdentityAccessor, CurrentTenantIdentityAccessor>();
        return services;
    }
    public static void AddTenantDb<TDbContext>(this IServiceCollection services, string moduleName,
        ITenantDbRegistry tenantDbRegistry,
        Func<IDatabaseInfo, CancellationToken, Task>? dbInitializer,
        Func<ITenantRegistration, CancellationToken, Task> tenantInitializer,
        Func<ITenantRegistration, CancellationToken, Task> tenantDeinitializer) where TDbContext : DbContext
    {
        services.AddScoped<ITenantDbSqlConnectionFactory, TenantDbSqlConnectionFactory>();
        // This same instance receives the initializers below and is the one the DbContext options
        // resolve later, so registrations made here are visible at lookup.
        services.AddSingleton(tenantDbRegistry);
        services.AddDbContext<TDbContext>((sp, options) =>
        {
            // This runs per scope when the context is created, so resolving TDbContext needs an
            // execution context whose tenant has a registration with a connection string.
            var executionContext = sp.GetRequiredService<IExecutionContextAccessor>().TenantId;
            var tenantDbRegistry = sp.GetRequiredService<ITenantDbRegistry>();
            var connectionString = tenantDbRegistry.GetTenantRegistration(executionContext).DbInfo.ConnectionString;
            options.UseSqlServer(connectionString);
        }, ServiceLifetime.Scoped, ServiceLifetime.Scoped);

        // dbInitializer is optional and skipped when null, while the tenant initializer pair is
        // always added.
        if (dbInitializer is not null)
        {
            tenantDbRegistry.AddDbInitializer(moduleName, dbInitializer);
        }

        tenantDbRegistry.AddTenantInitializer(moduleName, tenantInitializer, tenantDeinitializer);
        services.AddDbContext<TDbContext>((sp, options) =>
        {
            var tenantId = sp.GetRequiredService<IExecutionContextAccessor>().TenantId;
            var tenantDbRegistry = sp.GetRequiredService<ITenantDbRegistry>();
            var connectionString = tenantDbRegistry.GetTenantRegistration(tenantId).DbInfo.ConnectionString;
            options.UseSqlServer(connectionString);
        }, ServiceLifetime.Scoped, ServiceLifetime.Scoped);
    }
}

/*
 * Defines the tenant work queue options and a registration helper. AddTenantWorkQueue registers
 * TenantWorkScheduler as the singleton ITenantWorkQueue, adds GlobalWorkQueue on top of it, and
 * exposes that same scheduler as a hosted service.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

public sealed class TenantWorkQueueOptions
{
    public int MaxParallelTenants { get; set; } = Math.Max(1, Environment.ProcessorCount);
    public int PerTenantQueueCapacity { get; set; } = 1024;
    public int ReadyTenantsQueueCapacity { get; set; } = 4096;

    public int ActionRetryCount { get; set; }

    public TimeSpan ActionRetryDelay { get; set; } = TimeSpan.FromSeconds(2);
}

public static class TenantWorkQueueServiceCollectionExtensions
{
    public static IServiceCollection AddTenantWorkQueue(
        this IServiceCollection services,
        Action<TenantWorkQueueOptions>? configure = null)
    {
        if (configure is not null)
            services.Configure(configure);

        services.AddSingleton<ITenantWorkQueue, TenantWorkScheduler>();
        services.AddSingleton<IGlobalWorkQueue, GlobalWorkQueue>();
        // Resolving through ITenantWorkQueue avoids building a second scheduler, so the hosted
        // service and the queue are one instance with one state.
        services.AddSingleton<IHostedService>(sp => (TenantWorkScheduler)sp.GetRequiredService<ITenantWorkQueue>());
        return services;
    }
}

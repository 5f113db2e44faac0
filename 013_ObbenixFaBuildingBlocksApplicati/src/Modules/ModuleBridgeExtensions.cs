namespace Obbenix.Fa.BuildingBlocks.Application.Modules;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

/// <summary>
/// Registration helpers for modules that use <see cref="ModuleScopeAccessor{TMarker}"/>.
/// </summary>
public static class ModuleBridgeExtensions
{
    /// <summary>
    /// Registers a private <see cref="ModuleScopeAccessor{TMarker}"/> for the given module.
    /// The factory lazily produces the module's root provider on first resolution.
    /// </summary>
    public static IServiceCollection AddModuleScope<TMarker>(
        this IServiceCollection services,
        Func<IServiceProvider> moduleRootProvider)
        where TMarker : class
    {
        // TryAdd keeps the first registration per marker, so a second call with another root
        // provider is ignored. The accessor is scoped, so each outer scope gets its own module
        // scope.
        services.TryAddScoped(_ => new ModuleScopeAccessor<TMarker>(moduleRootProvider));
        return services;
    }

    /// <summary>
    /// Registers a scoped bridge so <typeparamref name="TService"/> is resolved from the
    /// module scope instead of the outer scope.
    /// </summary>
    public static IServiceCollection BridgeScoped<TMarker, TService>(
        this IServiceCollection services)
        where TService : class
        where TMarker : class
    {
        // Each outer scope resolves the service from its own module scope, so scoped module
        // services live exactly as long as the outer scope.
        return services.AddScoped(sp =>
            sp.GetRequiredService<ModuleScopeAccessor<TMarker>>()
              .ModuleServices.GetRequiredService<TService>());
    }

    /// <summary>
    /// Registers a transient bridge (useful for validators or singletons in the module scope).
    /// </summary>
    public static IServiceCollection BridgeTransient<TMarker, TService>(
        this IServiceCollection services)
        where TService : class
        where TMarker : class
    {
        // Transient on the outer side only; the instance still comes from the module scope, so its
        // real lifetime follows the module registration.
        return services.AddTransient(sp =>
            sp.GetRequiredService<ModuleScopeAccessor<TMarker>>()
              .ModuleServices.GetRequiredService<TService>());
    }
}

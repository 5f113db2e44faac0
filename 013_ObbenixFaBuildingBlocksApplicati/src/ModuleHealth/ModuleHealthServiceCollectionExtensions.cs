/*
 * Registers one ModuleHealthManager singleton and exposes it through both health interfaces.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.ModuleHealth;

using Microsoft.Extensions.DependencyInjection;

public static class ModuleHealthServiceCollectionExtensions
{
    public static IServiceCollection AddModuleHealth(this IServiceCollection services)
    {
        services.AddSingleton<ModuleHealthManager>();

        // Forwarding to the concrete registration makes writers and readers share one instance.
        // Separate registrations would give each interface its own state.
        services.AddSingleton<IModuleHealthManager>(sp => sp.GetRequiredService<ModuleHealthManager>());
        services.AddSingleton<IModuleHealthProvider>(sp => sp.GetRequiredService<ModuleHealthManager>());

        return services;
    }
}

namespace Obbenix.Fa.BuildingBlocks.Application.ModuleHealth;

///<summary>
/// Provides read access to module health state.
///</summary>
public interface IModuleHealthProvider
{
    /// <summary>
    /// True when no category holds an unhealthy key; a category that was never used counts as
    /// healthy.
    /// </summary>
    bool IsHealthy { get; }

    public bool IsMasterDbHealthy() => IsCategoryHealthy("MASTER_DB");

    public bool IsDbHealthy() => IsCategoryHealthy("DB");

    public bool IsTenantHealthy() => IsCategoryHealthy("TENANT");

    public bool IsCategoryHealthy(string category);
}

/// <summary>
/// Helpers built on top of <see cref="IModuleHealthProvider"/>.
/// </summary>
public static class ModuleHealthExtensions
{
    /// <summary>
    /// Polls every 100 ms with no timeout or cancellation, so it never returns while any entry
    /// stays unhealthy.
    /// </summary>
    public static async Task WaitUntilHealthy(this IModuleHealthProvider provider)
    {
        while (!provider.IsHealthy)
        {
            await Task.Delay(100);
        }
    }
}

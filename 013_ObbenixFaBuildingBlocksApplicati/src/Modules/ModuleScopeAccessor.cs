namespace Obbenix.Fa.BuildingBlocks.Application.Modules;

using Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Scoped accessor that exposes a module's own <see cref="IServiceProvider"/> (a scope
/// created from the module root) to bridge types registered in the outer container.
/// </summary>
public sealed class ModuleScopeAccessor<TMarker> : IDisposable
    where TMarker : class
{
    private readonly IServiceScope _scope;

    public ModuleScopeAccessor(Func<IServiceProvider> moduleRootProvider)
    {
        // The root provider is resolved only when the accessor is constructed, the first time it
        // is resolved in an outer scope.
        _scope = moduleRootProvider().CreateScope();
    }

    public IServiceProvider ModuleServices => _scope.ServiceProvider;

    /// <summary>
    /// Disposing the accessor disposes the module scope and every scoped or disposable transient it
    /// created.
    /// </summary>
    public void Dispose() => _scope.Dispose();
}

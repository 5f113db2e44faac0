using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Tenants.Application.Application.Interfaces;

namespace Obbenix.Fa.Tenants.Application.Application;

/// <summary>
/// Marker of the module's own DI scope in the host container.
/// </summary>
internal sealed class TenantsModuleScope;

/// <summary>
/// Each Send runs in its own module scope, so scoped services live for that one request.
/// </summary>
internal sealed class TenantsModule(IServiceProvider serviceProvider) : ITenantsModule
{
    public async Task<TResult> Send<TResult>(IRequest<TResult> request, CancellationToken cancellationToken = default)
    {
        using var scope = serviceProvider.CreateScope();
        return await scope.ServiceProvider.GetRequiredService<IMediator>().Send(request, cancellationToken);
    }
}

/*
 * Runs a command or query through MediatR inside a fresh DI scope for each call, so scoped
 * services used by the handler are created for that request and disposed when it finishes. For a
 * request that carries a non-empty tenant id, the tenant's entry in the tenant database registry
 * supplies a second cancellation token. That token is linked with the caller's, so the request
 * stops when either side cancels. The command and query overloads follow the same steps.
 */
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyServerModule : ILegacyServerModule
{
    private readonly IServiceScopeFactory _scopeFactory;

    public LegacyServerModule(IServiceScopeFactory scopeFactory)
    {
        _scopeFactory = scopeFactory;
    }

    public async Task<TResult> Send<TResult>(ICommand<TResult> command, CancellationToken cancellationToken)
    {
        using var scope = _scopeFactory.CreateScope();

        var executionContextAccessor = scope.ServiceProvider.GetRequiredService<IExecutionContextAccessor>();
        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

        // Aggregate registration CTS with the caller CTS, when available

        if (command is ITenantCommand<TResult> tenantCommand && tenantCommand.TenantId != Guid.Empty)
        {
            var tenantId = tenantCommand.TenantId;
            var tenantDbRegistry = scope.ServiceProvider.GetRequiredService<ITenantDbRegistry>();
            var tenantRegistration = tenantDbRegistry.GetTenantRegistration(tenantId);
            // The using declaration disposes the linked source after the awaited send completes,
            // which unregisters it from both parent tokens.
            using var aggregatedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, tenantRegistration.CancellationToken);
            return await mediator.Send(command, aggregatedCts.Token);
        }

        // A request that is not tenant-scoped, or whose TenantId is empty, skips the registry and
        // runs under the caller's token alone.
        return await mediator.Send(command, cancellationToken);
    }

    public async Task<TResult> Send<TResult>(IQuery<TResult> query, CancellationToken cancellationToken)
    {
        using var scope = _scopeFactory.CreateScope();

        var executionContextAccessor = scope.ServiceProvider.GetRequiredService<IExecutionContextAccessor>();
        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

        if (query is ITenantQuery<TResult> tenantQuery && tenantQuery.TenantId != Guid.Empty)
        {
            var tenantId = tenantQuery.TenantId;
            var tenantDbRegistry = scope.ServiceProvider.GetRequiredService<ITenantDbRegistry>();
            var tenantRegistration = tenantDbRegistry.GetTenantRegistration(tenantId);
            using var aggregatedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, tenantRegistration.CancellationToken);
            return await mediator.Send(query, aggregatedCts.Token);
        }

        return await mediator.Send(query, cancellationToken);
    }
}

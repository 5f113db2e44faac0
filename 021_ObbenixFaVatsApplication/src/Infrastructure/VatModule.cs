/*
 * Hands commands and queries to MediatR, each inside a fresh DI scope so that scoped services,
 * including the tenant context, last for one request only. Commands marked retriable are wrapped
 * in a Polly policy with exponential backoff, and the rest go straight through. Overloads that
 * take a tenant id, or a tenant and user id, force that identity on the new scope before sending.
 * The plain overloads keep the current tenant and link the caller's token to that tenant's
 * registration token.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using MediatR;
using Polly;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Infrastructure;

internal class VatModule : IVatModule
{
    private readonly IServiceScopeFactory _scopeFactory;
    private readonly ILogger<VatModule> _logger;
    private readonly IExecutionContextAccessor _contextAccessor;

    public VatModule(IServiceScopeFactory scopeFactory, IExecutionContextAccessor contextAccessor,
        ILogger<VatModule> logger)
    {
        _scopeFactory = scopeFactory;
        _contextAccessor = contextAccessor;
        _logger = logger;
    }

    public async Task<TResult> Send<TResult>(ICommand<TResult> command, CancellationToken cancellationToken)
    {
        if (command is IRetriableCommand retryCommand)
        {
            // The wait before retry i is 2^i × SleepDurationMs, so with 100 ms the waits are 200,
            // 400 and 800 ms; any exception type triggers a retry, up to RetryCount retries after
            // the first attempt.
            var policy = Policy.Handle<Exception>()
                .WaitAndRetryAsync(retryCommand.RetryCount,
                    i => TimeSpan.FromMilliseconds(Math.Pow(2, i) * retryCommand.SleepDurationMs),
                    (ex, ts, _) =>
                    {
                        _logger.LogWarning(ex,
                            "Failed to execute command {Command}, retrying after {RetryTimeSpan}s: {ExceptionMessage}",
                            command, ts.TotalSeconds, ex.Message);

                        // The counter lives on the command object, so it rises by one per failed
                        // attempt on that same instance.
                        retryCommand.CurrentRetryAttempt++;
                    });

            // Each attempt calls SendCommandInNewScope again, so a retry gets a new scope and
            // fresh scoped services instead of those from the failed attempt.
            return await policy.ExecuteAsync(async () => await SendCommandInNewScope(command, cancellationToken));
        }

        return await SendCommandInNewScope(command, cancellationToken);
    }

    private async Task<TResult> SendCommandInNewScope<TResult>(ICommand<TResult> command,
        CancellationToken cancellationToken)
    {
        using var scope = _scopeFactory.CreateScope();
        var serviceProvider = scope.ServiceProvider;

        // The tenant is read from the accessor injected into this module, not from one resolved in
        // the new scope; the plain query overload does the opposite.
        if (_contextAccessor.IsTenantContext)
        {
            // Since deeper in pipeline behaviors are resolved by lifetimes requests are treated like
            // the system acts in this tenant context, so we need to force it here too, else we would get excpetions
            // in deeper dependency resolution of tenant subscribers
            serviceProvider.GetRequiredService<IForcableExecutionContextAccessor>()
                .ForceCurrentTenant(_contextAccessor.TenantId);

            var tenant = serviceProvider.GetRequiredService<ITenantDbRegistry>().GetTenantRegistration(_contextAccessor.TenantId);
            // The linked token is cancelled when either the caller's token or the tenant
            // registration's token is, and the using disposes the link once the send finishes.
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, tenant.CancellationToken);
            cancellationToken = cts.Token;
            return await serviceProvider.GetRequiredService<IMediator>().Send(command, cancellationToken);
        }
        else
        {
            return await serviceProvider.GetRequiredService<IMediator>().Send(command, cancellationToken);
        }
    }

    /// <summary>
    /// Forces the given tenant regardless of any current context, with no retry and no linking to
    /// the tenant's cancellation token.
    /// </summary>
    public async Task<TResult> Send<TResult>(ICommand<TResult> command, Guid tenantId,
        CancellationToken cancellationToken)
    {
        using var scope = _scopeFactory.CreateScope();
        var serviceProvider = scope.ServiceProvider;

        serviceProvider.GetRequiredService<IForcableExecutionContextAccessor>()
            .ForceCurrentTenant(tenantId);

        return await serviceProvider.GetRequiredService<IMediator>().Send(command, cancellationToken);
    }

    public async Task<TResult> Send<TResult>(IQuery<TResult> query, CancellationToken cancellationToken)
    {
        using var scope = _scopeFactory.CreateScope();
        var serviceProvider = scope.ServiceProvider;

        // When using IExecutionContextAccessor in wpf the tenant id is contained in jwt token of user
        // so another forcing of current tenant is not necessary
        var contextAccessor = serviceProvider.GetRequiredService<IExecutionContextAccessor>();
        // The following is necessary to differentiate if we are already in tenant context
        // or if we want to force a query on a tenant context
        // e.g. when sending a message via SignalR
        if (contextAccessor.IsTenantContext)
        {
            // Same token linking as the command path, but driven by the accessor resolved from
            // this scope.
            var tenant = serviceProvider.GetRequiredService<ITenantDbRegistry>().GetTenantRegistration(contextAccessor.TenantId);
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, tenant.CancellationToken);
            cancellationToken = cts.Token;
            return await serviceProvider.GetRequiredService<IMediator>().Send(query, cancellationToken);
        }
        else
        {
            return await serviceProvider.GetRequiredService<IMediator>().Send(query, cancellationToken);
        }
    }

    public async Task<TResult> Send<TResult>(IQuery<TResult> query, Guid tenantId,
        CancellationToken cancellationToken)
    {
        using var scope = _scopeFactory.CreateScope();
        var serviceProvider = scope.ServiceProvider;

        // force the tenant context e.g. when sending a message via SignalR
        serviceProvider.GetRequiredService<IForcableExecutionContextAccessor>()
            .ForceCurrentTenant(tenantId);

        return await serviceProvider.GetRequiredService<IMediator>().Send(query, cancellationToken);
    }

    /// <summary>
    /// Forces both tenant and user on the new scope, so the request runs as that user in that
    /// tenant.
    /// </summary>
    public async Task<TResult> Send<TResult>(IQuery<TResult> query, Guid tenantId, string userId,
        CancellationToken cancellationToken)
    {
        using var scope = _scopeFactory.CreateScope();
        var serviceProvider = scope.ServiceProvider;

        serviceProvider.GetRequiredService<IForcableExecutionContextAccessor>()
            .ForceCurrentTenant(tenantId)
            .ForceCurrentUser(userId);

        return await serviceProvider.GetRequiredService<IMediator>().Send(query, cancellationToken);
    }
}

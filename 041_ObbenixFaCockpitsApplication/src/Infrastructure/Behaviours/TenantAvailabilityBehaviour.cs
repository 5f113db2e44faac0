using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Behaviours;

/// <summary>
/// Holds tenant requests until the tenant is available, for at most 60 seconds.
/// </summary>
internal sealed class TenantAvailabilityBehaviour<TRequest, TResponse>(
    IExecutionContextAccessor executionContextAccessor,
    ITenantDbRegistry tenantDbRegistry) : IPipelineBehavior<TRequest, TResponse>
{
    private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(BuildingBlocks.Application.Const.WAIT_TENANT_READY_SEC);

    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        // Initialization commands and requests outside a tenant context pass straight through.
        if (request is IInitializationCommand || !executionContextAccessor.IsTenantContext)
        {
            return await next(cancellationToken);
        }

        var tenantId = executionContextAccessor.TenantId;
        var tenant = tenantDbRegistry.GetTenantRegistration(tenantId);
        // An available tenant passes through without waiting.
        if (!tenant.IsAvailable)
        {
            try
            {
                // WaitAsync limits the wait to DefaultTimeout, and the request's cancellation can
                // also end it.
                await tenant.WaitUntilAvailableAsync(cancellationToken).WaitAsync(DefaultTimeout, cancellationToken);
            }
            catch (TimeoutException) when (!tenant.IsAvailable)
            {
                // A timeout only fails the request if the tenant is still unavailable. If the
                // tenant became ready as the timer fired, the request goes on.
                throw new TenantNotAvailableException(tenantId);
            }
        }

        return await next(cancellationToken);
    }
}

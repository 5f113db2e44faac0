/*
 * Holds back requests in a tenant context until that tenant's registration reports it is
 * available, waiting at most 60 seconds. Initialization commands and requests outside a tenant
 * context pass straight through. When the tenant is still unavailable after the timeout,
 * TenantNotAvailableException is thrown with the tenant's external id.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Behaviour;

internal sealed class TenantAvailabilityBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
{
	private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(60);

	private readonly IExecutionContextAccessor executionContextAccessor;
	private readonly ITenantDbRegistry tenantDbRegistry;
	public TenantAvailabilityBehaviour(IExecutionContextAccessor executionContextAccessor,
	                                   ITenantDbRegistry tenantDbRegistry) {
		this.executionContextAccessor = executionContextAccessor;
		this.tenantDbRegistry = tenantDbRegistry;
	}

	public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken) {
		// This check comes first, so these requests never look up the tenant registry.
		if(request is IInitializationCommand || !executionContextAccessor.IsTenantContext) {
			return await next.Invoke(cancellationToken);
		}
		var tenantId = executionContextAccessor.TenantId;
		var tenant = tenantDbRegistry.GetTenantRegistration(tenantId);
		if(!tenant.IsAvailable) {
			try {
				// WaitAsync caps the wait at DefaultTimeout and throws TimeoutException when it
				// elapses. Caller cancellation can still end the wait earlier.
				await tenant.WaitUntilAvailableAsync(cancellationToken).WaitAsync(DefaultTimeout, cancellationToken);
			} catch(OperationCanceledException) when(cancellationToken.IsCancellationRequested) {
				throw;
			} catch(TimeoutException) {
				// Check if tenant has become available
				if(!tenant.IsAvailable) {
					// After a timeout the tenant gets one final availability check. A tenant that
					// became available just as the timer ran out still proceeds to the handler.
					throw new TenantNotAvailableException(tenant.Identity.ExternalId);
				}
			}
		}
		return await next.Invoke(cancellationToken);
	}
}

/*
 * MediatR pipeline step that holds a request until the current tenant's registration reports that
 * the tenant is available. Initialization commands and requests outside a tenant context pass
 * straight through. Otherwise it waits on the registration's availability signal for at most the
 * shared readiness timeout. It then either continues to the handler or throws
 * TenantNotAvailableException.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Behaviour;

internal sealed class TenantAvailabilityBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
{
	private IExecutionContextAccessor _executionContextAccessor;
	private ITenantDbRegistry _tenantDbRegistry;

	public TenantAvailabilityBehaviour(
		IExecutionContextAccessor executionContextAccessor,
		ITenantDbRegistry tenantDbRegistry)
	{
		_executionContextAccessor = executionContextAccessor;
		_tenantDbRegistry = tenantDbRegistry;
	}

	/// <summary>
	/// Upper bound on the wait, with the number of seconds taken from a shared building-block
	/// constant.
	/// </summary>
	private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(BuildingBlocks.Application.Const.WAIT_TENANT_READY_SEC);

	public async Task<TResponse> Handle(
		TRequest request,
		RequestHandlerDelegate<TResponse> next,
		CancellationToken cancellationToken)
	{
		if (request is IInitializationCommand || !_executionContextAccessor.IsTenantContext)
		{
			return await next(cancellationToken);
		}

		var tenantId = _executionContextAccessor.TenantId;
		var tenant = _tenantDbRegistry.GetTenantRegistration(tenantId);

		if (!tenant.IsAvailable)
		{
			try
			{
				// Wait for the signal that the tenant is available.
				// If the requested timeout occurs, we check the final tenant state.
				await tenant.WaitUntilAvailableAsync(cancellationToken).WaitAsync(DefaultTimeout, cancellationToken);
			}
			catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
			{
				// Propagate if the overall request was cancelled
				throw;
			}
			catch (TimeoutException)
			{
				// A timeout is not final by itself: if the tenant became available just as the
				// wait expired, the request still proceeds.
				if (!tenant.IsAvailable)
				{
					throw new TenantNotAvailableException(tenantId);
				}
			}
		}
		return await next(cancellationToken);
	}
}

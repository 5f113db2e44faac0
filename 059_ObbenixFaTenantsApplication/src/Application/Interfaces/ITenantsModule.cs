/*
 * Sends a MediatR request and asynchronously returns its typed result.
 */
using MediatR;

namespace Obbenix.Fa.Tenants.Application.Application.Interfaces;

public interface ITenantsModule
{
    Task<TResult> Send<TResult>(IRequest<TResult> request, CancellationToken cancellationToken = default);
}

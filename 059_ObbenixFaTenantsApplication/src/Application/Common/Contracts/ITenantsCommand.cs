/*
 * MediatR request contract for tenants commands that exposes a Guid Id.
 */
using MediatR;

namespace Obbenix.Fa.Tenants.Application.Application.Common.Contracts;

public interface ITenantsCommand<out TResult> : IRequest<TResult>
{
    Guid Id { get; }
}

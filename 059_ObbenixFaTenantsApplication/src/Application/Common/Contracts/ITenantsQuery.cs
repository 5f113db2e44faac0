using MediatR;

namespace Obbenix.Fa.Tenants.Application.Application.Common.Contracts;

public interface ITenantsQuery<out TResult> : IRequest<TResult>
{
    /// <summary>
    /// Identifies one query instance.
    /// </summary>
    Guid Id { get; }
}

/*
 * Base query record whose protected constructor assigns Id a new random Guid.
 */
using MediatR;

namespace Obbenix.Fa.Tenants.Application.Application.Common.Contracts;

public abstract record TenantsQueryBase<TResult> : ITenantsQuery<TResult>
{
    public Guid Id { get; }

    protected TenantsQueryBase()
    {
        Id = Guid.NewGuid();
    }
}

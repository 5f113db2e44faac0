/*
 * Base command record; the parameterless constructor gives Id a fresh random Guid.
 */
using MediatR;

namespace Obbenix.Fa.Tenants.Application.Application.Common.Contracts;

public abstract record TenantsCommandBase<TResult>(Guid Id) : ITenantsCommand<TResult>
{
    public TenantsCommandBase() : this(Guid.NewGuid())
    {
    }
}

/*
 * Contract giving access to the tenant identity of the current execution.
 */
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;

namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;

public interface ICurrentTenantIdentityAccessor
{
    public TenantIdentity TenantIdentity { get; }
}

/*
 * Looks up the identity of the tenant named by the execution context in the tenant database
 * registry on first access. Later reads return the same value.
 */
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
namespace Obbenix.Fa.BuildingBlocks.Application.Services;


public class CurrentTenantIdentityAccessor : ICurrentTenantIdentityAccessor
{
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    /// <summary>
    /// Set on the first read of TenantIdentity. Later changes to the context's TenantId are not
    /// seen by this instance, so its lifetime decides how long one tenant is assumed.
    /// </summary>
    private TenantIdentity _cached;

    public CurrentTenantIdentityAccessor(IExecutionContextAccessor executionContextAccessor, ITenantDbRegistry tenantDbRegistry)
    {
        _executionContextAccessor = executionContextAccessor;
        _tenantDbRegistry = tenantDbRegistry;
    }


    public TenantIdentity TenantIdentity
    {
        get
        {
            if (_cached is null)
            {
                var currentTenantRegistration = _tenantDbRegistry.GetTenantRegistration(_executionContextAccessor.TenantId);
                _cached = currentTenantRegistration.Identity;
            }
            return _cached;
        }
    }
}

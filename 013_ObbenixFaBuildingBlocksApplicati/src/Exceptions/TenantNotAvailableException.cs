/*
 * Thrown when a tenant is unavailable; the tenant id is appended to the message.
 */
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class TenantNotAvailableException : ObbenixBaseException
{
    public TenantNotAvailableException(Guid tenantId) : base($"Tenant is not available {tenantId}")
    {
        
    }
}

/*
 * Binds a tenant's external and internal IDs to its database info. It inherits availability
 * tracking, labelled with the external ID.
 */
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.BuildingBlocks.Application.Infrastructure;

public record TenantIdentity(
    Guid ExternalId,
    int InternalId
);
public sealed class TenantRegistration : AvailabilityTracker, ITenantRegistration
{
    public TenantIdentity Identity { get; }
    public IDatabaseInfo DbInfo { get; }

    public TenantRegistration(
        TenantIdentity identity,
        IDatabaseInfo dbInfo,
        ILogger logger)
        : base($"tenant {identity.ExternalId}", logger)
    {
        Identity = identity;
        DbInfo = dbInfo;
    }
}

/*
 * Names a tenant's hub group by the default string form of its ID.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Hubs;

    public static class TenantHubGroups
    {
        public static string Name(Guid tenantId) => tenantId.ToString();
    }

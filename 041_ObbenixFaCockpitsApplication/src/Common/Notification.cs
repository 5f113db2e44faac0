/*
 * Tenant-keyed notification payloads; the postings-updated notification adds no fields beyond
 * TenantId.
 */
using System;

namespace Obbenix.Fa.Cockpits.Application.Common
{
    public record Notification(Guid TenantId);
    public record ErrorNotification(Guid TenantId, string Message);
    public record CockpitPostingsUpdatedNotification(Guid TenantId) : Notification(TenantId);

}

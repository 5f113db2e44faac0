/*
 * Records carrying the tenant id that hub messages are filtered by.
 */
using Obbenix.Fa.Shared.Dto;

namespace Obbenix.Fa.Rest.Client.Services;

public record Notification(Guid TenantId)
{
   
}

public record ErrorNotification(Guid TenantId, string Message);

/*
 * Tenant-scoped notification payloads; ErrorNotification adds a message text.
 */
namespace Obbenix.Fa.Vats.Application.Application.Common;

public record Notification(Guid TenantId);

public record ErrorNotification(Guid TenantId, string Message);

/*
 * Notification subtype carrying only TenantId, accepted by Notifier.SendNotification.
 */
namespace Obbenix.Fa.Vats.Application.Application.Common;

public record VatUpdatedNotification(Guid TenantId) : Notification(TenantId);


/*
 * Declares a Notification record that carries only a tenant id, passed to its base.
 */
namespace Obbenix.Fa.Rest.Client.Services.Vats;

public record VatUpdatedNotification(Guid TenantId) : Notification(TenantId) { }

namespace Obbenix.Fa.Rest.Client.Services.Reporting;

/// <summary>
/// Notification sent when attachments update status changes.
/// </summary>
public record AttachmentsUpdatedNotification(Guid TenantId) : Notification(TenantId);

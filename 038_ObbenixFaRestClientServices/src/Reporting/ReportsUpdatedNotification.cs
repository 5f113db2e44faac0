namespace Obbenix.Fa.Rest.Client.Services.Reporting;

/// <summary>
/// Notification sent when reports update status changes.
/// </summary>
public record ReportsUpdatedNotification(Guid TenantId) : Notification(TenantId);

namespace Obbenix.Fa.Rest.Client.Services.Reporting;

/// <summary>
/// Notification sent when the report generation process completes.
/// </summary>
public record ReportGeneratorNotification(Guid TenantId) : Notification(TenantId);

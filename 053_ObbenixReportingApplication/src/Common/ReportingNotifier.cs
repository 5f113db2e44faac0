using Microsoft.AspNetCore.SignalR;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.SignalR.Hubs;

namespace Obbenix.Reporting.Application.Common;

/// <summary>
/// Hub that listens to report-related notifications targeted at a specific tenant group.
/// </summary>
public class ReportsHub(ITenantAccessAuthorizer authorizer) : TenantScopedHub(authorizer);

/// <summary>
/// Hub that listens to attachment-related notifications targeted at a specific tenant group.
/// </summary>
public class AttachmentsHub(ITenantAccessAuthorizer authorizer) : TenantScopedHub(authorizer);

/// <summary>
/// Base record for reporting-related notifications.
/// </summary>
public record Notification(Guid TenantId);

/// <summary>
/// Notification that reports data has changed and clients should refresh.
/// </summary>
public record ReportsUpdatedNotification(Guid TenantId) : Notification(TenantId);

/// <summary>
/// Notification that attachments data has changed and clients should refresh.
/// </summary>
public record AttachmentsUpdatedNotification(Guid TenantId) : Notification(TenantId);

/// <summary>
/// SignalR-based implementation of <see cref="IReportingNotifier"/>.
/// </summary>
internal sealed class ReportingNotifier(
    IHubContext<ReportsHub> reportsHub,
    IHubContext<AttachmentsHub> attachmentsHub) : IReportingNotifier
{
    private readonly IHubContext<ReportsHub> _reportsHub = reportsHub;
    private readonly IHubContext<AttachmentsHub> _attachmentsHub = attachmentsHub;

    /// <summary>
    /// Clients of both hubs listen on the same "ReceiveNotification" method name, so the hub, not
    /// the method name, tells reports apart from attachments.
    /// </summary>
    public Task SendReportsChanged(Guid tenantId, CancellationToken ct) =>
        _reportsHub.NotifyTenantAsync(tenantId, "ReceiveNotification", new ReportsUpdatedNotification(tenantId), ct);

    /// <summary>
    /// Sends only to the given tenant's group on the attachments hub, carrying the tenant id back
    /// to the clients.
    /// </summary>
    public Task SendAttachmentsChanged(Guid tenantId, CancellationToken ct) =>
        _attachmentsHub.NotifyTenantAsync(tenantId, "ReceiveNotification", new AttachmentsUpdatedNotification(tenantId), ct);
}

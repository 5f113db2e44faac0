namespace Obbenix.Reporting.Application.Common;

/// <summary>
/// Application-layer abstraction for SignalR notifications.
/// </summary>
internal interface IReportingNotifier {
	/// <summary>
	/// These are per-tenant change signals. ct cancels only the sending of the notification.
	/// </summary>
	Task SendReportsChanged(Guid tenantId, CancellationToken ct);
	Task SendAttachmentsChanged(Guid tenantId, CancellationToken ct);
}

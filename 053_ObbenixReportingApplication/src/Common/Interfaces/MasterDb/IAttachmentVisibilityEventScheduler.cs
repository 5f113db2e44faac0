namespace Obbenix.Reporting.Application.Common.Interfaces.MasterDb;

/// <summary>
/// Schedules email delivery for attachment visibility-change events.
/// Mirrors <see cref="IReportVisibilityEventScheduler"/>.
/// </summary>
public interface IAttachmentVisibilityEventScheduler {
	/// <summary>
	/// The assigned, replace and unassigned sets are scheduled separately. Only unassignment
	/// carries no title or text.
	/// </summary>
	void ScheduleAssignment(Guid attachmentId, IReadOnlyCollection<Guid> assignedTenantIds, string title, string subTitle, string description);
	void ScheduleReplace(Guid attachmentId, IReadOnlyCollection<Guid> desiredTenantIds, string title, string subTitle, string description);
	void ScheduleUnassignment(Guid attachmentId, IReadOnlyCollection<Guid> unassignedTenantIds);
}

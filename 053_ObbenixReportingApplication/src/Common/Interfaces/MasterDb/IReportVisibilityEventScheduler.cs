namespace Obbenix.Reporting.Application.Common.Interfaces.MasterDb;

/// <summary>
/// Schedules email delivery for report visibility-change events.
/// </summary>
public interface IReportVisibilityEventScheduler {
	/// <summary>Tenants gained visibility for a report — send an "assigned" email.</summary>
	void ScheduleAssignment(Guid reportId, IReadOnlyCollection<Guid> assignedTenantIds, string title, string subTitle, string description);

	/// <summary>
	/// Tenants that already see the report received new report-grouping info
	/// — send a "replaced" email so they know their effective visibility for the report changed.
	/// </summary>
	void ScheduleReplace(Guid reportId, IReadOnlyCollection<Guid> desiredTenantIds, string title, string subTitle, string description);

	/// <summary>Tenants lost visibility for a report — send an "unassigned" email.</summary>
	void ScheduleUnassignment(Guid reportId, IReadOnlyCollection<Guid> unassignedTenantIds);
}

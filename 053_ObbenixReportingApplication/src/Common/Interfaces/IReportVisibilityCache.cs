namespace Obbenix.Reporting.Application.Common.Interfaces;

/// <summary>
/// Singleton cache mapping ReportId to TenantExternalIds for visibility checks.
/// Thread-safe for concurrent access from request handlers and background warming.
/// </summary>
public interface IReportVisibilityCache {
	/// <summary>
	/// Gets all tenant external IDs that have this report visible.
	/// </summary>
	IReadOnlyCollection<Guid> GetVisibleTenants(Guid reportId);

	/// <summary>
	/// Adds a visibility entry for a report-tenant pair.
	/// </summary>
	void AddVisibility(Guid reportId, Guid tenantExternalId);

	/// <summary>
	/// Removes a visibility entry for a report-tenant pair.
	/// </summary>
	void RemoveVisibility(Guid reportId, Guid tenantExternalId);

	/// <summary>
	/// Removes all visibility entries for a tenant (e.g., on delete/deactivate).
	/// </summary>
	void RemoveTenant(Guid tenantExternalId);

	/// <summary>
	/// Replaces the full visibility set for a tenant with the reports that the individual mapping should see.
	/// </summary>
	void SetTenantVisibility(Guid tenantExternalId, IReadOnlyCollection<Guid> reportIds);
}

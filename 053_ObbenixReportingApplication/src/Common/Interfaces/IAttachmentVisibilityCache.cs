namespace Obbenix.Reporting.Application.Common.Interfaces;

/// <summary>
/// Singleton cache mapping AttachmentId to TenantExternalIds for visibility and quota checks.
/// Thread-safe for concurrent access from request handlers and background warming.
/// </summary>
public interface IAttachmentVisibilityCache {
	/// <summary>
	/// Gets all tenant external IDs that have this attachment visible.
	/// </summary>
	IReadOnlyCollection<Guid> GetVisibleTenants(Guid attachmentId);

	/// <summary>
	/// Adds a visibility entry for an attachment-tenant pair.
	/// </summary>
	void AddVisibility(Guid attachmentId, Guid tenantExternalId);

	/// <summary>
	/// Removes a visibility entry for an attachment-tenant pair.
	/// </summary>
	void RemoveVisibility(Guid attachmentId, Guid tenantExternalId);

	/// <summary>
	/// Removes all visibility entries for a tenant (e.g., on delete/deactivate).
	/// </summary>
	void RemoveTenant(Guid tenantExternalId);

	/// <summary>
	/// Replaces the full visibility set for a tenant with the attachments that the individual mapping should see.
	/// Internal attachments must always be included regardless of mapping.
	/// </summary>
	void SetTenantVisibility(Guid tenantExternalId, IReadOnlyCollection<Guid> attachmentIds);
}

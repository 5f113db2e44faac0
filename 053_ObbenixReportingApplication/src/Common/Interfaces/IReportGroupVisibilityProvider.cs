namespace Obbenix.Reporting.Application.Common.Interfaces;

/// <summary>
/// Application-layer abstraction for report group visibility checks, scoped per tenant.
/// </summary>
public interface IReportGroupVisibilityProvider {
	/// <summary>
	/// Checks whether a report group type is visible for the specified user.
	/// </summary>
	/// <param name="user">The user identifier.</param>
	/// <param name="groupType">The report group type (Fibu, Kore, Doko).</param>
	/// <returns>True if the group is visible; otherwise, false.</returns>
	bool IsVisible(string user, int groupType);

	/// <summary>
	/// Checks whether the Reporting module should appear in navigation for the specified user.
	/// </summary>
	bool IsReportingModuleVisible(string user);
}

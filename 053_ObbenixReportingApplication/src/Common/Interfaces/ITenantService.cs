using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Common.Interfaces;

/// <summary>
/// Abstracts tenant data access from the Reporting Application layer.
/// </summary>
public interface ITenantService {
	/// <summary>
	/// Returns the fiscal years of the given tenant.
	/// </summary>
	Task<IReadOnlyList<FiscalYear>> GetFiscalYears(Guid tenantId, CancellationToken cancellationToken);
}

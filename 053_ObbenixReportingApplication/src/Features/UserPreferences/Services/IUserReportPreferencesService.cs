/*
 * Contract for a user's report favorites and auto-refresh settings, mirroring the attachment
 * contract.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Features.UserPreferences.Services;

public interface IUserReportPreferencesService
{
    /// <summary>
    /// Reports are scoped by ExternalTenantId, whereas attachment and report-job preferences take
    /// TenantId, so callers must pass that other identifier type here.
    /// </summary>
    Task AddToFavorites(ReportId reportId, UserId userId, ExternalTenantId tenantId, CancellationToken cancellationToken);
    Task RemoveFromFavorites(ReportId reportId, UserId userId, ExternalTenantId tenantId, CancellationToken cancellationToken);
    Task AddToAutoRefresh(ReportId reportId, UserId userId, ExternalTenantId tenantId, CancellationToken cancellationToken);
    Task RemoveFromAutoRefresh(ReportId reportId, UserId userId, ExternalTenantId tenantId, CancellationToken cancellationToken);
}

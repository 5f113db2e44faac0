/*
 * Contract for adding a report job to, or removing it from, a user's favorites in a tenant; unlike
 * the attachment and report contracts, it offers no auto-refresh.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;

namespace Obbenix.Reporting.Application.Features.UserPreferences.Services;

public interface IUserReportJobPreferencesService
{
    Task AddToFavorites(ReportJobId reportJobId, UserId userId, TenantId tenantId, CancellationToken cancellationToken);
    Task RemoveFromFavorites(ReportJobId reportJobId, UserId userId, TenantId tenantId, CancellationToken cancellationToken);
}

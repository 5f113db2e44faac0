/*
 * Sets a user's per-report favourite and auto-refresh flags within a tenant on the master
 * reporting context. The four public methods pass a fixed true or false to one of two setters, and
 * both setters share GetPreferences. GetPreferences first confirms that the report id is non-empty
 * and that the report exists, then loads the preference row for the report, user and tenant, or
 * adds a new one. The flag is changed on the tracked entity only, and it reaches the database when
 * the same context is saved.
 */
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences;
using Obbenix.Reporting.Application.Domain.UserPreferences.Rules;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.UserPreferences.Services;

public class UserReportPreferencesService : IUserReportPreferencesService
{
    /// <summary>
    /// Shared by all calls on this instance, so the entities it tracks hold the changes until the
    /// context is saved.
    /// </summary>
    private ReportingDbContext _context;

    public UserReportPreferencesService(
        ReportingDbContext context,
        ICurrentTenantIdentityAccessor currentTenantIdentityAccessor)
    {
        _context = context;
    }

    public Task AddToFavorites(ReportId reportId, UserId userId, ExternalTenantId tenantId, CancellationToken cancellationToken)
        => SetFavoriteReport(reportId, userId, tenantId, true, cancellationToken);

    public Task RemoveFromFavorites(ReportId reportId, UserId userId, ExternalTenantId tenantId, CancellationToken cancellationToken)
        => SetFavoriteReport(reportId, userId, tenantId, false, cancellationToken);

    public Task AddToAutoRefresh(ReportId reportId, UserId userId, ExternalTenantId tenantId, CancellationToken cancellationToken)
        => SetAutoRefreshReport(reportId, userId, tenantId, true, cancellationToken);

    public Task RemoveFromAutoRefresh(ReportId reportId, UserId userId, ExternalTenantId tenantId, CancellationToken cancellationToken)
        => SetAutoRefreshReport(reportId, userId, tenantId, false, cancellationToken);

    /// <summary>
    /// GetPreferences is awaited before the setter runs, so a missing or empty report throws before
    /// any flag changes or any new row is added.
    /// </summary>
    private async Task SetFavoriteReport(ReportId reportId, UserId userId, ExternalTenantId tenantId, bool isFavorite, CancellationToken cancellationToken)
        => (await GetPreferences(reportId, userId, tenantId, cancellationToken)).SetIsFavorite(isFavorite);

    private async Task SetAutoRefreshReport(
        ReportId reportId, UserId userId, ExternalTenantId tenantId, bool autoRefresh, CancellationToken cancellationToken)
        => (await GetPreferences(reportId, userId, tenantId, cancellationToken)).SetAutoRefresh(autoRefresh);

    private async Task<UserReportPreferences> GetPreferences(ReportId reportId, UserId userId, ExternalTenantId tenantId, CancellationToken cancellationToken)
    {
        await ValidateReportId(reportId, cancellationToken);

        // Matches on all three keys, so the same user and report in another tenant has a separate
        // record.
        var preferences = await _context.UserReportPreferences.FirstOrDefaultAsync(x => x.ReportId == reportId && x.UserId == userId && x.TenantId == tenantId, cancellationToken);
        if (preferences is null)
        {
            // A new record starts with auto-refresh and not as favourite (Of takes autoRefresh
            // before isFavorite); the setter called next then overwrites the one flag being
            // changed, so removing a favourite on first use still stores false.
            preferences = UserReportPreferences.Of(reportId, userId, tenantId, true, false);
            _context.UserReportPreferences.Add(preferences);
        }
        return preferences;
    }

    private async Task ValidateReportId(ReportId reportId, CancellationToken cancellationToken)
    {
        // The empty-id rule is checked before the database is queried.
        BusinesRuleExtension.Check(new ReportCannotHaveEmptyId(reportId));

        // AsNoTracking with AnyAsync only asks whether a matching row exists, and no report entity
        // is loaded into the context.
        bool exists = await _context
            .Reports
            .AsNoTracking()
            .AnyAsync(x => x.Id == reportId, cancellationToken);
        if (!exists)
        {
            // The exception carries the parameter name and the raw id value.
            throw new NotFoundException(nameof(reportId), reportId.Value);
        }
    }
}

/*
 * Marks or unmarks a report job as a favorite for one user within one tenant. Each request first
 * checks that the report job id is not empty and that the job exists. It then updates the matching
 * preference row, or creates and adds one. Changes are only tracked on the shared context; nothing
 * here saves them.
 */
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences;
using Obbenix.Reporting.Application.Domain.UserPreferences.Rules;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.UserPreferences.Services;

public class UserReportJobPreferencesService : IUserReportJobPreferencesService
{
    private readonly TenantReportingDbContext _context;

    public UserReportJobPreferencesService(TenantReportingDbContext context)
    {
        _context = context;
    }

    public Task AddToFavorites(ReportJobId reportJobId, UserId userId, TenantId tenantId, CancellationToken cancellationToken)
        => SetFavoriteReportJob(reportJobId, userId, tenantId, true, cancellationToken);

    public Task RemoveFromFavorites(ReportJobId reportJobId, UserId userId, TenantId tenantId, CancellationToken cancellationToken)
        => SetFavoriteReportJob(reportJobId, userId, tenantId, false, cancellationToken);

    /// <summary>
    /// Both public methods route here and differ only in the flag they pass. A missing job throws
    /// NotFoundException before any preference row is read or added.
    /// </summary>
    private async Task SetFavoriteReportJob(ReportJobId reportJobId, UserId userId, TenantId tenantId, bool isFavorite, CancellationToken cancellationToken)
    {
        await ValidateReportJobId(reportJobId, cancellationToken);

        var entity = await _context.UserReportJobPreferences
            .FirstOrDefaultAsync(x => x.ReportJobId == reportJobId && x.UserId == userId && x.TenantId == tenantId, cancellationToken);

        if (entity == null)
        {
            // A new row starts unfavorited and then takes the requested flag below. Removing a job
            // that has no row still creates a row, with the flag false.
            entity = UserReportJobPreferences.Of(reportJobId, userId, tenantId, false);
            _context.UserReportJobPreferences.Add(entity);
        }

        entity.SetIsFavorite(isFavorite);
    }

    private async Task ValidateReportJobId(ReportJobId reportJobId, CancellationToken cancellationToken)
    {
        new ReportJobCannotHaveEmptyId(reportJobId).Check();

        // This is only an existence check, so AsNoTracking keeps report jobs out of the change
        // tracker.
        var reportJobExists = await _context.ReportJobs
            .AsNoTracking()
            .AnyAsync(x => x.Id == reportJobId, cancellationToken);

        if (!reportJobExists)
            throw new NotFoundException(nameof(reportJobId), reportJobId.Value);
    }
}

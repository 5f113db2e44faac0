/*
 * Counts the reporting items the current user can see: favorites, standard reports, custom reports
 * and attachments. A user who is neither an admin nor able to see the reporting module gets all
 * zeros. Report counts come from IReportsQuery. Attachments are counted from the master list
 * intersected with the tenant's visible ones, and favorite report jobs come from a join in the
 * tenant database.
 */
namespace Obbenix.Reporting.Application.Features.AvailableItems;


using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces;

using MediatR;

using Dapper;

internal sealed class GetAvailableItemsQueryHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
    IExecutionContextAccessor executionContextAccessor,
    ICurrentTenantIdentityAccessor accessor,
    IReportGroupVisibilityProvider reportGroupVisibilityProvider,
    IReportsQuery reportsQuery)
    : IRequestHandler<GetAvailableItemsQuery, AvailableItemsDto>
{
    private const string masterAttachmentIdsSql = "SELECT Id FROM [reporting].Attachments";

    private const string visibleAttachmentIdsSql =
        "SELECT AttachmentId FROM [tenant_reporting].VisibleAttachments WHERE TenantId = @TenantId";

    /// <summary>
    /// The user's favorite attachment ids count only after they are filtered by the visible,
    /// master-listed set.
    /// </summary>
    private const string favoriteAttachmentIdsSql =
        """
        SELECT AttachmentId FROM [tenant_reporting].UserAttachmentPreferences
        WHERE TenantId = @TenantId AND UserId = @UserId AND IsFavorite = 1
        """;

    /// <summary>
    /// Counts the user's favorited report jobs. The tenant is matched on both tables, so jobs or
    /// preferences from another tenant are excluded.
    /// </summary>
    private const string favoriteReportJobsCountSql =
        """
        SELECT COUNT(*)
        FROM [tenant_reporting].ReportJobs AS ReportJobs
        JOIN [tenant_reporting].UserReportJobPreferences AS Preferences
            ON Preferences.ReportJobId = ReportJobs.Id AND Preferences.TenantId = @TenantId AND Preferences.UserId = @UserId
        WHERE ReportJobs.TenantId = @TenantId AND Preferences.IsFavorite = 1
        """;

    public async Task<AvailableItemsDto> Handle(GetAvailableItemsQuery request, CancellationToken cancellationToken)
    {
        var userId = executionContextAccessor.UserId;

        // Admins skip the module-visibility check. Other users without it get zeros before any
        // query in this method runs.
        if (!executionContextAccessor.IsAdmin && !reportGroupVisibilityProvider.IsReportingModuleVisible(userId))
        {
            return new AvailableItemsDto(0, 0, 0, 0, 0);
        }

        var tenantInternalId = accessor.TenantIdentity.InternalId;

        var reportCounts = await reportsQuery.GetReportCountsAsync(cancellationToken);
        var connection = sqlConnectionFactory.GetOpenConnection();

        var masterAttachmentIds = (await connection.QueryAsync<Guid>(new CommandDefinition(
                masterAttachmentIdsSql, cancellationToken: cancellationToken)))
            .ToHashSet();

        var tenantConnection = tenantSqlConnectionFactory.GetOpenConnection();

        var visibleAttachmentIds = (await tenantConnection.QueryAsync<Guid>(new CommandDefinition(
                visibleAttachmentIdsSql, new { TenantId = tenantInternalId },
                cancellationToken: cancellationToken)))
            .ToHashSet();

        var favoriteAttachmentIds = (await tenantConnection.QueryAsync<Guid>(new CommandDefinition(
                favoriteAttachmentIdsSql, new { TenantId = tenantInternalId, UserId = userId },
                cancellationToken: cancellationToken))).ToHashSet();

        // Keeps only attachments that are both visible to the tenant and still present in master;
        // for example, visible {a,b,c} and master {a,b} give a count of 2.
        visibleAttachmentIds.IntersectWith(masterAttachmentIds);
        var attachments = visibleAttachmentIds.Count;
        // Favorites are counted against the filtered set, so a favorited attachment that is hidden
        // or gone from master is not counted.
        var favoriteAttachments = visibleAttachmentIds.Count(favoriteAttachmentIds.Contains);

        var favoriteReportJobs = await tenantConnection.ExecuteScalarAsync<int>(new CommandDefinition(
            favoriteReportJobsCountSql, new { TenantId = tenantInternalId, UserId = userId },
            cancellationToken: cancellationToken));

        // The favorites total adds report-job favorites to report and attachment favorites, while
        // the last field leaves them out; for example, 3 reports plus 2 attachments plus 4 jobs
        // give 9 and 5.
        var favoritesExcludingReportJobs = reportCounts.FavoriteReports + favoriteAttachments;
        return new AvailableItemsDto(
            favoritesExcludingReportJobs + favoriteReportJobs,
            reportCounts.StandardReports,
            reportCounts.CustomReports,
            attachments,
            favoritesExcludingReportJobs);
    }
}

/*
 * Lists and counts the reports a user may see. Each public entry point reads report rows and
 * per-user favourite and auto-refresh flags from the shared reporting database, then filters them
 * in memory. The filters are group-hidden ids, a tenant's visible non-default report ids from the
 * tenant database, and a fixed web whitelist for default reports. GetReportsForTenantAsync also
 * localizes and name-matches each row, and can attach non-default presets in a second query keyed
 * by the surviving report ids. GetReportCountsAsync applies the same kinds of visibility checks
 * but only tallies the rows.
 */
using System.Data;
using System.Text;
using Dapper;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Features.Reports;

namespace Obbenix.Reporting.Application.Common.Helpers;

internal sealed class ReportsQuery(
    ISqlConnectionFactory sqlConnectionFactory,
    ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
    ILocalizationService localizationService,
    IExecutionContextAccessor executionContextAccessor,
    ICurrentTenantIdentityAccessor tenantIdentityAccessor)
    : IReportsQuery
{
    public Task<IReadOnlyList<ReportDto>> GetReportsAsync(ReportsQueryOptions options, CancellationToken cancellationToken) =>
        GetReportsForTenantAsync(tenantIdentityAccessor.TenantIdentity, executionContextAccessor.UserId, options, cancellationToken);

    public async Task<IReadOnlyList<ReportDto>> GetReportsForTenantAsync(
        TenantIdentity tenantIdentity,
        string userId,
        ReportsQueryOptions options,
        CancellationToken cancellationToken)
    {
        // The language is forced before any localization below, so titles and preset names come
        // out in the requested language.
        if (!string.IsNullOrEmpty(options.LanguageCode))
            localizationService.ForceLocalizationLanguage(options.LanguageCode);

        var isTenantContext = executionContextAccessor.IsTenantContext;
        // Visibility checks run only in a tenant context. With CheckHiddenAndVisibility true but
        // no tenant context, checkVisibility is false, so neither the web whitelist nor the tenant
        // visible-id set is applied. The group-hidden set below is still loaded.
        var checkVisibility = options.CheckHiddenAndVisibility && isTenantContext;
        var applyWebReportWhitelist = checkVisibility && options.AllowWebReportWhitelist && executionContextAccessor.IsWebApp;

        var hiddenForGroup = new HashSet<Guid>();
        if (options.CheckHiddenAndVisibility)
        {
            hiddenForGroup = (await GetGroupHiddenReportIdsAsync(cancellationToken)).ToHashSet();
        }

        HashSet<Guid>? visibleReportIds = null;
        // When IsDefault is true the query returns only default rows, and those never consult
        // visibleReportIds, so the tenant lookup is skipped. A null set means "no restriction" in
        // the loop.
        if (checkVisibility && options.IsDefault != true)
        {
            var list = await GetTenantVisibleReportIdsAsync(tenantIdentity.InternalId, cancellationToken);
            visibleReportIds = list.ToHashSet();
        }

        var sb = new StringBuilder();
        // The LEFT JOIN keeps reports that have no preference row for this user and tenant. IsNull
        // then supplies the defaults: not favourite, auto-refresh on. "WHERE 1 = 1" lets each
        // optional filter below be appended as " AND ...".
        sb.Append(@"SELECT
    Reports.id AS ReportId,
    Reports.reportType AS ReportType,
    Reports.Title AS Title,
    Reports.SubTitle AS SubTitle,
    Reports.Description AS Description,
    Reports.Category,
    Reports.IsDefault as IsDefault,
    IsNull(UserReportPreferences.IsFavorite, @IsFavoriteDefault) AS IsFavorite,
    IsNull(UserReportPreferences.AutoRefresh, @AutoRefreshDefault) AS AutoRefresh
FROM [reporting].[Reports] AS [Reports]
    LEFT JOIN [reporting].UserReportPreferences UserReportPreferences ON Reports.id = UserReportPreferences.reportId AND UserReportPreferences.userId = @userId AND UserReportPreferences.tenantId = @tenantId
WHERE 1 = 1");

        // The preference join matches on the tenant's ExternalId, while the tenant database
        // queries below use InternalId.
        var parameters = new DynamicParameters(new { tenantId = tenantIdentity.ExternalId, userId, isFavoriteDefault = false, autoRefreshDefault = true });
        var reportIds = options.ReportIds?.ToList() ?? [];

        if (reportIds.Any())
        {
            parameters.Add("reportIds", reportIds);
            // Dapper expands a list parameter used with IN into one parameter per element. An
            // empty or null ReportIds adds no filter at all, rather than matching nothing.
            sb.Append(" AND Reports.Id IN @reportIds");
        }

        if (options.IsDefault != null)
        {
            parameters.Add("isDefault", options.IsDefault.Value);
            sb.Append(" AND Reports.isDefault = @isDefault");
        }

        if (options.OnlyFavorites)
        {
            // This tests the joined column, not the IsNull result. Reports with no preference row
            // have NULL there and are excluded, just like rows explicitly marked not favourite.
            sb.Append(" AND UserReportPreferences.IsFavorite = 1");
        }

        if (options.ReportTypes?.Any() == true)
        {
            parameters.Add("reportTypes", options.ReportTypes);
            sb.Append(" AND Reports.reportType IN @reportTypes");
        }

        var connection = sqlConnectionFactory.GetOpenConnection();
        var commandDefinition = new CommandDefinition(sb.ToString(), parameters, cancellationToken: cancellationToken);
        var results = await connection.QueryAsync(commandDefinition);

        var reportPresetsMap = new Dictionary<Guid, IList<ReportPresetInfo>>();
        var data = new List<ReportDto>();

        foreach (var item in results)
        {
            var id = (Guid)item.ReportId;
            var isDefault = (bool)item.IsDefault;
            // The empty-set check avoids calling IsHidden when the group hides nothing.
            if (hiddenForGroup.Count > 0 && GroupVisibilityFilter.IsHidden(isDefault, executionContextAccessor.IsAdmin, id, hiddenForGroup))
                continue;

            // Default reports are gated only by the web whitelist. Non-default reports are gated
            // only by the tenant's visible list.
            if (isDefault)
            {
                if (applyWebReportWhitelist && !webVisibleDefaultReportIds.Contains(id))
                    continue;
            }
            else
            {
                if (visibleReportIds is not null && !visibleReportIds.Contains(id))
                    continue;
            }
            var localized = OverviewItemFilter.LocalizeAndMatch(
                localizationService,
                options.CategoryName,
                options.Name,
                (string)item.Category,
                (string)item.Title,
                (string)item.SubTitle,
                (string)item.Description);
            // A null result drops the row. This covers both the category and name filters.
            if (localized is null)
                continue;
            // The same list instance goes into the DTO and into reportPresetsMap, so presets added
            // later show up in the returned DTO.
            var presetList = new List<ReportPresetInfo>();

            var dto = new ReportDto(id,
                localized.Title,
                localized.SubTitle,
                localized.Description,
                localized.Category,
                item.ReportType,
                item.IsFavorite,
                item.AutoRefresh,
                item.IsDefault,
                LocalizedStringSerializer.DeserializeDto(item.Title),
                presetList);

            data.Add(dto);
            reportPresetsMap[id] = presetList;
        }

        // Returning here also skips the presets query, which would otherwise run with an empty id
        // array.
        if (data.Count == 0)
            return data;

        if (isTenantContext && options.WithPresets)
        {
            connection = tenantSqlConnectionFactory.GetOpenConnection();
            // Only non-default presets are fetched. The report ids come from the already filtered
            // DTOs, so every returned ReportId has an entry in reportPresetsMap.
            var presetsCommand = new CommandDefinition(@"SELECT
    Presets.PresetId as PresetId,
    Presets.PresetName as PresetName,
    RO.ReportId as ReportId
FROM [tenant_reporting].[ReportPresets] AS [Presets]
    LEFT JOIN [tenant_reporting].ReportPresetsCollection RO ON Presets.ReportPresetsCollectionId = RO.Id
    WHERE RO.ReportId IN @reportIds AND RO.tenantId = @tenantId AND Presets.isDefault = 0", new { tenantId = tenantIdentity.InternalId, reportIds = data.Select(x => x.Id).ToArray() }, cancellationToken: cancellationToken);


            var presets = await connection.QueryAsync(presetsCommand);
            foreach (var id in presets)
            {
                // The preset name is kept both as a serialized DTO and as a string localized in
                // the forced language.
                var presetNameDto = LocalizedStringSerializer.DeserializeDto(id.PresetName);
                var presetName = localizationService.Localize(LocalizedStringSerializer.Deserialize(id.PresetName));
                var presetInfo = new ReportPresetInfo(
                    id.PresetId,
                    presetName,
                    presetNameDto);

                reportPresetsMap[id.ReportId].Add(presetInfo);
            }
        }

        return data;
    }

    public async Task<ReportCounts> GetReportCountsAsync(CancellationToken cancellationToken)
    {
        var tenantIdentity = tenantIdentityAccessor.TenantIdentity;
        var isTenantContext = executionContextAccessor.IsTenantContext;
        // Unlike the list query, the whitelist here depends only on tenant context and web app,
        // with no option flags.
        var applyWebReportWhitelist = isTenantContext && executionContextAccessor.IsWebApp;
        var isAdmin = executionContextAccessor.IsAdmin;

        var hiddenForGroup = await GetGroupHiddenReportIdsAsync(cancellationToken);

        // Outside a tenant context this is an empty set, but it is never read then, because the
        // non-default check below also requires isTenantContext.
        var visibleReportIds = isTenantContext
            ? (await GetTenantVisibleReportIdsAsync(tenantIdentity.InternalId, cancellationToken)).ToHashSet()
            : new HashSet<Guid>();

        var parameters = new DynamicParameters(new
        {
            tenantId = tenantIdentity.ExternalId,
            userId = executionContextAccessor.UserId,
            isFavoriteDefault = false
        });

        var rows = await sqlConnectionFactory.GetOpenConnection().QueryAsync(new CommandDefinition(
            @"SELECT Reports.id AS ReportId,
       Reports.IsDefault AS IsDefault,
       IsNull(UserReportPreferences.IsFavorite, @IsFavoriteDefault) AS IsFavorite
FROM [reporting].[Reports] AS [Reports]
    LEFT JOIN [reporting].UserReportPreferences UserReportPreferences ON Reports.id = UserReportPreferences.reportId AND UserReportPreferences.userId = @userId AND UserReportPreferences.tenantId = @tenantId",
            parameters,
            cancellationToken: cancellationToken));

        var enabledReportsCount = 0;
        var nonDefaultReportsCount = 0;
        var favoritesCount = 0;

        // Each visible report adds to exactly one of the enabled or non-default counts, and to
        // favourites if flagged. For example, take a default favourite on the whitelist, a default
        // report not on the whitelist (in a web app), and a tenant-visible non-default report that
        // is not a favourite. The result is (1, 1, 1).
        foreach (var row in rows)
        {
            var reportId = (Guid)row.ReportId;
            var isDefault = (bool)row.IsDefault;

            if (isDefault)
            {
                // Group hiding is checked only for default rows here. In GetReportsForTenantAsync,
                // IsHidden is called for every row.
                if (GroupVisibilityFilter.IsHidden(isDefault, isAdmin, reportId, hiddenForGroup))
                    continue;

                if (applyWebReportWhitelist && !webVisibleDefaultReportIds.Contains(reportId))
                    continue;

                enabledReportsCount++;
                if ((bool)row.IsFavorite)
                    favoritesCount++;

                continue;
            }

            if (isTenantContext && !visibleReportIds.Contains(reportId))
                continue;

            nonDefaultReportsCount++;
            if ((bool)row.IsFavorite)
                favoritesCount++;
        }

        return new ReportCounts(enabledReportsCount, nonDefaultReportsCount, favoritesCount);
    }

    /// <summary>
    /// This is a fixed set of default report ids shown in the web app when the whitelist applies.
    /// It is shared and static, and read only in the two filters above.
    /// </summary>
    private static readonly HashSet<Guid> webVisibleDefaultReportIds =
    [
        Guid.Parse("7973aad5-628d-46c4-9d14-8fe7442c8fd1"),
        Guid.Parse("250117ee-258d-4998-9294-726bfa125ce7"),
        Guid.Parse("1e91abd6-81f0-4209-8449-89d20ea398db"),
        Guid.Parse("c974533e-139c-47be-820a-cf859c9e00bb"),
        Guid.Parse("15bd6f67-6212-466d-8caa-3a962c401f5f"),
        Guid.Parse("dff799b5-5e37-4c13-ac91-dfd132c5213b"),
        Guid.Parse("0ef19ebb-4398-4f1f-8816-c5c8053d6beb"),
        Guid.Parse("e71e78c3-c1fe-45e8-ba6f-f48628bf0b67"),
        Guid.Parse("ca68f858-9568-4d7e-a293-e80035fc68c9"),
        Guid.Parse("8b646949-672d-4a29-95f2-6bf0ab496822"),
    ];

    public async Task<IReadOnlySet<Guid>> GetGroupHiddenReportIdsAsync(CancellationToken cancellationToken)
    {
        // A missing or blank group key means nothing is hidden, and the database is not queried.
        var groupKey = GroupVisibilityFilter.CurrentUserGroupKey(executionContextAccessor).Value;
        if (string.IsNullOrWhiteSpace(groupKey))
            return new HashSet<Guid>();

        var ids = await sqlConnectionFactory.GetOpenConnection()
            .QueryAsync<Guid>(new CommandDefinition(
                @"SELECT ReportId FROM [reporting].[UserGroupHiddenReports] WHERE UserGroupKey = @userGroupKey",
                new { userGroupKey = groupKey },
                cancellationToken: cancellationToken));
        // The set type removes duplicate ids that may come from the query.
        return ids.ToHashSet();
    }

    private async Task<List<Guid>> GetTenantVisibleReportIdsAsync(int tenantInternalId, CancellationToken cancellationToken)
    {
        var ids = await tenantSqlConnectionFactory.GetOpenConnection()
            .QueryAsync<Guid>(new CommandDefinition(
                @"SELECT ReportId FROM [tenant_reporting].[VisibleReports] WHERE TenantId = @tenantId",
                new { tenantId = tenantInternalId },
                cancellationToken: cancellationToken));
        // Returns a list, and callers turn it into a set. A tenant with no rows yields an empty
        // list. In the list query, that then hides every non-default report.
        return ids.AsList();
    }
}

/*
 * Loads reports, their localized strings and their categories from the reporting schema through
 * Dapper on the caller's connection. GetData runs GetReports first, which filters by the default
 * flag, an optional single report id, optional visible ids and an optional localized category
 * name. The ids of the reports that pass every filter then drive GetLocalizations and
 * GetCategories. Id-based queries run in batches of 2000, and their results are merged and
 * de-duplicated in memory.
 */
using Dapper;

using System.Data;
using System.Text;

using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Features.ExportImport.Services;

internal class ExportHelper
{
    /// <summary>
    /// Returns the three lists as a tuple. An empty visibleReportIds yields three empty lists
    /// without any database call, because no batch is queried and the later lookups receive no ids.
    /// </summary>
    public static async Task<(IReadOnlyList<ReportDataDto> reports, IReadOnlyList<LocalizedStringData> localization, IReadOnlyList<CategoryData> categories)> GetData(
        IsDefault isDefault,
        ReportId reportId,
        string categoryName,
        ILocalizationService localizationService,
        IDbConnection connection,
        IReadOnlyCollection<Guid>? visibleReportIds = null,
        CancellationToken cancellationToken = default)
    {
        var reports = await GetReports(
            isDefault,
            reportId,
            categoryName,
            visibleReportIds,
            localizationService,
            connection,
            cancellationToken);

        // This is a lazy projection over the materialized report list, so each of the two
        // following calls enumerates it separately.
        var reportIds = reports.Select(x => x.Id);

        var localization = await GetLocalizations(
            reportIds,
            connection,
            isDefault,
            cancellationToken);

        var categories = await GetCategories(
            reportIds,
            connection,
            cancellationToken);

        return (reports, localization, categories);
    }

    private static async Task<IReadOnlyList<ReportDataDto>> GetReports(
        IsDefault isDefault,
        ReportId reportId,
        string categoryName,
        IReadOnlyCollection<Guid>? visibleReportIds,
        ILocalizationService localizationService,
        IDbConnection connection,
        CancellationToken cancellationToken)
    {
        StringBuilder sql = new(@"SELECT 
                        Reports.Id, 
                        Reports.Title, 
                        Reports.SubTitle,
                        Reports.Description,
                        Reports.Category,
                        Reports.ReportType,
                        Reports.Category,
                        ReportBody.Data AS Body 
                        FROM [reporting].[Reports] Reports 
                        LEFT JOIN [reporting].[ReportBody] ReportBody ON Reports.Id = ReportBody.ReportId 
                        WHERE Reports.isDefault = @isDefault");

        var queryParameters = new DynamicParameters();

        queryParameters.Add("isDefault", isDefault.Value);

        // ReportId.Empty means there is no single-report restriction, so every report with the
        // requested default flag is read.
        if (reportId != ReportId.Empty)
        {
            sql.Append(" AND Reports.Id = @reportId");

            queryParameters.Add("reportId", reportId.Value);
        }

        if (visibleReportIds is not null)
        {
            // Dapper expands a list used with IN into one parameter per element, which is why the
            // visible ids are batched below.
            sql.Append(" AND Reports.Id IN @visibleReportIds");
        }

        // Visible ids go in batches of 2000 to stay under the 2100-parameter limit; a null set
        // runs a single unrestricted query and an empty set runs none.
        IEnumerable<Guid[]?> chunks = visibleReportIds is null ? new Guid[]?[] { null } : visibleReportIds.Chunk(2000);

        List<dynamic> result = [];

        foreach (var chunk in chunks)
        {
            if (chunk is not null)
            {
                // The same DynamicParameters instance serves every batch, so each batch is added
                // under the same name just before its query runs.
                queryParameters.Add("visibleReportIds", chunk);
            }

            result.AddRange(await connection.QueryAsync(
                new CommandDefinition(
                    sql.ToString(),
                    queryParameters,
                    cancellationToken: cancellationToken)));
        }

        // The category filter runs in memory after all batches are merged. Each stored category is
        // deserialized and localized, and a row is kept when that text contains categoryName; a
        // null or empty name keeps every row. For example, "Sales" keeps a report whose localized
        // category is "Sales Europe".
        var reports = result
            .Where(result => string.IsNullOrEmpty(categoryName) || localizationService.LocalizeDto(LocalizedStringSerializer.DeserializeDto(result.Category)).Contains(categoryName))
            .Select(result => new ReportDataDto(
                result.Id,
                LocalizedStringSerializer.DeserializeDto(result.Title),
                LocalizedStringSerializer.DeserializeDto(result.SubTitle),
                LocalizedStringSerializer.DeserializeDto(result.Description),
                LocalizedStringSerializer.DeserializeDto(result.Category),
                result.ReportType,
                result.Body))
            .OrderBy(x => x.Id);

        // The rows are sorted by Id before materializing, so the output order does not depend on
        // how the visible ids were split into batches.
        return reports.ToList();
    }

    private static async Task<IReadOnlyList<LocalizedStringData>> GetLocalizations(
        IEnumerable<Guid> reportIds,
        IDbConnection connection,
        IsDefault isDefault,
        CancellationToken cancellationToken)
    {
        List<LocalizedStringData> localizations = [];

        const int maxChunkSize = 2000;

        foreach (var chunk in reportIds.Chunk(maxChunkSize))
        {
            // The query keeps only values whose own isDefault flag matches the requested one, and
            // it reaches them through the link table that ties each string to a report.
            const string localizationSql = @"SELECT LSV.ReportLocalizationStringId, LSV.Value
FROM [reporting].ReportLocalizationStringValue LSV
JOIN [reporting].ReportLocalizations L ON L.ReportLocalizationStringId = LSV.ReportLocalizationStringId 
WHERE L.ReportId IN @reportIds AND LSV.isDefault = @isDefault";

            var result = await connection.QueryAsync(
                new CommandDefinition(
                    localizationSql,
                    new
                    {
                        reportIds = chunk,
                        isDefault = isDefault.Value
                    },
                    cancellationToken: cancellationToken));

            var finalResult = result
                .Select(result => new LocalizedStringData(result.ReportLocalizationStringId, LocalizedStringSerializer.DeserializeDto(result.Value)))
                .Distinct()
                .ToList();

            localizations.AddRange(finalResult);
        }

        // Each batch is de-duplicated, and then the merged list is de-duplicated again. A string
        // linked to reports in different batches shows up in several batch results. Both steps
        // rely on LocalizedStringData equality.
        return [.. localizations.Distinct()];
    }

    private static async Task<IReadOnlyList<CategoryData>> GetCategories(
        IEnumerable<Guid> reportIds,
        IDbConnection connection,
        CancellationToken cancellationToken)
    {
        List<CategoryData> categories = [];

        const int maxChunkSize = 2000;

        foreach (var chunk in reportIds.Chunk(maxChunkSize))
        {
            // DISTINCT only removes identical serialized values within one batch. Equal categories
            // coming from different batches are removed by the final Distinct after deserializing.
            const string categorySql = @" SELECT distinct Report.Category 
 FROM [reporting].Reports Report 
 WHERE Report.Id IN @reportIds";

            var result = await connection.QueryAsync(
                new CommandDefinition(
                    categorySql,
                    new
                    {
                        reportIds = chunk,
                    },
                    cancellationToken: cancellationToken));

            var finalResult = result
                .Select(result => new CategoryData(LocalizedStringSerializer.DeserializeDto(result.Category)))
                .Distinct()
                .ToList();

            categories.AddRange(finalResult);
        }

        // This merged Distinct depends on CategoryData equality, just as the per-batch Distinct
        // does.
        return [.. categories.Distinct()];
    }
}

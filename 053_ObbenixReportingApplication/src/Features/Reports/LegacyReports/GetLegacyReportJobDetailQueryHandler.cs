/*
 * Builds the ordered item list for one legacy report job, where each item is either a report or an
 * attachment. Job rows and their preset values come from the tenant database, while report
 * metadata and attachment templates come from the shared reporting database, each looked up once
 * by the distinct ids collected from the job rows. Visibility for those ids is then read once per
 * kind, and each grouped job item becomes one DTO carrying its resolved preset, localized title,
 * template and availability. A report id with no matching report row still appears in the result,
 * marked as not found.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Domain.Common;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.Attachments.Consts;
using Obbenix.Reporting.Application.Features.Availability;
using Obbenix.Reporting.Application.Features.Presets.Services;
using Obbenix.Reporting.Application.Features.Presets.Services.Mapping;
using Obbenix.Reporting.Application.Infrastructure.Localization;

namespace Obbenix.Reporting.Application.Features.Reports.LegacyReports;

internal sealed class GetLegacyReportJobDetailQueryHandler : IRequestHandler<GetLegacyReportJobDetailQuery, IReadOnlyList<LegacyReportJobDetailDto>>
{
    /// <summary>
    /// Opens connections to the database holding the [reporting] schema, which is queried here for
    /// Reports and Attachments.
    /// </summary>
    private readonly ISqlConnectionFactory sqlConnectionFactory;
    /// <summary>
    /// Opens the tenant database that holds the job values and preset values and is also passed to
    /// the availability reads.
    /// </summary>
    private readonly ITenantDbSqlConnectionFactory tenantSqlConnectionFactory;
    /// <summary>
    /// The clock and tenant service are used only as inputs to preset resolution.
    /// </summary>
    private readonly IDateTime dateTime;
    private readonly ITenantService tenantService;

    /// <summary>
    /// Supplies the tenant InternalId for the visibility reads, while preset resolution is given
    /// request.TenantId instead.
    /// </summary>
    private readonly ICurrentTenantIdentityAccessor accessor;

    public GetLegacyReportJobDetailQueryHandler(
        ISqlConnectionFactory sqlConnectionFactory,
        ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
        IDateTime dateTime,
        ITenantService tenantService,
        ICurrentTenantIdentityAccessor accessor)
    {
        this.sqlConnectionFactory = sqlConnectionFactory;
        this.tenantSqlConnectionFactory = tenantSqlConnectionFactory;
        this.dateTime = dateTime;
        this.tenantService = tenantService;
        this.accessor = accessor;
    }

    public async Task<IReadOnlyList<LegacyReportJobDetailDto>> Handle(GetLegacyReportJobDetailQuery request, CancellationToken cancellationToken)
    {
        // Both connections stay open for the whole method and are disposed when Handle returns,
        // because the later queries alternate between them.
        using var tenantConnection = tenantSqlConnectionFactory.GetOpenConnection();
        using var connection = sqlConnectionFactory.GetOpenConnection();

        const string sqlJobReports = @"SELECT RJV.Id,
RJV.ReportId,
RJV.OrderNumber,
RJV.ReportType,
RJV.AttachmentId,
RJV.Name AS ItemName,
RPV.ValidFromDate,
RPV.Value
FROM [tenant_reporting].ReportJobValues  RJV
LEFT JOIN [tenant_reporting].ReportPresetValues RPV ON RPV.PresetId = RJV.PresetId
WHERE RJV.ReportJobId = @reportJobId
ORDER BY RJV.OrderNumber";

        var sqlJobReportsParams = new { reportJobId = request.ReportJobId };

        // Rows come back as dynamic, so every column read below needs an explicit cast such as
        // (Guid) or (bool).
        var jobReports = await tenantConnection.QueryAsync<dynamic>(new CommandDefinition(sqlJobReports, sqlJobReportsParams, cancellationToken: cancellationToken));

        // The LEFT JOIN can return several rows per job item when a preset has more than one dated
        // value, so the rows are grouped per item before building the result.
        var ids = jobReports.Where(x => x.ReportId != null);
        // Distinct keeps the IN list short when the same report appears in several job items or on
        // several preset rows of one item.
        var reportIds = ids.Select(x => (Guid)x.ReportId).Distinct().ToArray();
        const string sqlReports = @"SELECT Reports.id AS Id,
Reports.reportType AS ReportType,
Reports.Title AS Title,
Reports.SubTitle AS SubTitle,
Reports.Description AS Description,
Reports.IsDefault AS IsDefault
FROM [reporting].Reports as Reports
WHERE Reports.Id IN  @reportIds";

        var sqlParamsReports = new { reportIds };

        var reports = await connection.QueryAsync<dynamic>(new CommandDefinition(sqlReports, sqlParamsReports, cancellationToken: cancellationToken));

        var defaultTemplateId = Defaults.DefaultTemplateId;

        // Per-item report lookups below go through this dictionary instead of scanning the query
        // result for each item.
        var reportsById = reports.ToDictionary(x => (Guid)x.Id);

        var attachments = jobReports.Where(x => x.AttachmentId != null);
        var attachmentIds = attachments.Select(x => (Guid)x.AttachmentId).Distinct().ToArray();

        var templateMap = new Dictionary<Guid, Guid?>();
        // With no attachment rows the query is skipped and templateMap stays empty, so every
        // template lookup below misses and falls back to the default template.
        if (attachmentIds.Length > 0)
        {
            const string sqlAttachments = @"SELECT a.Id AS Id, a.TemplateId AS TemplateId
FROM [reporting].Attachments as a
WHERE a.Id IN @attachmentIds";

            var sqlParamsAttachments = new { attachmentIds = attachmentIds };
            var attchs = await connection.QueryAsync<dynamic>(new CommandDefinition(sqlAttachments, sqlParamsAttachments, cancellationToken: cancellationToken));
            templateMap = attchs.ToDictionary(x => (Guid)x.Id, x => (Guid?)x.TemplateId);
        }

        var tenantId = accessor.TenantIdentity.InternalId;
        // Visibility gating: one query per family kind (reports, attachments).
        var visibleReportIds = await ItemAvailabilityReader.ReadVisibleReportIdsAsync(
            tenantConnection, tenantId, reportIds, cancellationToken);
        var visibleAttachmentIds = await ItemAvailabilityReader.ReadVisibleAttachmentIdsAsync(
            tenantConnection, tenantId, attachmentIds, cancellationToken);

        var list = new List<LegacyReportJobDetailDto>();

        // GroupBy yields groups in the order their first rows appear, and the final OrderBy sorts
        // the result by order number.
        foreach (var itemRows in jobReports.GroupBy(x => (Guid)x.Id))
        {
            // Item-level columns repeat on every joined row, so the first row of the group is
            // enough for them.
            var item = itemRows.First();
            if (item.ReportId != null)
            {
                var reportId = (Guid)item.ReportId;

                // A report id with no row in the shared store still yields an entry, carrying the
                // job item name, empty texts, report type 0 and NotFound availability.
                if (!reportsById.TryGetValue(reportId, out var report))
                {
                    list.Add(new LegacyReportJobDetailDto(
                        (Guid)item.Id,
                        reportId,
                        (string)item.ItemName ?? string.Empty,
                        string.Empty,
                        0,
                        string.Empty,
                        null,
                        null,
                        item.OrderNumber,
                        ItemAvailability.NotFound));
                    continue;
                }

                // The preset is resolved from all dated values joined to this job item, so a report
                // gets only the preset of its own job entry; an item without a preset passes null
                // date and value.
                IDictionary<string, object> dic = await PresetService.GetPresetForDate(
                    request.ValidFromDate,
                    itemRows.Select(x => new PresetValueDto(x.ValidFromDate, x.Value)).ToList(),
                    request.TenantId,
                    report.ReportType,
                    dateTime,
                    tenantService,
                    cancellationToken);

                // A non-empty string under "reportLanguage" in the resolved preset wins; for
                // example a preset holding "" or a non-string value falls back to
                // request.LocalizationLanguage.
                var reportLanguage = dic.TryGetValue("reportLanguage", out var lang) && lang is string s && s.Length > 0 ? s : request.LocalizationLanguage;

                var title = LocalizedStringExtensions.Localize(LocalizedStringSerializer.Deserialize(report.Title), reportLanguage);
                var description = LocalizedStringExtensions.Localize(LocalizedStringSerializer.Deserialize(report.SubTitle), reportLanguage);

                // ForReport receives true as its first argument because this branch is reached
                // only after the report was found in reportsById.
                list.Add(new LegacyReportJobDetailDto(
                    (Guid)item.Id,
                    report.Id,
                    title,
                    description,
                    report.ReportType,
                    PresetsMapper.MapToString(dic),
                    null,
                    null,
                    item.OrderNumber,
                    ItemAvailabilityRule.ForReport(true, (bool)report.IsDefault, visibleReportIds.Contains(reportId))));
                continue;
            }

            // attachment
            var attachmentId = (Guid)item.AttachmentId;

            // For example, an attachment whose TemplateId is null or Guid.Empty, or which is
            // missing from templateMap, gets Defaults.DefaultTemplateId; only a non-empty stored
            // template id is kept, while found alone feeds availability.
            var found = templateMap.TryGetValue(attachmentId, out var templateId);
            var templateGuid = templateId.HasValue && templateId != Guid.Empty ? templateId.Value : defaultTemplateId;

            list.Add(new LegacyReportJobDetailDto(
                (Guid)item.Id,
                Guid.Empty,
                string.Empty,
                string.Empty,
                ReportType.Document_PDF.Id,
                string.Empty,
                item.AttachmentId,
                templateGuid,
                item.OrderNumber,
                ItemAvailabilityRule.ForAttachment(found, visibleAttachmentIds.Contains(attachmentId))));
        }

        // Sorting by Order makes the result follow the job's order numbers regardless of which
        // branch appended each item.
        return list.OrderBy(x => x.Order).ToList();
    }
}

/*
 * Builds the detail view of one report job for the current tenant and user: the job's own texts
 * plus its items in stored order, each with localized names and flags. Control runs in a fixed
 * order: the job row is read first, and a missing job stops everything with NotFoundException.
 * Next come the item rows, then batched lookups of the referenced reports and attachments in the
 * shared reporting schema. Last come tenant visibility texts from the tenant schema. Each item
 * then takes its texts from the first source that has them: the shared row, then the tenant
 * visibility row, then for names the item's stored name.
 */
using System.Collections.Immutable;
using System.Data;
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.ReportJobs;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

internal sealed partial class GetReportJobHandler
    : IRequestHandler<GetReportJobQuery, ReportJobDetailDto>
{
    public async Task<ReportJobDetailDto> Handle(GetReportJobQuery request, CancellationToken cancellationToken)
    {
        // This connection serves only the shared [reporting] tables (Reports, Attachments,
        // AttachmentBodies); all [tenant_reporting] queries go through tenantConnection.
        var connection = _sqlConnectionFactory.GetOpenConnection();
        var tenantConnection = _tenantSqlConnectionFactory.GetOpenConnection();
        // Tenant and user ids scope the favorite join and the visibility lookups, so two users of
        // one job can see different IsFavorite values.
        var tenantId = _accessor.TenantIdentity.InternalId;
        var userId = _executionContextAccessor.UserId;

        // Only the job's texts are selected here; the items come from a separate query below.
        const string reportJobDetailSql = """
                                          SELECT 
                                              ReportJobs.Title,
                                              ReportJobs.SubTitle,
                                              ReportJobs.Description,
                                              ReportJobs.Category
                                          FROM [tenant_reporting].ReportJobs AS ReportJobs 
                                          WHERE ReportJobs.Id = @ReportJobId
                                          """;

        var reportJobDetailQuery = new CommandDefinition(
            commandText: reportJobDetailSql,
            new { request.ReportJobId },
            cancellationToken: cancellationToken
        );

        // With Dapper's non-generic QueryFirstOrDefaultAsync the row is dynamic and null when no
        // row matches, which the next line turns into a not-found error.
        var reportJob = await tenantConnection.QueryFirstOrDefaultAsync(reportJobDetailQuery);

        // Throwing before any further query means an unknown job id costs one round trip and never
        // reaches the item or lookup queries.
        if (reportJob == null) throw new NotFoundException("ReportJob", request.ReportJobId);

        // Both LEFT JOINs keep items that have no preset or no stored preference. IsNull with
        // @IsFavoriteDefault makes a missing preference read as false. The preference join matches
        // on the job id, not the item, so each item row carries the user's flag for the whole job.
        // ORDER BY OrderNumber fixes the order of the output list, since the loop keeps row order.
        const string reportJobValuesSql = """
                                          SELECT
                                              ReportJobValues.Id ReportJobValueId,
                                              ReportJobValues.ReportId,
                                              ReportJobValues.PresetId,
                                              ReportJobValues.AttachmentId,
                                              ReportJobValues.ItemType,
                                              ReportJobValues.OrderNumber,
                                              ReportJobValues.Description,
                                              ReportJobValues.IsCustomDescription,
                                              ReportJobValues.Name as ItemName,
                                              ReportJobValues.AutoRefresh as ItemAutoRefresh,
                                              ReportPresets.PresetName as PresetName,
                                              IsNull(UserReportJobPreferences.IsFavorite, @IsFavoriteDefault) AS IsFavorite
                                          FROM [tenant_reporting].ReportJobValues AS ReportJobValues
                                              LEFT JOIN [tenant_reporting].ReportPresets ReportPresets
                                                  ON ReportPresets.PresetId = ReportJobValues.PresetId
                                              LEFT JOIN [tenant_reporting].UserReportJobPreferences UserReportJobPreferences 
                                                  ON UserReportJobPreferences.ReportJobId = ReportJobValues.ReportJobId AND UserReportJobPreferences.TenantId = @TenantId AND UserReportJobPreferences.UserId = @UserId
                                          WHERE ReportJobValues.ReportJobId = @ReportJobId 
                                          ORDER BY ReportJobValues.OrderNumber
                                          """;

        var reportJobValueQuery = new CommandDefinition(
            commandText: reportJobValuesSql,
            new { ReportJobId = request.ReportJobId, IsFavoriteDefault = false, TenantId = tenantId, UserId = userId },
            cancellationToken: cancellationToken);

        // These rows feed the id collection below and the main loop, one row per job item.
        var reportJobValues = await tenantConnection.QueryAsync(reportJobValueQuery);

        // Items without a ReportId are dropped here, so only report references are looked up.
        // Repeated ids stay in the array, but the IN filter still returns each report row once.
        var reportJobValuesReportIds = reportJobValues.Where(x => x.ReportId != null);
        var reportIds = reportJobValuesReportIds.Select(x => x.ReportId).ToArray();

        // Dapper expands IN @reportIds into one parameter per array element.
        const string reportSearchByIdQuery = """
                                             SELECT
                                                 Report.Id,
                                                 Report.reportType as ReportType,
                                                 Report.title as Title,
                                                 Report.subTitle as SubTitle,
                                                 Report.IsDefault,
                                                 Report.description as Description
                                             FROM [reporting].Reports Report
                                             WHERE Report.Id IN @reportIds
                                             """;

        var reportSearchByIdQueryCommand = new CommandDefinition(commandText: reportSearchByIdQuery, new { reportIds },
            cancellationToken: cancellationToken);
        var reports = await connection.QueryAsync(reportSearchByIdQueryCommand);
        // Rows are keyed by their Guid id so the loop can find each item's shared report by
        // ReportId.
        var reportDictionary = reports.ToDictionary(x => (Guid)x.Id);

        // Same collection as for reports, using the items' AttachmentId values.
        var reportJobValuesAttachmentIds = reportJobValues.Where(x => x.AttachmentId != null);
        var attachmentIds = reportJobValuesAttachmentIds.Select(x => x.AttachmentId).ToArray();

        // HasBody is computed with EXISTS and cast to bit, so it arrives as a bool without loading
        // the body itself.
        const string attachmentSearchByIdQuery = """
                                                 SELECT Attachment.Id,
                                                     Attachment.Title,
                                                     Attachment.SubTitle,
                                                     Attachment.Description,
                                                     Attachment.Category,
                                                     Attachment.FileName,
                                                     Attachment.TemplateId,
                                                     Attachment.IsEmpty,
                                                     Attachment.Created,
                                                     Attachment.CreatedBy,
                                                     Attachment.LastModified,
                                                     Attachment.LastModifiedBy,
                                                     CASE WHEN EXISTS (SELECT 1 FROM [reporting].[AttachmentBodies] ab WHERE ab.[AttachmentId] = Attachment.Id) THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS HasBody
                                                 FROM [reporting].Attachments Attachment
                                                 WHERE Attachment.Id IN @attachmentIds
                                                 """;
        var attachmentSearchQueryCommand = new CommandDefinition(commandText: attachmentSearchByIdQuery,
            new { attachmentIds }, cancellationToken: cancellationToken);
        var attachments = await connection.QueryAsync(attachmentSearchQueryCommand);
        var attachmentDictionary = attachments.ToDictionary(x => (Guid)x.Id);

        // With no ids the query is skipped and an empty dictionary is used. Otherwise rows for
        // this tenant are keyed by ReportId, with (Title, SubTitle, Description) as the value.
        // Both the fallback texts and the hidden flag below depend on whether a key is present.
        var visibleReportTexts = reportIds.Length == 0
            ? new Dictionary<Guid, (string?, string?, string?)>()
            : (await tenantConnection.QueryAsync(new CommandDefinition(
                    commandText: @"SELECT ReportId, Title, SubTitle, Description FROM [tenant_reporting].VisibleReports WHERE TenantId = @TenantId AND ReportId IN @ReportIds",
                    new { TenantId = tenantId, ReportIds = reportIds },
                    cancellationToken: cancellationToken)))
                .ToDictionary(x => (Guid)x.ReportId,
                    x => ((string?)x.Title, (string?)x.SubTitle, (string?)x.Description));

        // Same pattern as for reports, keyed by AttachmentId and filtered by the current tenant.
        var visibleAttachmentTexts = attachmentIds.Length == 0
            ? new Dictionary<Guid, (string?, string?, string?)>()
            : (await tenantConnection.QueryAsync(new CommandDefinition(
                    commandText: @"SELECT AttachmentId, Title, SubTitle, Description FROM [tenant_reporting].VisibleAttachments WHERE TenantId = @TenantId AND AttachmentId IN @AttachmentIds",
                    new { TenantId = tenantId, AttachmentIds = attachmentIds },
                    cancellationToken: cancellationToken)))
                .ToDictionary(x => (Guid)x.AttachmentId,
                    x => ((string?)x.Title, (string?)x.SubTitle, (string?)x.Description));

        // Filled in the ORDER BY OrderNumber order of the item rows.
        var reportJobValueDtos = new List<ReportJobValueDto>();

        foreach (var reportJobValue in reportJobValues)
        {
            // This flag decides whether the item's own Description replaces the description taken
            // from the report or attachment.
            bool isCustomDescription = (bool)reportJobValue.IsCustomDescription;
            LocalizedStringDto descriptionDto;
            string descriptionString;

            // Only the Attachment item type takes this branch; every other ItemType value is
            // handled as a report item.
            if (reportJobValue.ItemType == (int)ReportJobItemType.Attachment)
            {
                // On a miss att stays null, and every att?. access below yields null so the chains
                // fall through.
                attachmentDictionary.TryGetValue(reportJobValue.AttachmentId, out dynamic? att);

                // A miss leaves visibleAttachmentText as the default tuple, whose items are all null. The fallback
                // chains below then pass through to the next source.
                visibleAttachmentTexts.TryGetValue((Guid)reportJobValue.AttachmentId, out var visibleAttachmentText);

                // Example: no shared attachment row, and a visibility row whose Title is set gives
                // that Title. If both are missing, the name stored on the item is used.
                string? itemName = (string?)att?.Title ?? visibleAttachmentText.Item1 ?? (string?)reportJobValue.ItemName;

                // Subtitle and description have no item-level fallback, so they can end up null
                // here.
                string? itemSubTitle = (string?)att?.SubTitle ?? visibleAttachmentText.Item2;

                string? serializedDescription = (string?)att?.Description ?? visibleAttachmentText.Item3;

                var attachmentFileName = att?.FileName;
                var templateId = att?.TemplateId;

                // Each text is produced twice: as a localized plain string through the
                // localization service and, below, as a deserialized DTO. The result carries both
                // forms.
                var itemNameString = _localizationService.Localize(LocalizedStringSerializer.Deserialize(itemName));
                var itemSubTitleString =
                    _localizationService.Localize(LocalizedStringSerializer.Deserialize(itemSubTitle));

                var itemNameDto = LocalizedStringSerializer.DeserializeDto(itemName);
                var itemSubTitleDto = LocalizedStringSerializer.DeserializeDto(itemSubTitle);

                // A null custom description is replaced by an empty string before deserializing,
                // so the DTO is built from "" rather than null.
                if (isCustomDescription)
                {
                    descriptionDto = LocalizedStringSerializer.DeserializeDto(reportJobValue.Description ?? string.Empty);
                    descriptionString = _localizationService.Localize(
                        LocalizedStringSerializer.Deserialize(reportJobValue.Description ?? string.Empty));
                }
                else
                {
                    descriptionDto =
                        LocalizedStringSerializer.DeserializeDto(serializedDescription ?? string.Empty);
                    descriptionString = _localizationService.Localize(
                        LocalizedStringSerializer.Deserialize(serializedDescription ?? string.Empty));
                }

                // Report-only fields (report id, preset id, preset name) are null here, and -1
                // takes the slot filled by ReportType in the report branch. HasBody is true only
                // when the shared row exists and has a body. The item is hidden when the shared
                // row is missing or the tenant has no visibility entry. For example, a shared row
                // present with no visibility row gives hidden.
                reportJobValueDtos.Add(new ReportJobValueDto(reportJobValue.ReportJobValueId, null, null,
                    reportJobValue.AttachmentId, templateId,
                    ReportJobItemType.Attachment, itemNameString, itemSubTitleString, null,
                    descriptionString, itemNameDto, itemSubTitleDto, null, descriptionDto,
                    attachmentFileName ?? string.Empty, -1,
                    reportJobValue.IsFavorite,
                    att != null && (bool)att.HasBody,
                    att == null || !visibleAttachmentTexts.ContainsKey((Guid)reportJobValue.AttachmentId),
                    IsAutoRefresh: (bool)reportJobValue.ItemAutoRefresh));
            }
            else
            {
                // On a miss report stays null, and the chains below fall back to the tenant
                // visibility texts.
                reportDictionary.TryGetValue(reportJobValue.ReportId, out dynamic? report);

                visibleReportTexts.TryGetValue((Guid)reportJobValue.ReportId, out var visibleReportText);

                // Same fallback as for attachments: shared report title, then the tenant
                // visibility title, then the item's stored name.
                string? itemName = (string?)report?.Title ?? visibleReportText.Item1 ?? (string?)reportJobValue.ItemName;

                string? itemSubTitle = (string?)report?.SubTitle ?? visibleReportText.Item2;

                string? serializedDescription = (string?)report?.Description ?? visibleReportText.Item3;

                var itemNameString = _localizationService.Localize(LocalizedStringSerializer.Deserialize(itemName));
                var itemSubTitleString =
                    _localizationService.Localize(LocalizedStringSerializer.Deserialize(itemSubTitle));

                // With no preset the display name is the literal "Default", while the preset DTO
                // below is built from an empty string.
                var presetNameString = reportJobValue.PresetName == null
                    ? "Default"
                    : _localizationService.Localize(LocalizedStringSerializer.Deserialize(reportJobValue.PresetName));

                // Unlike the plain strings above, the DTOs here get an empty string in place of a
                // null name or subtitle.
                var itemNameDto = LocalizedStringSerializer.DeserializeDto(itemName ?? string.Empty);
                var itemSubTitleDto = LocalizedStringSerializer.DeserializeDto(itemSubTitle ?? string.Empty);

                var presetName = LocalizedStringSerializer.DeserializeDto(reportJobValue.PresetName ?? string.Empty);

                // Same choice as in the attachment branch: a custom description overrides the
                // report's description.
                if (isCustomDescription)
                {
                    descriptionDto = LocalizedStringSerializer.DeserializeDto(reportJobValue.Description ?? string.Empty);
                    descriptionString = _localizationService.Localize(
                        LocalizedStringSerializer.Deserialize(reportJobValue.Description ?? string.Empty));
                }
                else
                {
                    descriptionDto =
                        LocalizedStringSerializer.DeserializeDto(serializedDescription ?? string.Empty);
                    descriptionString = _localizationService.Localize(
                        LocalizedStringSerializer.Deserialize(serializedDescription ?? string.Empty));
                }

                // A stored Guid.Empty preset id is reported as no preset (null), so callers never
                // see the all-zero id.
                var presetId = reportJobValue.PresetId == Guid.Empty ? null : reportJobValue.PresetId;

                // A missing shared report counts as not default, which the hidden rule below
                // relies on.
                var isDefault = report != null && (bool)report.IsDefault;

                // A default report is never hidden for a tenant that lacks a visibility entry. A
                // report missing from the shared table is always hidden. For example, report
                // present, IsDefault false and no visibleReportTexts entry gives hidden; report present with
                // IsDefault true gives visible.
                var isHidden = report == null || (!isDefault && !visibleReportTexts.ContainsKey((Guid)reportJobValue.ReportId));

                // Attachment fields are null and HasBody is always false for report items.
                // ReportType falls back to 0 and IsDefault to null when the shared report row is
                // missing.
                reportJobValueDtos.Add(new ReportJobValueDto(reportJobValue.ReportJobValueId, reportJobValue.ReportId, presetId,
                    null, null,
                    ReportJobItemType.Report, itemNameString, itemSubTitleString, presetNameString,
                    descriptionString, itemNameDto, itemSubTitleDto, presetName, descriptionDto,
                    null, report?.ReportType ?? 0,
                    reportJobValue.IsFavorite, false, isHidden, report?.IsDefault,
                    (bool)reportJobValue.ItemAutoRefresh));
            }
        }

        // Category is read from the job row, which the job query selects along with Title,
        // SubTitle and Description.
        return new ReportJobDetailDto(request.ReportJobId,
            LocalizedStringSerializer.DeserializeDto(reportJob.Title),
            LocalizedStringSerializer.DeserializeDto(reportJob.SubTitle),
            LocalizedStringSerializer.DeserializeDto(reportJob.Description),
            LocalizedStringSerializer.DeserializeDto(reportJob.Category),
            reportJobValueDtos);
    }
}

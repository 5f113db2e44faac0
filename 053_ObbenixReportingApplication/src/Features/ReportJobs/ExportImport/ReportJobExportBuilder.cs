/*
 * Builds an export snapshot of one report job. It reads the job header and its ordered items
 * through the tenant connection, then looks up report and attachment titles in a separate master
 * database. The tenant query joins visible-report and visible-attachment rows as a fallback title
 * source. A master title wins whenever its id is found there. A master connection is opened only
 * when at least one report or attachment id needs a lookup. Every text column passes through
 * LocalizedStringSerializer.DeserializeDto, with null turned into an empty string first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.ReportJobs;

namespace Obbenix.Reporting.Application.Features.ReportJobs.ExportImport
{
    internal static class ReportJobExportBuilder
    {
        // Produces a single portable DTO for one report job (header + ordered items),
        // looking up report and attachment titles in the master database.
        public static async Task<ReportJobExportDto?> BuildAsync(
            Guid reportJobId,
            IDbConnection tenantConnection,
            string masterConnectionString,
            CancellationToken cancellationToken)
        {
            // Dapper returns a dynamic row here, or null when no job has this id, so the columns
            // below are read by name and cast at runtime.
            var header = await tenantConnection.QueryFirstOrDefaultAsync(new CommandDefinition(
                """
                SELECT TenantId, Title, SubTitle, Description, Category
                FROM [tenant_reporting].ReportJobs
                WHERE Id = @ReportJobId
                """,
                new
                {
                    ReportJobId = reportJobId
                }, cancellationToken: cancellationToken));

            // An unknown job id yields null rather than an exception, so callers must check the
            // result before using it.
            if (header == null) return null;
            // The tenant id from the header limits both joins in the next query, so visible-title
            // rows belonging to other tenants are not matched.
            int tenantId = (int)header.TenantId;

            // The LEFT JOINs keep an item even when it has no visible title row; ReportName or
            // AttachmentName is then null. The ORDER BY sets the final item order, because the
            // loop below appends rows in the order read.
            var itemRows = (await tenantConnection.QueryAsync(new CommandDefinition(
                """
                SELECT rjv.Id, rjv.ReportId, rjv.AttachmentId, rjv.ItemType, rjv.OrderNumber, rjv.Description,
                       rjv.IsCustomDescription, rjv.ReportType, rjv.AutoRefresh, vr.Title AS ReportName, va.Title AS AttachmentName
                FROM [tenant_reporting].ReportJobValues rjv
                    LEFT JOIN [tenant_reporting].VisibleReports vr
                        ON vr.ReportId = rjv.ReportId AND vr.TenantId = @TenantId
                    LEFT JOIN [tenant_reporting].VisibleAttachments va
                        ON va.AttachmentId = rjv.AttachmentId AND va.TenantId = @TenantId
                WHERE rjv.ReportJobId = @ReportJobId
                ORDER BY rjv.OrderNumber
                """,
                new
                {
                    ReportJobId = reportJobId,
                    TenantId = tenantId
                }, cancellationToken: cancellationToken))).ToList();

            // Only Report-typed rows with a ReportId are looked up, and Distinct collapses
            // repeats; for example, three items pointing at the same report produce one id.
            var reportIds = itemRows.Where(r => (int)r.ItemType == (int)ReportJobItemType.Report && r.ReportId != null)
                .Select(r => (Guid)r.ReportId).Distinct().ToArray();
            var attachmentIds = itemRows.Where(r => (int)r.ItemType == (int)ReportJobItemType.Attachment && r.AttachmentId != null)
                .Select(r => (Guid)r.AttachmentId).Distinct().ToArray();

            var reportTitles = new Dictionary<Guid, string?>();
            var attachmentTitles = new Dictionary<Guid, string?>();
            // When there is nothing to look up, the master database is never contacted, and both
            // dictionaries stay empty.
            if (reportIds.Length > 0 || attachmentIds.Length > 0)
            {
                await using var masterConnection = new SqlConnection(masterConnectionString);
                await masterConnection.OpenAsync(cancellationToken);
                if (reportIds.Length > 0)
                {
                    // Dapper expands IN @Ids into one parameter per array element.
                    var reports = await masterConnection.QueryAsync(new CommandDefinition(
                        "SELECT Id, Title FROM [reporting].Reports WHERE Id IN @Ids",
                        new
                        {
                            Ids = reportIds
                        }, cancellationToken: cancellationToken));
                    // Ids missing from the master table get no entry, which sends the loop to the
                    // joined fallback title.
                    reportTitles = reports.ToDictionary(x => (Guid)x.Id, x => (string?)x.Title);
                }
                if (attachmentIds.Length > 0)
                {
                    var attachments = await masterConnection.QueryAsync(new CommandDefinition(
                        "SELECT Id, Title FROM [reporting].Attachments WHERE Id IN @Ids",
                        new
                        {
                            Ids = attachmentIds
                        }, cancellationToken: cancellationToken));
                    attachmentTitles = attachments.ToDictionary(x => (Guid)x.Id, x => (string?)x.Title);
                }
            }

            var items = new List<ReportJobItemExportDto>();
            foreach (var row in itemRows)
            {
                var description = LocalizedStringSerializer.DeserializeDto((string?)row.Description ?? string.Empty);
                bool isCustom = (bool)row.IsCustomDescription;
                int orderNumber = (int)row.OrderNumber;
                bool autoRefresh = (bool)row.AutoRefresh;
                // Any item type other than Attachment is exported as a Report item. Only
                // Report-typed ids were looked up in the master database, so other types rely on
                // the joined ReportName.
                if ((int)row.ItemType != (int)ReportJobItemType.Attachment)
                {
                    Guid? reportId = (Guid?)row.ReportId;
                    string? reportTitleString = reportId.HasValue && reportTitles.TryGetValue(reportId.Value, out var rt) ? rt : (string?)row.ReportName;
                    if (reportTitleString == null) reportTitleString = string.Empty;
                    var reportTitle = LocalizedStringSerializer.DeserializeDto(reportTitleString);
                    // A null ReportType becomes 0. The attachment id slot is null for report
                    // items.
                    items.Add(new ReportJobItemExportDto(ReportJobItemType.Report, reportId, (int)(row.ReportType ?? 0), null, orderNumber, description, isCustom, reportTitle, autoRefresh));
                }
                else
                {
                    Guid? attachmentId = (Guid?)row.AttachmentId;
                    string? attachmentTitleString = attachmentId.HasValue && attachmentTitles.TryGetValue(attachmentId.Value, out var at) ? at : (string?)row.AttachmentName;
                    if (attachmentTitleString == null) attachmentTitleString = string.Empty;
                    var attachmentTitle = LocalizedStringSerializer.DeserializeDto(attachmentTitleString);
                    // Attachment items carry a null report id and report type 0, mirroring the
                    // report branch.
                    items.Add(new ReportJobItemExportDto(ReportJobItemType.Attachment, null, 0, attachmentId, orderNumber, description, isCustom, attachmentTitle, autoRefresh));
                }
            }

            // The header text fields get the same null-to-empty handling as the item descriptions
            // before being deserialized.
            var title = LocalizedStringSerializer.DeserializeDto((string?)header.Title ?? string.Empty);
            var subTitle = LocalizedStringSerializer.DeserializeDto((string?)header.SubTitle ?? string.Empty);
            var descriptionHeader = LocalizedStringSerializer.DeserializeDto((string?)header.Description ?? string.Empty);
            var category = LocalizedStringSerializer.DeserializeDto((string?)header.Category ?? string.Empty);

            return new ReportJobExportDto(reportJobId, title, subTitle, descriptionHeader, category, items);
        }
    }
}

/*
 * Positional record for one report job item to import, pointing to a report and an attachment,
 * with an order number and description. Name defaults to null and AutoRefresh to true.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;

public record ReportJobItemImport(ReportJobItemType ItemType, ReportId ReportId, ReportType ReportType, AttachmentId AttachmentId, int OrderNumber, LocalizedString Description, bool IsCustomDescription, LocalizedString? Name = null, bool AutoRefresh = true);

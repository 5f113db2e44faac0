/*
 * Records for exporting report jobs: an AllReportJobsExportDto holds report jobs, each of which
 * holds its items, and every item refers to a report or an attachment by optional id.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.ReportJobs;

namespace Obbenix.Reporting.Application.Features.ReportJobs.ExportImport;

public record ReportJobExportDto(
    Guid ReportJobId,
    LocalizedStringDto? Title,
    LocalizedStringDto? SubTitle,
    LocalizedStringDto? Description,
    LocalizedStringDto? Category,
    IReadOnlyList<ReportJobItemExportDto> Items);

/// <summary>
/// Name and AutoRefresh have defaults, so a caller that leaves them out gets a null name and auto
/// refresh turned on.
/// </summary>
public record ReportJobItemExportDto(
    ReportJobItemType ItemType,
    Guid? ReportId,
    int ReportType,
    Guid? AttachmentId,
    int OrderNumber,
    LocalizedStringDto? Description,
    bool IsCustomDescription,
    LocalizedStringDto? Name = null,
    bool AutoRefresh = true);

public record AllReportJobsExportDto(
    IReadOnlyList<ReportJobExportDto> ReportJobs,
    string? ObbenixVersion = null);

/*
 * Records for report data: user-group visibility grouped by category with per-report hidden flags,
 * hidden report id lists, admin summaries with assigned tenant counts, and id batches for bulk
 * deletion.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

public record GroupReportVisibilityDto(string UserGroupKey, IReadOnlyList<GroupReportCategoryDto> Categories);

public record GroupReportCategoryDto(string CategoryName, LocalizedStringDto Category, IReadOnlyList<GroupReportItemDto> Reports);

/// <summary>
/// Hidden applies to the user group of the enclosing visibility record.
/// </summary>
public record GroupReportItemDto(Guid ReportId, string Title, string SubTitle, bool Hidden);

public record GroupHiddenReportsDto(Guid[] HiddenReportIds);

public record AdminReportDto(Guid Id, string Title, string Category, bool IsDefault, int AssignedTenantCount);

public record BulkDeleteReportsDto(Guid[] ReportIds);

/*
 * Describes one report within a category group, with a hidden flag.
 */
namespace Obbenix.Reporting.Application.Features.Reports;

public record GroupReportItemDto(Guid ReportId, string Title, string SubTitle, bool Hidden);

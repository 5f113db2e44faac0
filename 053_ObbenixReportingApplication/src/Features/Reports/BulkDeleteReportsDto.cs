/*
 * Request body holding the Guid ids of the reports to bulk-delete.
 */
namespace Obbenix.Reporting.Application.Features.Reports;

public record BulkDeleteReportsDto(Guid[] ReportIds);

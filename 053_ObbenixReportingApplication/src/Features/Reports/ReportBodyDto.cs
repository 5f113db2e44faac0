/*
 * Carries a report body's unpacked bytes from the query handler to the controller.
 */
namespace Obbenix.Reporting.Application.Features.Reports;

public record ReportBodyDto(byte[] Data);

/*
 * Immutable record with one Guid, CloneReportJobId, compared by value.
 */
namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

public record CloneReportJobDto(
	Guid CloneReportJobId
);

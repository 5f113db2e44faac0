/*
 * Kind of item within a report job: a report (0) or an attachment (1).
 */
namespace Obbenix.Reporting.Application.Domain.ReportJobs;

public enum ReportJobItemType {
	Report,
	Attachment
}

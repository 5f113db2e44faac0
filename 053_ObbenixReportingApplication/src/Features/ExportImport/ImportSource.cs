/*
 * Category of an import source; Unknown is -1 and the known sources are 0 through 3.
 */
namespace Obbenix.Reporting.Application.Features.ExportImport;

public enum ImportSource {
	Unknown = -1,
	StandardReports = 0,
	CustomReports = 1,
	Attachments = 2,
	ReportJobs = 3,
}

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Import;

/// <summary>
/// DetectImportSource lets the caller check an exported file's sub-module before
/// ImportReportingItems runs.
/// </summary>
public interface IReportingImportService
{
	Task<ImportSourceDetectionResult> DetectImportSource(Stream stream, CancellationToken cancellationToken = default);
	Task<ImportReportingItemsResult> ImportReportingItems(Stream stream, CancellationToken cancellationToken = default);
}

/// <summary>
/// Identifies which reporting sub-module an exported JSON file belongs to.
/// </summary>
public enum ImportSource
{
	/// <summary>
	/// Unknown is -1 so that 0 stays a real module; an unset default therefore reads as
	/// StandardReports, not Unknown.
	/// </summary>
	Unknown = -1,

	StandardReports = 0,

	CustomReports = 1,

	Attachments = 2,

	ReportJobs = 3,
}

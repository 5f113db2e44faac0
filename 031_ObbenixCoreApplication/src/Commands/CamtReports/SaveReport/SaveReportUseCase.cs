/*
 * Saves raw CAMT report content through the report saver, optionally with auto-resolve and parsing
 * settings, and wraps the returned report ids in a result object.
 */
using Obbenix.Core.Application.Services.CamtReports.Reports;
using Obbenix.Core.Common.DTO.CamtReports;

namespace Obbenix.Core.Application.Commands.CamtReports.SaveReport;

public class SaveReportResult
{
	public int[] ReportIds { get; set; }
	public bool Created { get; set; }
}

public class SaveReportUseCase : ISaveReportUseCase
{
	private readonly IReportSaver _reportSaver;

	public SaveReportUseCase(IReportSaver reportSaver)
	{
		_reportSaver = reportSaver ?? throw new ArgumentNullException(nameof(reportSaver));
	}

	public async Task<SaveReportResult> Execute(string content, bool autoResolve, CamtParsingSettings? camtParsingSettings, CancellationToken cancellationToken)
	{
		var reportIds = await _reportSaver.Save(content, autoResolve, camtParsingSettings, cancellationToken);
		
		// Created is true only when at least one id came back, so null and empty both give false;
		// ReportIds keeps the raw value, including null.
		return new SaveReportResult()
		{
			ReportIds = reportIds,
			Created = reportIds != null && reportIds.Length > 0
		};
	}
}

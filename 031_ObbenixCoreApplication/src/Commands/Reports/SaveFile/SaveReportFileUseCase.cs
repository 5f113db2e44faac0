/*
 * Stores file content for a report by forwarding the report's Guid and the content string to the
 * report manager, returning its task without awaiting it.
 */
using Obbenix.Core.Application.Services.Reports;

namespace Obbenix.Core.Application.Commands.Reports.SaveFile;

public class SaveReportFileUseCase : ISaveReportFileUseCase
{
	private readonly IReportManager _reportManager;

	public SaveReportFileUseCase(IReportManager reportManager)
	{
		_reportManager = reportManager ?? throw new ArgumentNullException(nameof(reportManager));
	}

	public Task SaveReportFile(Guid reportId, string content, CancellationToken cancellationToken)
	{
		return _reportManager.SaveReportFile(reportId, content, cancellationToken);
	}
}

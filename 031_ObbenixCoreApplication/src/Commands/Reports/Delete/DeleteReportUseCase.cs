/*
 * Deletes a report identified by a Guid by forwarding the id and cancellation token to the report
 * manager and returning its task unchanged.
 */
using Obbenix.Core.Application.Services.Reports;

namespace Obbenix.Core.Application.Commands.Reports.Delete;

public class DeleteReportUseCase : IDeleteReportUseCase
{
	private readonly IReportManager _reportManager;

	public DeleteReportUseCase(IReportManager reportManager)
	{
		_reportManager = reportManager ?? throw new ArgumentNullException(nameof(reportManager));
	}

	public Task DeleteReport(Guid id, CancellationToken cancellationToken)
	{
		return _reportManager.DeleteReport(id, cancellationToken);
	}
}

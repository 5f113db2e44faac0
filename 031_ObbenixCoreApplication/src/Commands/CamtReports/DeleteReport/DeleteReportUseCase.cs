/*
 * Deletes one CAMT report by its integer id, delegating entirely to the report repository, which
 * the constructor requires to be non-null.
 */
using Obbenix.Core.Application.Repositories;

namespace Obbenix.Core.Application.Commands.CamtReports.DeleteReport;

public class DeleteReportUseCase : IDeleteReportUseCase
{
	private readonly ICamtReportRepository _repository;

	public DeleteReportUseCase(ICamtReportRepository repository)
	{
		_repository = repository ?? throw new ArgumentNullException(nameof(repository));
	}

	public async Task Execute(int reportId, CancellationToken cancellationToken)
	{
		await _repository.Delete(reportId, cancellationToken);
	}
}

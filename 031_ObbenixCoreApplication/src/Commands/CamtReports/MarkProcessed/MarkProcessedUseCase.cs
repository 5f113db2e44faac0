/*
 * Flags a stored CAMT report as processed by reading it by id, setting its Processed flag and
 * writing it back.
 */
using Obbenix.Core.Application.Repositories;

namespace Obbenix.Core.Application.Commands.CamtReports.MarkProcessed;

public class MarkProcessedUseCase : IMarkProcessedUseCase
{
	private readonly ICamtReportRepository _repository;

	public MarkProcessedUseCase(ICamtReportRepository repository)
	{
		_repository = repository ?? throw new ArgumentNullException(nameof(repository));
	}

	public async Task Execute(int reportId, CancellationToken cancellationToken)
	{
		var report = await _repository.GetById(reportId, cancellationToken);
		report.Processed = true;
		// The flag change stays on the loaded object until this Update persists it.
		await _repository.Update(report, cancellationToken);
	}
}

/*
 * Loads the CAMT reports matching a filter and hands them to the report autoprocessor, returning
 * its boolean outcome. The same filter object feeds both the repository query and the processor
 * call, and this class adds no decisions of its own.
 */
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.CamtReports.Reports.Autoprocess;
using Obbenix.Core.Common.DTO.CamtReports;

namespace Obbenix.Core.Application.Commands.CamtReports.AutoResolve;

public class AutoResolveUseCase : IAutoResolveUseCase
{
	private readonly ICamtReportRepository _repository;
	private readonly IReportAutoprocessor _reportAutoProcessor;

	public AutoResolveUseCase(
		ICamtReportRepository repository,
		IReportAutoprocessor reportAutoProcessor)
	{
		_repository = repository ?? throw new ArgumentNullException(nameof(repository));
		_reportAutoProcessor = reportAutoProcessor ?? throw new ArgumentNullException(nameof(reportAutoProcessor));
	}

	public async Task<bool> Execute(ReportFilter reportFilter, Guid? transactionId, string camtTransactionId,
		CancellationToken cancellationToken)
	{
		var reports = await _repository.GetReports(
			reportFilter.BankAccountNumber,
			reportFilter.IBAN,
			reportFilter.AltIBAN,
			reportFilter.DateFrom,
			reportFilter.DateUntil,
			reportFilter.Type,
			reportFilter.ReportIds,
			cancellationToken);
		
		// The fifth argument is always passed as null, and the transaction identifiers go through
		// untouched, so the processor alone decides the result.
		return await _reportAutoProcessor.Process(reports, transactionId, camtTransactionId, reportFilter, null,
			cancellationToken);
	}
}

/*
 * Saves a report DTO by mapping it to the service model, passing it to the report manager, and
 * mapping the manager's result back to a DTO.
 */
using Obbenix.Core.Application.Mapping;
using Obbenix.Core.Application.Services.Reports;
using Obbenix.Core.Common.DTO.Reports;

namespace Obbenix.Core.Application.Commands.Reports.Save;

public class SaveReportUseCase : ISaveReportUseCase
{
	private readonly IReportMapper _mapper;
	private readonly IReportManager _reportManager;

	public SaveReportUseCase(
		IReportManager reportManager,
		IReportMapper mapper)
	{
		_mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
		_reportManager = reportManager ?? throw new ArgumentNullException(nameof(reportManager));
	}

	public async Task<Report> SaveReport(Report report, CancellationToken cancellationToken)
	{
		var serviceResult = await _reportManager.SaveReport(_mapper.ToServiceReport(report), cancellationToken);
		// The returned DTO is built from the manager's result, not from the input, so values set
		// during saving appear in it.
		return _mapper.ToDto(serviceResult);
	}
}

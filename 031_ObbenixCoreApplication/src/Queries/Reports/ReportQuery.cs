/*
 * Gives read access to generated reports through the report manager, with the injected mapper
 * producing DTOs. The list call loads all reports and then filters by type in memory. A single
 * report is loaded by id and mapped. The report file is returned straight from the manager,
 * without mapping.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Mapping;
using Obbenix.Core.Application.Services.Reports;
using Obbenix.Core.Common.DTO.Reports;

namespace Obbenix.Core.Application.Queries.Reports
{
  public class ReportQuery : IReportQuery
  {
    private readonly IReportMapper _mapper;
    private readonly IReportManager _reportManager;

    public ReportQuery(IReportManager reportManager, IReportMapper mapper)
    {
      _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
      _reportManager = reportManager ?? throw new ArgumentNullException(nameof(reportManager));
    }

    public async Task<ListResult> GetReports(ReportFilter reportFilter, CancellationToken cancellationToken)
    {
      var reports = await _reportManager.GetReports(cancellationToken).ConfigureAwait(false);

      // An empty Types array applies no type filter. For example, Types {2} keeps only the reports
      // whose ReportType is 2.
      if (reportFilter.Types.Length > 0)
      {
        reports = reports.Where(r => reportFilter.Types.Contains(r.ReportType)).ToList();
      }

      return new ListResult()
      {
        Reports = _mapper.ToDtos(reports)
      };
    }

    public async Task<Common.DTO.Reports.Report> GetReport(Guid reportId, CancellationToken cancellationToken)
    {
      var report = await _reportManager.GetReport(reportId, cancellationToken).ConfigureAwait(false);
      return _mapper.ToDto(report);
    }

    public Task<string> GetReportFile(Guid reportId, CancellationToken cancellationToken)
    {
      return _reportManager.GetReportFile(reportId, cancellationToken);
    }
  }
}

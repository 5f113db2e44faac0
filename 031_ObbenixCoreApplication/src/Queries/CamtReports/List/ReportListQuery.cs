/*
 * Lists CAMT reports that match a filter, each mapped to a Report DTO with its file text attached.
 * Every filter field goes unchanged to the repository in a single query, so the repository decides
 * how null or empty values are treated. For each report, the mapper builds the DTO first. The file
 * stream is then read to the end into Content, using the default file encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Mapping;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.DocumentService;
using Obbenix.Core.Common.DTO.CamtReports;

namespace Obbenix.Core.Application.Queries.CamtReports.List
{
  public class ReportListQuery : IReportListQuery
  {
    private readonly ICamtReportMapper _mapper;
    private readonly IFileServer _fileServer;
    private readonly ICamtReportRepository _reportRepository;

    public ReportListQuery(IFileServer fileServer, ICamtReportRepository reportRepository, ICamtReportMapper mapper)
    {
      _fileServer = fileServer ?? throw new ArgumentNullException(nameof(fileServer));
      _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
      _reportRepository = reportRepository ?? throw new ArgumentNullException(nameof(reportRepository));
    }

    public async Task<ListResult> GetReports(ReportFilter reportFilter, CancellationToken cancellationToken)
    {
      var reports = await _reportRepository.GetReports(reportFilter.BankAccountNumber, reportFilter.IBAN, reportFilter.AltIBAN, reportFilter.DateFrom, reportFilter.DateUntil, reportFilter.Type,
        reportFilter.ReportIds, cancellationToken);
      var result = new List<Report>();

      // Files are fetched one at a time, so time grows with the number of matching reports. An
      // empty match returns an empty Reports list.
      foreach (var report in reports)
      {
        var resultReport = _mapper.ToReport(report);
        using (var stream = await _fileServer.GetFileStreamAsync(report.FileId, cancellationToken))
        {
          using (var reader = new StreamReader(stream, Constant.DEFAULT_FILE_ENCODING))
          {
            resultReport.Content = await reader.ReadToEndAsync();
          }
        }

        result.Add(resultReport);
      }

      return new ListResult()
      {
        Reports = result
      };
    }
  }
}

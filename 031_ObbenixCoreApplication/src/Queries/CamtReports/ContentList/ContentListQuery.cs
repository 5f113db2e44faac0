/*
 * Loads the stored file of each CAMT report with the given ids and pairs its full text with the
 * report id. The reports come from the repository in one call. Each file stream is then read to
 * the end, using the shared default file encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.DocumentService;
using Obbenix.Core.Common.DTO.CamtReports;

namespace Obbenix.Core.Application.Queries.CamtReports.ContentList
{
  public class ContentListQuery : IContentListQuery
  {
    private readonly ICamtReportRepository _repository;
    private readonly IFileServer _fileServer;

    public ContentListQuery(ICamtReportRepository repository, IFileServer fileServer)
    {
      _repository = repository ?? throw new ArgumentNullException(nameof(repository));
      _fileServer = fileServer ?? throw new ArgumentNullException(nameof(fileServer));
    }

    public async Task<ContentListResult> GetContent(int[] reportIds, CancellationToken cancellationToken)
    {
      var paths = await _repository.GetByIds(reportIds, cancellationToken);
      var result = new List<ReportContent>();

      // Files are read one after another, with one stream open at a time. The output follows the
      // order in which the repository returns the reports.
      foreach (var report in paths)
      {
        using (var stream = await _fileServer.GetFileStreamAsync(report.FileId, cancellationToken))
        {
          using (var reader = new StreamReader(stream, Constant.DEFAULT_FILE_ENCODING))
          {
            result.Add(new ReportContent()
            {
              ReportId = report.Id,
              Content = await reader.ReadToEndAsync()
            });
          }
        }
      }

      return new ContentListResult()
      {
        ReportContents = result
      };
    }
  }
}

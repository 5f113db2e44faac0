/*
 * Admin-only endpoint that reads a report definition file embedded in this assembly and hands its
 * stream to RefreshDefaultReportsCommand.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Features.ExportImport;

namespace Obbenix.Reporting.Application.Features.ReportManagement;

public class ResetStandardReportsController : ApiControllerBase
{
  [Authorize(Policy = "AdminOnly")]
  [ApiExplorerSettings(GroupName = "Reports")]
  [HttpPost("/api/finance/v1/reporting/reports/reset-standard-reports")]
  public async Task<ActionResult> ResetStandardReports(CancellationToken cancellationToken)
  {
    // Takes the first manifest resource whose name contains DefaultReports.json; when no name
    // matches, the request fails with an exception.
    var resourceName = Assembly.GetExecutingAssembly()
        .GetManifestResourceNames()
        .FirstOrDefault(n => n.Contains("DefaultReports.json"))
        ?? throw new Exception("Report source not found");

    var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName)
        ?? throw new Exception("Report source stream is null");

    // Send is awaited inside the try, so the stream is disposed only after the command finishes,
    // whether it succeeds or fails.
    try
    {
      await Send(new RefreshDefaultReportsCommand(stream), cancellationToken);
      return Ok();
    }
    finally
    {
      stream?.Dispose();
    }
  }
}

/*
 * Admin-only GET that sends GetLocalizedReportStringsQuery for the route report id and returns a
 * dictionary mapping label keys to single localized texts; a report with no saved labels yields an
 * empty dictionary.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Features.ReportStrings;

namespace Obbenix.Reporting.Application.Features.ReportStrings;

[Authorize(Policy = "AdminOnly")]
[ApiExplorerSettings(GroupName = "Reports")]
public class GetLocalizedReportStringsController : ApiControllerBase
{
  [HttpGet("/api/finance/v1/reporting/reports/{reportId}/report-strings/localized")]
  public async Task<ActionResult<Dictionary<string, string>>> GetLocalizedReportStrings(Guid reportId, CancellationToken cancellationToken)
  {
    return await Send(new GetLocalizedReportStringsQuery(reportId), cancellationToken);
  }
}

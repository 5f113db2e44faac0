/*
 * Admin-only GET that returns a report's saved labels with every language variant intact, as
 * stored by SaveReportStringsController; a report with no saved labels ends in NotFoundException
 * from the query handler.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.ReportStrings;

[Authorize(Policy = "AdminOnly")]
[ApiExplorerSettings(GroupName = "Reports")]
public class GetReportStringsController : ApiControllerBase
{
  [HttpGet("/api/finance/v1/reporting/reports/{reportId}/report-strings")]
  public async Task<ActionResult<Dictionary<string, LocalizedStringDto>>> GetReportStrings(Guid reportId, CancellationToken cancellationToken)
  {
    return await Send(new GetReportStringsQuery(reportId), cancellationToken);
  }
}

/*
 * Admin-only POST that takes the report id from the route and the label dictionary from the body,
 * sends SaveReportStringsCommand, and returns an empty 200 once the command completes.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.ReportStrings;

[Authorize(Policy = "AdminOnly")]
[ApiExplorerSettings(GroupName = "Reports")]
public class SaveReportStringsController : ApiControllerBase
{
  [HttpPost("/api/finance/v1/reporting/reports/{reportId}/report-strings")]
  public async Task<ActionResult> SaveReportStrings(Guid reportId, [FromBody] Dictionary<string, LocalizedStringDto> strings, CancellationToken cancellationToken)
  {
    await Send(new SaveReportStringsCommand(reportId, strings), cancellationToken);
    return Ok();
  }
}

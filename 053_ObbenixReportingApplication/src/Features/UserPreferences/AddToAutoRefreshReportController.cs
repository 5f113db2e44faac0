/*
 * Exposes an authorized POST endpoint that sends AddToAutoRefreshReportCommand for the given
 * report and the caller's tenant through Module, and answers 200 with an empty body.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

[Authorize]
public class AddToAutoRefreshReportController(IExecutionContextAccessor currentUserService) : ApiControllerBase
{
    [HttpPost("/api/finance/v1/reporting/reports/{reportId}/auto-refresh")]
    [ApiExplorerSettings(GroupName = "Report Preferences")]
    public async Task<ActionResult> AddToAutoRefreshReport(Guid reportId,
        CancellationToken token)
   {
        // Answers 400 when the caller has no tenant context, because the command needs the
        // context's tenant id.
        if (!currentUserService.IsTenantContext)
        {
            return BadRequest(new { Message = "No tenant context" });
        }

        await Module.Send(
            new AddToAutoRefreshReportCommand(currentUserService.TenantId,
                reportId), token);
        return Ok();
   }
}

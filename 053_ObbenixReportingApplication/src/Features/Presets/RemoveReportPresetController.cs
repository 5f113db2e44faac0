/*
 * Exposes an authorized HTTP DELETE endpoint that removes a report preset by sending
 * RemoveReportPresetCommand through the module.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Presets;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Presets")]
public class RemoveReportPresetController : ApiControllerBase
{
    [HttpDelete("/api/finance/v1/reporting/reports/{reportId}/presets/{presetId}")]
    public async Task<ActionResult> Remove(Guid reportId, Guid presetId, CancellationToken cancellationToken)
    {
        // The tenant id comes from ExecutionContext rather than the route, so callers name only
        // the report and the preset. A 200 response with no body follows once Send completes.
        await Module.Send(new RemoveReportPresetCommand(ExecutionContext.TenantId, reportId, presetId), cancellationToken);

        return Ok();
    }
}

/*
 * Exposes two preset endpoints for report jobs, each sending ApplyPresetForReportJobItemCommand
 * with the caller's tenant id. The reset route passes no replacement preset and passes the route
 * date, then queries the preset value for the same tenant, preset and date. The overwrite route
 * passes the replacement id and no date, and returns an empty 200.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Features.Presets;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class ApplyPresetForReportJobItemController : ApiControllerBase
{
  [HttpPost("/api/finance/v1/reporting/report-jobs/presets/{presetId}/date/{date}/default/reset")]
  public async Task<ActionResult<ReportPresetDto>> ResetReportJobPresets(Guid presetId, string date, [FromQuery] bool isFlat = false, CancellationToken cancellationToken = default)
  {
    await Send(new ApplyPresetForReportJobItemCommand(ExecutionContext.TenantId, presetId, null, date), cancellationToken);

    // Runs only after the command has completed; isFlat reaches this query but not the command.
    var result = await Send(
        new GetPresetValueQuery(
        ExecutionContext.TenantId,
        presetId,
        date,
        false,
        true,
        isFlat),
        cancellationToken);

    return Ok(result);
  }

  [HttpPost("/api/finance/v1/reporting/report-jobs/presets/{presetId}/overwrite/{newPresetId}")]
  public async Task<ActionResult> ApplyPresetForReportJobItemValue(Guid presetId, Guid newPresetId, CancellationToken cancellationToken)
  {
    await Send(new ApplyPresetForReportJobItemCommand(ExecutionContext.TenantId, presetId, newPresetId), cancellationToken);
    return Ok();
  }
}

/*
 * Handles an authorized PUT that saves a preset's value for a given date. It reads the raw JSON
 * body, detects its format, then sends a tenant-scoped command through the module.
 */
using System.Text.Json;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class SaveReportJobValuePresetController : ApiControllerBase {
    [HttpPut("/api/finance/v1/reporting/report-jobs/presets/{presetId}/value/date/{date}")]
    public async Task<ActionResult> SaveReportJobItemPresetValue(Guid presetId, string date, [FromBody] JsonElement presetValue, CancellationToken cancellationToken) {
        // The format is detected here, so the command carries the flag together with the unchanged
        // JSON.
        var isStructured = Fa.BuildingBlocks.Presets.JsonFormatDetector.IsStructuredFormat(presetValue);

        await Module.Send(new SaveReportJobValuePresetCommand(
                ExecutionContext.TenantId,
                presetId,
                date,
                presetValue,
                isStructured),
            cancellationToken
        );

        return Ok();
    }
}

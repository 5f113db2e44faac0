namespace Obbenix.Reporting.Application.Features.Presets;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;
using Common;

/// <summary>
/// Controller for applying presets to reports.
/// </summary>
[Authorize]
[ApiExplorerSettings(GroupName = "Report Presets")]
public class ApplyPresetController : ApiControllerBase
{
    /// <summary>
    /// Resets the report to it's default preset values from the Date.
    /// </summary>
    /// <param name="reportId">Target Report Id.</param>
    /// <param name="date">Older preset date from which to refer to, to reset the report preset. Date should be in YYYY-MM-DD format - `2023-09-06`</param>
    /// <param name="isFlat">Whether to return presetValues in flat or structured format</param>
    /// <param name="cancellationToken"></param>
    [HttpPost("/api/finance/v1/reporting/reports/{reportId}/presets/date/{date}/default/reset")]
    public async Task<ActionResult<ReportPresetDto>> ResetReportPreset(Guid reportId, string date, [FromQuery] bool isFlat = false, CancellationToken cancellationToken = default)
    {
        // Both the command and the follow-up query use this one tenant id, so the values returned
        // belong to the tenant whose default was just reset.
        var tenantId = ExecutionContext.TenantId;

        // The default must be written before it is read back; the query below has to see the state
        // that this command leaves. A null PresetId makes the handler rebuild the defaults for the
        // date rather than copy a saved preset.
        await Module.Send(new ApplyPresetsToDefaultCommand(
                TenantId: tenantId,
                ReportId: reportId,
                PresetId: null,
                ValidFromDate: date),
            cancellationToken);

        // FromMaster is false, so the response reflects the tenant's stored default for the date
        // and not the master values.
        var result = await Module.Send(new GetDefaultPresetValueQuery(
            TenantId: tenantId,
            ReportId: reportId,
            ValidFromDate: date,
            IsLocalized: false,
            UseFlatFormat: isFlat), cancellationToken);

        return Ok(result);
    }

    /// <summary>
    /// Resets the report to it's default preset values from the Date. 
    /// </summary>
    /// <param name="reportId">Target Report Id.</param>
    /// <param name="date">Older preset date from which to refer to, to reset the report preset. Date should be in YYYY-MM-DD format - `2023-09-06`</param>
    /// <param name="presetId">(OPTIONAL) Preset Id for specific access of the preset. Can be retrieved from the PresetInfo</param>
    /// <param name="isFlat">Whether to return presetValues in flat or structured format</param>
    /// <param name="cancellationToken"></param>
    [HttpPost("/api/finance/v1/reporting/reports/{reportId}/presets/date/{date}/default/overwrite/{presetId}")]
    public async Task<ActionResult<ReportPresetDto>> ResetReportPresetFrom(Guid reportId, string date, Guid presetId, [FromQuery] bool isFlat = false, CancellationToken cancellationToken = default)
    {
        // The only difference from the reset endpoint is that presetId is passed on, so the
        // default is copied from that saved preset instead of being regenerated.
        var tenantId = ExecutionContext.TenantId;

        // This runs before the read for the same reason as in the reset endpoint: the query must
        // return the default as it stands after the copy.
        await Module.Send(new ApplyPresetsToDefaultCommand(
                TenantId: tenantId,
                ReportId: reportId,
                PresetId: presetId,
                ValidFromDate: date),
            cancellationToken);

        var result = await Module.Send(new GetDefaultPresetValueQuery(
            TenantId: tenantId,
            ReportId: reportId,
            ValidFromDate: date,
            IsLocalized: false,
            UseFlatFormat: isFlat), cancellationToken);

        return Ok(result);
    }
}

namespace Obbenix.Reporting.Application.Features.Presets;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;
using Common;
using Fa.BuildingBlocks.Presets;

/// <summary>
/// Controller for creating report presets.
/// </summary>
[Authorize]
[ApiExplorerSettings(GroupName = "Report Presets")]
public class CreateReportPresetController : ApiControllerBase
{
    /// <summary>
    /// Creates a preset for a report custom preset.
    /// </summary>
    /// <param name="reportId">Target Report Id.</param>
    /// <param name="dto">Create Report Preset Dto</param>
    /// <param name="date">PresetValidFrom date. Date should be in YYYY-MM-DD format - `2023-09-06`</param>
    /// <param name="cancellationToken"></param>
    [HttpPost("/api/finance/v1/reporting/reports/{reportId}/presets/date/{date}")]
    public async Task<ActionResult> CreateReportPreset(Guid reportId, string date, [FromBody] CreateReportPresetDto dto, CancellationToken cancellationToken)
    {
        // Auto-detect format: if presetValues looks like structured format, treat as structured
        var isStructured = JsonFormatDetector.IsStructuredFormat(dto.PresetValues);

        // The date from the route becomes the preset's valid-from date. IsStructured comes from
        // the detector above, so the client never states which format it sent.
        await Module.Send(new CreateReportPresetCommand(
            TenantId: ExecutionContext.TenantId,
            ReportId: reportId,
            PresetId: dto.PresetInfoId,
            PresetInfoName: dto.PresetInfoName,
            PresetValues: dto.PresetValues,
            ValidFromDate: date,
            IsStructured: isStructured), cancellationToken);

        return Ok();
    }
}

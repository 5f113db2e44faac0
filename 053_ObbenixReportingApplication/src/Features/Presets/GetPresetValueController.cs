/*
 * Four authorized GET endpoints read a preset's value for a given date. Each one sends a
 * GetPresetValueQuery with the caller's tenant id, the preset id, the raw date string and the
 * isFlat query flag. The routes differ only in two boolean arguments: the localized routes pass
 * true in the fourth position, and the report-jobs routes pass true in the fifth.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Presets;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Presets")]
public class GetPresetValueController : ApiControllerBase
{
    /// <summary>
    /// The date stays a route string here, and the controller does no parsing of it.
    /// </summary>
    [HttpGet("/api/finance/v1/reporting/presets/{presetId}/value/date/{date}")]
    public async Task<ActionResult<ReportPresetDto>> GetPresetValue(
        Guid presetId,
        string date,
        [FromQuery] bool isFlat = false,
        CancellationToken cancellationToken = default)
    {
        // Plain route, with both the fourth and fifth arguments false.
        return await Module.Send(new GetPresetValueQuery(ExecutionContext.TenantId, presetId, date, false, false, isFlat), cancellationToken);
    }

    [HttpGet("/api/finance/v1/reporting/presets/{presetId}/value/date/{date}/localized")]
    public async Task<ActionResult<ReportPresetDto>> GetLocalizedPresetValue(
        Guid presetId,
        string date,
        [FromQuery] bool isFlat = false,
        CancellationToken cancellationToken = default)
    {
        // Same as the plain route, but with the fourth argument set to true.
        return await Module.Send(new GetPresetValueQuery(ExecutionContext.TenantId, presetId, date, true, false, isFlat), cancellationToken);
    }

    [HttpGet("/api/finance/v1/reporting/report-jobs/presets/{presetId}/value/date/{date}")]
    public async Task<ActionResult<ReportPresetDto>> GetReportJobPresetValue(
        Guid presetId,
        string date,
        [FromQuery] bool isFlat = false,
        CancellationToken cancellationToken = default)
    {
        // The report-jobs route sets the fifth argument to true and leaves the fourth false.
        return await Module.Send(new GetPresetValueQuery(ExecutionContext.TenantId, presetId, date, false, true, isFlat), cancellationToken);
    }

    [HttpGet("/api/finance/v1/reporting/report-jobs/presets/{presetId}/value/date/{date}/localized")]
    public async Task<ActionResult<ReportPresetDto>> GetLocalizedReportJobPresetValue(
        Guid presetId,
        string date,
        [FromQuery] bool isFlat = false,
        CancellationToken cancellationToken = default)
    {
        // Both the fourth and fifth arguments are true.
        return await Module.Send(new GetPresetValueQuery(ExecutionContext.TenantId, presetId, date, true, true, isFlat), cancellationToken);
    }
}

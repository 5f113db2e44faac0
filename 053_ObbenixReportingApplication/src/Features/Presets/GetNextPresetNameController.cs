/*
 * Exposes two authorized endpoints that suggest a preset name for a report. Both forward a
 * GetNextPresetNameQuery carrying the caller's tenant id: one asks for a fresh name, the other
 * sets IsCopy and may base the copy name on a posted name.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Presets;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Presets")]
public class GetNextPresetNameController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/reports/{reportId}/presets/next-name")]
    public async Task<ActionResult<LocalizedStringDto>> GetNextName(Guid reportId, CancellationToken cancellationToken = default)
    {
        return await Module.Send(new GetNextPresetNameQuery(ExecutionContext.TenantId, reportId), cancellationToken);
    }

    [HttpPost("/api/finance/v1/reporting/reports/{reportId}/presets/next-copy-name")]
    public async Task<ActionResult<LocalizedStringDto>> GetNextCopyName(Guid reportId, [FromBody] LocalizedStringDto name = null, CancellationToken cancellationToken = default)
    {
        // If the body is omitted, name stays null, and the handler then uses the default preset
        // resource text as the base.
        return await Module.Send(new GetNextPresetNameQuery(ExecutionContext.TenantId, reportId, name, true), cancellationToken);
    }
}

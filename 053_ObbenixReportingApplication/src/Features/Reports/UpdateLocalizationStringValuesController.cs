/*
 * Exposes two POST endpoints that send the same localization update command and differ only in the
 * IsDefault flag: the defaults route passes true and the custom route passes false.
 */
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.Reports;

/// <summary>
/// Request body for both endpoints: the localization string id and its localized value.
/// </summary>
public record LocalizationStringDto(string Id, LocalizedStringDto Value);

public class UpdateLocalizationStringValuesController : ApiControllerBase
{
    [ApiExplorerSettings(GroupName = nameof(Localization.Reports))]
    [HttpPost("/api/finance/v1/reporting/reports/defaults/localizations")]
    public async Task<ActionResult> UpdateDefault([FromBody]LocalizationStringDto dto, CancellationToken token)
    {
        // Ok is returned only after the command completes, and handler exceptions propagate from
        // this await.
        await Module.Send(new UpdateLocalizationStringValuesCommand(dto.Id, true, dto.Value), token);
        
        return Ok();
    }
    
    [ApiExplorerSettings(GroupName = nameof(Localization.Reports))]
    [HttpPost("/api/finance/v1/reporting/reports/custom/localizations")]
    public async Task<ActionResult> UpdateCustom([FromBody]LocalizationStringDto dto, CancellationToken token)
    {
        await Module.Send(new UpdateLocalizationStringValuesCommand(dto.Id, false, dto.Value), token);
        
        return Ok();
    }
}

/*
 * Exposes two GET endpoints that fetch a report's default preset value for a given date. Each
 * sends the same query through the module with the caller's tenant, and they differ only in the
 * localization flag.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Presets;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Presets")]
public class GetDefaultPresetValueQueryController : ApiControllerBase
{
    /// <summary>
    /// Here the localization flag is false; isFlat, read from the query string and false by
    /// default, is passed on unchanged.
    /// </summary>
    [HttpGet("/api/finance/v1/reporting/reports/{reportId}/presets/value/date/{date}")]
    public async Task<ActionResult<DefaultReportPresetDto>> GetDefaultPresetValue(
        Guid reportId, string date,
        [FromQuery] bool isFlat = false,
        CancellationToken cancellationToken = default)
        => await Module.Send<DefaultReportPresetDto>(new GetDefaultPresetValueQuery(ExecutionContext.TenantId, reportId, date, false, isFlat), cancellationToken);

    /// <summary>
    /// The /localized route is identical except that the fourth query argument is true.
    /// </summary>
    [HttpGet("/api/finance/v1/reporting/reports/{reportId}/presets/value/date/{date}/localized")]
    public async Task<ActionResult<DefaultReportPresetDto>> GetLocalizedDefaultPresetValue(
        Guid reportId, string date,
        [FromQuery] bool isFlat = false,
        CancellationToken cancellationToken = default)
        => await Module.Send<DefaultReportPresetDto>(new GetDefaultPresetValueQuery(ExecutionContext.TenantId, reportId, date, true, isFlat), cancellationToken);
}

/*
 * Answers an authenticated GET for one report's localization strings by wrapping the route's
 * report id in a query and returning the list it yields.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Reports;

public class GetLocalizationStringValueController : ApiControllerBase
{
    [Authorize]
    [ApiExplorerSettings(
        GroupName = "Reports")]
    [HttpGet("/api/finance/v1/reporting/reports/{reportId}/localizations")]
    [ProducesResponseType(200, Type = typeof(List<ReportLocalizationStringDto>))]
    public async Task<ActionResult<List<ReportLocalizationStringDto>>> Get(Guid reportId, CancellationToken token)
    {
        // The request's cancellation token goes along, so an aborted call can stop the query.
        return await Module.Send(new GetLocalizationStringValueQuery(reportId), token);
    }
}

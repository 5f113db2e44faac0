/*
 * Admin-only GET endpoint that wraps the route's group key in a visibility query and returns the
 * dispatched result as the response body.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Features.Reports;

namespace Obbenix.Reporting.Application.Features.Reports;

public class GetGroupReportVisibilityController : ApiControllerBase
{
[HttpGet("/api/finance/v1/reporting/reports/group-visibility/{userGroupKey}")]
[ProducesResponseType(typeof(GroupReportVisibilityDto), StatusCodes.Status200OK)]
[ApiExplorerSettings(GroupName = "Reports")]
[Authorize(Policy = "AdminOnly")]
    public async Task<ActionResult<GroupReportVisibilityDto>> Get(string userGroupKey, CancellationToken token)
    {
        // The key is forwarded unchanged; the rules on it live in the query's validator.
        return await Module.Send(new GetGroupReportVisibilityQuery(userGroupKey), token);
    }

}

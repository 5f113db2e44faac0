/*
 * Exposes an authenticated GET endpoint that lists the PDF report templates. It takes no input
 * beyond the cancellation token, sends an empty GetAllTemplatesQuery through Module and returns
 * the resulting list with status 200.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Features.Reports;

namespace Obbenix.Reporting.Application.Features.Attachments;

[Authorize]
[ApiExplorerSettings(GroupName = "Attachments")]
public class GetAllTemplatesController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/attachments/templates")]
    [ProducesResponseType<IReadOnlyList<ReportDto>>(StatusCodes.Status200OK)]
    public async Task<ActionResult<IReadOnlyList<ReportDto>>> Get(CancellationToken token)
    {
        var result = await Module.Send(new GetAllTemplatesQuery(), token);

        // An empty list still returns 200, because this action has no not-found branch.
        return Ok(result);
    }
}

/*
 * Serves a report's stored body as a streamed HTTP response, sending GetReportBodyQuery through
 * Module and returning 404 when the handler yields null.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Reports;

public class GetReportBodyController : ApiControllerBase
{
    [Authorize]
    [HttpGet("/api/finance/v1/reporting/reports/{reportId}/body")]
    [ApiExplorerSettings(GroupName = "Reports")]
    [ProducesResponseType(200, Type = typeof(Stream))]
    public async Task<IResult> Get(Guid reportId, CancellationToken token)
    {
        ReportBodyDto result = await Module.Send(new GetReportBodyQuery(reportId), token);

        if (result is null)
        {
            return Results.NotFound();
        }

        // A body row whose Data is null streams as an empty response rather than a 404.
        byte[] bytes = result?.Data ?? [];

        return Results.Stream(async stream => await stream.WriteAsync(bytes, 0, bytes.Length, token));
    }
}

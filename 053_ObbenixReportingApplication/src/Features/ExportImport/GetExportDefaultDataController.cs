/*
 * Exposes an admin-only GET endpoint that sends GetExportDefaultDataQuery through Module.Send and
 * streams the resulting DefaultReportsDataDto back as JSON.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Helpers;

namespace Obbenix.Reporting.Application.Features.ExportImport;
public class GetExportDefaultDataController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpGet("/api/finance/v1/reporting/reports/migration-data/defaults")]
    [ProducesResponseType(typeof(DefaultReportsDataDto), 200)]
    public async Task<IResult> Get(CancellationToken token)
    {
        var result = await Module.Send(new GetExportDefaultDataQuery(), token);
        // ToJsonStream writes the result as a JSON stream instead of returning an object for MVC
        // to serialize.
        return result.ToJsonStream(token);
    }
}

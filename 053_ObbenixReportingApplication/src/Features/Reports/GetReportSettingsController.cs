/*
 * Exposes one GET route that returns a report's settings by sending GetReportSettingsQuery through
 * Module.
 */
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Reports;

public class GetReportSettingsController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/reports/{reportId}/settings")]
    [ApiExplorerSettings(GroupName = "Reports")]
    [ProducesResponseType(200, Type = typeof(ReportSettingsDto))]
    public async Task<ActionResult<ReportSettingsDto>> Get(Guid reportId, CancellationToken token)
    {
        // The query's result is returned as the 200 body through ActionResult's implicit
        // conversion.
        return await Module.Send(new GetReportSettingsQuery(reportId), token);
    }
}

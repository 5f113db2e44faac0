using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Features.Reports;

namespace Obbenix.Reporting.Application.Features.Reports;

/// <summary>
/// Serves a single report to authenticated callers through the module's request pipeline.
/// </summary>
public class GetReportController : ApiControllerBase
{
    /// <summary>
    /// Gets a report by Id. 
    /// </summary>
    /// <param name="reportId">Report Id.</param>
    /// <param name="token">Cancellation token.</param>
    /// <remarks>
    /// Sample request:
    /// 
    ///     **csharp
    ///         var response = await axios.get(`/api/finance/v1/reporting/reports/${reportId}`)
    ///     **
    ///     
    /// </remarks>
    [ApiExplorerSettings(GroupName = "Reports")]
    [Authorize]
    [HttpGet("/api/finance/v1/reporting/reports/{reportId}")]
    [ProducesResponseType(200, Type = typeof(ReportDto))]
    public async Task<ActionResult<ReportDto>> Get(Guid reportId, CancellationToken token)
    {
        // The route constrains nothing, so a reportId that is not a GUID fails model binding
        // before this runs.
        return await Module.Send(new GetReportQuery(reportId), token);
    }
}

/*
 * Clones a report under a caller-supplied id and returns the copy. The clone command runs first,
 * then a GetReportQuery reads back the report now stored under ClonedReportId.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Features.Presets;

namespace Obbenix.Reporting.Application.Features.Reports;

public class CloneReportController : ApiControllerBase
{
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpPost("/api/finance/v1/reporting/reports/{reportId}/clone/")]
    public async Task<ActionResult<ReportDto>> CreateDefault(Guid reportId, [FromBody] CloneReportDto cloneReportDto, CancellationToken token)
    {
        await Module.Send(new CloneReportCommand(reportId, cloneReportDto.ClonedReportId), token);

        // The target id comes from the request body rather than from the command's result, which
        // is why the same id can be used to fetch the new report.
        return await Module.Send(new GetReportQuery(cloneReportDto.ClonedReportId), token);
    }
}

/*
 * Admin-only endpoints that create a report by sending a CreateReportCommand through Module. The
 * two routes differ only in the IsDefault flag they pass and in whether they appear in the API
 * explorer.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Reports;

[Authorize(Policy = "AdminOnly")]
[ApiExplorerSettings(GroupName = "Reports")]
public class CreateReportController : ApiControllerBase
{
    /// <summary>
    /// Hidden from API docs, and forwards the DTO with IsDefault set to true.
    /// </summary>
    [HttpPost("/api/finance/v1/reporting/reports/defaults")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public async Task<ActionResult> CreateDefault([FromBody] CreateReportDto report, CancellationToken token)
    {
        await Module.Send(new CreateReportCommand(report.ReportId, report.Title, report.SubTitle, report.Description, report.Category, report.ReportType, true), token);
        return Ok();
    }

    [HttpPost("/api/finance/v1/reporting/reports/custom")]
    public async Task<ActionResult> CreateCustom([FromBody] CreateReportDto report, CancellationToken token)
    {
        // Same mapping with IsDefault set to false.
        await Module.Send(new CreateReportCommand(report.ReportId, report.Title, report.SubTitle, report.Description, report.Category, report.ReportType, false), token);
        return Ok();
    }
}

/*
 * Exposes an HTTP PUT endpoint that combines the route's report id with the settings DTO into an
 * UpdateReportSettingsCommand. It sends the command through the module and returns 200 OK with no
 * body once the send completes.
 */
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Features.Reports;

public class UpdateReportSettingsReportController : Common.ApiControllerBase
{
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpPut("/api/finance/v1/reporting/reports/{reportId}/settings")]
    public async Task<ActionResult> Create(Guid reportId, ReportSettingsDto settings, CancellationToken token)
    {
        // Any exception raised while sending the command propagates out of the action, so Ok is
        // reached only on success.
        await Module.Send(new UpdateReportSettingsCommand(reportId, settings.Title, settings.SubTitle, settings.Description, settings.Category), token);
        return Ok();
    }
}

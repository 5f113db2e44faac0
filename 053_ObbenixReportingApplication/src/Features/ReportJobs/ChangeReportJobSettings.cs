using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

/// <summary>
/// Command to update the <see cref="LocalizedStringDto"/> title, subtitle, description and category for the given report job. 
/// </summary>

[RequirePermission("reporting.reportjobs.properties")]
public record ChangeReportJobSettingsCommand(
    Guid TenantId,
    Guid ReportJobId,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category) : TenantCommandBase(TenantId);

/// <summary>
/// Request body for the settings endpoint; the tenant and report job id come from the execution
/// context and the route, not from this body. The settings query fills Id with the job's id.
/// </summary>
public record ReportJobSettingsDto(
    Guid Id,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category
);

[Authorize]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class RenameReportJobController : ApiControllerBase
{
    /// <summary>
    /// All four fields are sent in one PUT, and each is passed on to the command as received.
    /// </summary>
    [HttpPut("/api/finance/v1/reporting/report-jobs/{reportJobId}/settings")]
    public async Task<ActionResult> UpdateReportJobSettings(
        Guid reportJobId,
        [FromBody] ReportJobSettingsDto settings,
        CancellationToken ct)
    {
        // The tenant comes from the execution context, not from the request, so a caller cannot
        // pick another tenant's report job through this route.
        await Module.Send(new ChangeReportJobSettingsCommand(
            ExecutionContext.TenantId,
            reportJobId,
            settings.Title,
            settings.SubTitle,
            settings.Description,
            settings.Category), ct);

        return Ok();
    }
}

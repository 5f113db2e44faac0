/*
 * Exposes a DELETE endpoint that removes a report's visibility for the caller's tenant. The tenant
 * id comes from the execution context, not the request. The command it sends requires the
 * reporting.reports.delete permission.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Obbenix.Reporting.Application.Features.Reports;

public class UnassignReportFromTenantController : ApiControllerBase
{
    [Authorize]
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpDelete("/api/finance/v1/reporting/reports/{reportId}/visibility")]
    public async Task<ActionResult> Delete(Guid reportId, CancellationToken cancellationToken)
    {
        await Module.Send(new UnassignReportFromTenantCommand(ExecutionContext.TenantId, reportId), cancellationToken);

        return Ok();
    }
}

[RequirePermission("reporting.reports.delete")]
public record UnassignReportFromTenantCommand(Guid TenantId, Guid ReportId) : CommandBase<Unit>;

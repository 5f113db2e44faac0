/*
 * Exposes an admin-only GET endpoint that sends a parameterless query through the module and
 * returns the resulting list of admin report DTOs with 200 OK.
 */
using Dapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Reports;

public record GetAdminReportListQuery : QueryBase<IReadOnlyList<AdminReportDto>>;

public class GetAdminReportListController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpGet("/api/finance/v1/reporting/reports/admin")]
    [ProducesResponseType(typeof(IReadOnlyList<AdminReportDto>), 200)]
    public async Task<ActionResult<IReadOnlyList<AdminReportDto>>> Get(CancellationToken token)
    {
        // The request's cancellation token is passed to Module.Send, so the query can be cancelled
        // along with the HTTP request.
        var reports = await Module.Send(new GetAdminReportListQuery(), token);
        return Ok(reports);
    }
}

/*
 * Exposes an admin-only POST endpoint that wraps the posted ids in a BulkDeleteReportsCommand and
 * sends it through the module. It returns 200 OK with no body once the command completes.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.Presets;

namespace Obbenix.Reporting.Application.Features.Reports;

public class BulkDeleteReportsController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpPost("/api/finance/v1/reporting/reports/admin/bulk-delete")]
    public async Task<ActionResult> Delete([FromBody] BulkDeleteReportsDto dto, CancellationToken token)
    {
        // Validation failures and the default-report exception come out of Send, so Ok is reached
        // only after the command succeeds.
        await Module.Send(new BulkDeleteReportsCommand(dto.ReportIds), token);
        return Ok();
    }
}

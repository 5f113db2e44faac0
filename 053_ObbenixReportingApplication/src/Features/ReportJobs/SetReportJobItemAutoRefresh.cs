/*
 * Exposes a POST endpoint that sets the auto-refresh flag for one item of a report job. It sends a
 * command through the module, stamped with the tenant from the execution context, and a validator
 * checks the command's ids.
 */
using FluentValidation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class SetReportJobItemAutoRefreshController : ApiControllerBase
{
    [HttpPost("/api/finance/v1/reporting/report-jobs/{reportJobId}/items/{itemId}/auto-refresh")]
    public async Task<ActionResult> SetReportJobItemAutoRefresh(Guid reportJobId, Guid itemId,
        [FromBody] bool autoRefresh, CancellationToken ct)
    {
        // The tenant comes from the execution context rather than the route, so callers can only
        // target their own tenant.
        await Module.Send(new SetReportJobItemAutoRefreshCommand(ExecutionContext.TenantId, reportJobId, itemId, autoRefresh), ct);
        return Ok();
    }
}

public sealed class SetReportJobItemAutoRefreshValidator : AbstractValidator<SetReportJobItemAutoRefreshCommand>
{
    public SetReportJobItemAutoRefreshValidator()
    {
        // NotEmpty on a Guid rejects Guid.Empty, the value a missing id binds to.
        RuleFor(x => x.ReportJobId).NotEmpty().WithMessage("ReportJobId is required");
        RuleFor(x => x.ReportJobItemId).NotEmpty().WithMessage("ReportJobItemId is required");
    }
}

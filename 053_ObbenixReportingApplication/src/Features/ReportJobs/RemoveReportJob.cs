/*
 * Exposes a DELETE endpoint that sends a RemoveReportJobCommand built from the caller's tenant and
 * the route id. It answers 200 once the send completes. The validator rejects an empty job id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

#region Endpoint

[Authorize]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class RemoveReportJobController : ApiControllerBase
{
    #region RemoveReportJob

    /// <summary>
    /// Delete Report Job by id
    /// </summary>
    [HttpDelete("/api/finance/v1/reporting/report-jobs/{reportJobId}")]
    public async Task<ActionResult> RemoveReportJob(Guid reportJobId, CancellationToken ct)
    {
        // The tenant is taken from ExecutionContext, not from the route, so only the job id is
        // caller-supplied.
        await Module.Send(new RemoveReportJobCommand(ExecutionContext.TenantId, reportJobId), ct);

        return Ok();
    }

    #endregion
}

#endregion

#region Command

[RequirePermission("reporting.reportjobs.delete")]
public record RemoveReportJobCommand(Guid TenantId, Guid ReportJobId) : TenantCommandBase(TenantId);

#endregion

#region Validator

public sealed class RemoveReportJobValidator : AbstractValidator<RemoveReportJobCommand>
{
    public RemoveReportJobValidator()
    {
        // NotEmpty on a Guid rejects the default Guid value.
        RuleFor(x => x.ReportJobId)
            .NotEmpty().WithMessage("ReportJobId is required");
    }
}

#endregion

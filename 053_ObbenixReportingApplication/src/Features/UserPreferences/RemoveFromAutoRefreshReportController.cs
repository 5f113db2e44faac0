/*
 * Exposes an authorized DELETE endpoint that takes a report off the caller's auto-refresh list,
 * and defines the command and its validator. The action requires a tenant context. It builds the
 * command from the context's tenant id and the route's report id and sends it through Module.
 * RemoveFromAutoRefreshReportCommandHandler then does the work.
 */
using FluentValidation;

using MediatR;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.UserPreferences;


[Authorize]
public class RemoveFromAutoRefreshReportController(IExecutionContextAccessor currentUserService) : ApiControllerBase
{
    private readonly IExecutionContextAccessor _currentUserService = currentUserService;

    [ApiExplorerSettings(GroupName = "Report Preferences")]
    [HttpDelete("/api/finance/v1/reporting/reports/{reportId}/auto-refresh")]
    public async Task<ActionResult> RemoveFromAutoRefreshReport(Guid reportId, CancellationToken token)
    {

        // Checked before TenantId is read. Without a tenant context the call ends with 400 and
        // nothing is sent.
        if (!_currentUserService.IsTenantContext)
        {
            return BadRequest(new { Message = "No tenant context" });
        }

        var tenantId = _currentUserService.TenantId;

        await Module.Send(new RemoveFromAutoRefreshReportCommand(tenantId, reportId), token);

        return Ok();
    }

}



public record RemoveFromAutoRefreshReportCommand(Guid TenantId, Guid ReportId) : CommandBase<Unit>;

public sealed class RemoveFromAutoRefreshReportCommandValidator : AbstractValidator<RemoveFromAutoRefreshReportCommand>
{

    public RemoveFromAutoRefreshReportCommandValidator(IStringLocalizer<RemoveFromAutoRefreshReportCommand> localizer)
    {
        // Guid.Empty fails NotEmpty, so a zero report id in the route is rejected with this
        // localized message.
        RuleFor(v => v.ReportId)
        .NotEmpty().WithMessage(x => localizer["ReportId is required"]); ;
    }
}

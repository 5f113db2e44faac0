/*
 * Exposes an authorized DELETE endpoint that removes a report from the caller's favorites, and
 * defines the command and validator for it. Like the auto-refresh report endpoint, it rejects
 * requests without a tenant context. Otherwise it builds the command from the context tenant id
 * and the route report id, sends it through Module and returns 200.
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
public class RemoveFromFavoritesReportController(IExecutionContextAccessor currentUserService) : ApiControllerBase
{
    private readonly IExecutionContextAccessor _currentUserService = currentUserService;

    [ApiExplorerSettings(GroupName = "Report Preferences")]
    [HttpDelete("/api/finance/v1/reporting/reports/{reportId}/favorites")]
    public async Task<ActionResult> RemoveFromFavoritesReport(Guid reportId, CancellationToken token)
    {

        // TenantId is only read after this check passes; otherwise the response is 400 with a
        // message body.
        if (!_currentUserService.IsTenantContext)
        {
            return BadRequest(new { Message = "No tenant context" });
        }

        var tenantId = _currentUserService.TenantId;

        await Module.Send(new RemoveFromFavoritesReportCommand(tenantId, reportId), token);

        return Ok();
    }

}



public record RemoveFromFavoritesReportCommand(Guid TenantId, Guid ReportId) : CommandBase<Unit>;

public sealed class RemoveFromFavoritesReportCommandValidator : AbstractValidator<RemoveFromFavoritesReportCommand>
{

    public RemoveFromFavoritesReportCommandValidator(IStringLocalizer<RemoveFromFavoritesReportCommand> localizer)
    {
        // An all-zero ReportId fails NotEmpty, and the localized text under this key becomes the
        // message.
        RuleFor(v => v.ReportId)
        .NotEmpty().WithMessage(x => localizer["ReportId is required"]); ;
    }
}

/*
 * Serves a DELETE endpoint that takes a report job out of the current user's favorites. The
 * controller rejects requests with no tenant context, then sends a command built from the
 * context's tenant id and the route's job id. The validator requires a non-empty job id and gives
 * a localized message. The handler maps the tenant id to the tenant's internal id through the
 * registry before asking the preferences service to clear the flag.
 */
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Features.UserPreferences.Services;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

#region Endpoint

[Authorize]
public class RemoveFromFavoritesReportJobController(IExecutionContextAccessor currentUserService) : ApiControllerBase
{
    /// <summary>
    /// Deletes a job from favorites.
    /// </summary>
    /// <returns>No content.</returns>
    /// <response code="200">If successful.</response>
    [ApiExplorerSettings(GroupName = "Report Jobs Preferences")]
    [HttpDelete("/api/finance/v1/reporting/report-jobs/{reportJobId}/favorites")]
    public async Task<ActionResult> RemoveFromFavoritesReportJob(Guid reportJobId, CancellationToken token)
    {
        // Without a tenant context the method answers 400 with an error object and never sends the
        // command.
        if (!currentUserService.IsTenantContext)
            return BadRequest(new { Error = "No tenant context" });

        await Send(new RemoveFromFavoritesReportJobCommand(currentUserService.TenantId, reportJobId), token);

        // Success returns a bodiless 200, matching the documented response code, rather than 204.
        return Ok();
    }
}

#endregion

#region Request and Validator

public record RemoveFromFavoritesReportJobCommand(Guid TenantId, Guid ReportJobId)
    : TenantCommandBase(TenantId);

#region Command Validator

public sealed class RemoveFromFavoritesReportJobCommandValidator
    : AbstractValidator<RemoveFromFavoritesReportJobCommand>
{
    public RemoveFromFavoritesReportJobCommandValidator(
        IStringLocalizer<RemoveFromFavoritesReportJobCommand> localizer)
    {
        // For a Guid, NotEmpty rejects Guid.Empty, so a route value of all zeros fails validation.
        RuleFor(v => v.ReportJobId)
            .NotEmpty()
            .WithMessage(_ => localizer["ReportJobId is required"]);
    }
}

#endregion

#endregion

#region Handler

internal sealed class RemoveFromFavoritesReportJobCommandHandler(
    IUserReportJobPreferencesService userReportJobPreferencesService,
    IExecutionContextAccessor currentUserService,
    ITenantDbRegistry tenantDbRegistry) : IRequestHandler<RemoveFromFavoritesReportJobCommand, Unit>
{
    public async Task<Unit> Handle(RemoveFromFavoritesReportJobCommand request, CancellationToken cancellationToken)
    {
        var reportJobId = ReportJobId.Of(request.ReportJobId);
        var userId = UserId.Of(currentUserService.UserId);
        // The request carries the tenant id used by the execution context; the registry lookup
        // turns it into the internal id, which is the id given to the preferences service.
        var tenantId = TenantId.Of(tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId);

        await userReportJobPreferencesService.RemoveFromFavorites(reportJobId, userId, tenantId, cancellationToken);
        return Unit.Value;
    }
}

#endregion

/*
 * Defines the command that marks a report for auto-refresh for the current user, its validator and
 * its MediatR handler. The validator rejects an empty ReportId with a localized message. The
 * handler converts the Guids into value objects, calls the report preferences service and returns
 * Unit.
 */
using FluentValidation;
using MediatR;
using Microsoft.Extensions.Localization;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.UserPreferences.Services;
using Obbenix.Reporting.Application.Resources;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

/// <summary>
/// This derives from CommandBase&lt;Unit&gt; rather than TenantCommandBase as the attachment
/// command does, so TenantId is not passed to any base.
/// </summary>
public record AddToAutoRefreshReportCommand(Guid TenantId,
    Guid ReportId) : CommandBase<Unit>;

public sealed class AddToAutoRefreshReportCommandValidator
    : AbstractValidator<AddToAutoRefreshReportCommand>
{
    public AddToAutoRefreshReportCommandValidator(
        IStringLocalizer<AddToAutoRefreshReportCommand> localizer)
    {
        RuleFor(v => v.ReportId)
            .NotEmpty().WithMessage(_ => localizer["ReportId is required"]);
    }
}

internal sealed class AddToAutoRefreshReportCommandHandler(
    IUserReportPreferencesService userReportPreferencesService,
    IExecutionContextAccessor currentUserService) : IRequestHandler<AddToAutoRefreshReportCommand, Unit>
{
    public async Task<Unit> Handle(AddToAutoRefreshReportCommand request,
        CancellationToken cancellationToken)
    {
        var reportId = ReportId.Of(request.ReportId);
        var userId = UserId.Of(currentUserService.UserId);
        // The request's tenant id is used directly as an external id, with no registry lookup.
        var tenantId = ExternalTenantId.Of(request.TenantId);

        await userReportPreferencesService.AddToAutoRefresh(reportId, userId, tenantId, cancellationToken);
        return Unit.Value;
    }
}

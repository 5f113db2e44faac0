/*
 * Handles a request to mark a report as a favorite for the current user. The validator rejects an
 * empty report id. The handler wraps three values into value objects and passes them to the report
 * preferences service: the report id, the user id from the execution context, and the command's
 * tenant id. Unlike the attachment and report job handlers, this one uses the tenant id directly
 * as an ExternalTenantId, with no tenant registry lookup.
 */
using System;
using System.Threading.Tasks;

using FluentValidation;

using MediatR;

using Microsoft.Extensions.Localization;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.UserPreferences.Services;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

/// <summary>
/// Unlike the sibling commands, this record derives from CommandBase&lt;Unit&gt; and does not pass
/// TenantId to a tenant base type.
/// </summary>
public record AddToFavoritesReportCommand(Guid TenantId, Guid ReportId) : CommandBase<Unit>;

public sealed class AddToFavoritesReportCommandValidator : AbstractValidator<AddToFavoritesReportCommand>
{
    public AddToFavoritesReportCommandValidator(IStringLocalizer<AddToFavoritesReportCommand> localizer)
    {
        RuleFor(v => v.ReportId)
            .NotEmpty().WithMessage(x => localizer[nameof(x.ReportId) + " is required"]);
    }
}

internal sealed class AddToFavoritesReportCommandHandler : IRequestHandler<AddToFavoritesReportCommand, Unit>
{
    private readonly IUserReportPreferencesService _userReportPreferencesService;
    private readonly IExecutionContextAccessor _currentUserService;

    public AddToFavoritesReportCommandHandler(
        IUserReportPreferencesService userReportPreferencesService,
        IExecutionContextAccessor currentUserService
    )
    {
        _userReportPreferencesService = userReportPreferencesService;
        _currentUserService = currentUserService;
    }

    public async Task<Unit> Handle(
        AddToFavoritesReportCommand request,
        CancellationToken cancellationToken)
    {
        // The variable named attachmentId holds the ReportId built from the command's report id.
        ReportId attachmentId = ReportId.Of(request.ReportId);
        UserId userId = UserId.Of(_currentUserService.UserId);
        // The command's tenant id is wrapped as an external id and is not resolved here.
        ExternalTenantId tenantId = ExternalTenantId.Of(request.TenantId);
        await _userReportPreferencesService
            .AddToFavorites(
                attachmentId,
                userId,
                tenantId,
                cancellationToken);
        return Unit.Value;
    }
}

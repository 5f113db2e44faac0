/*
 * Handles a request to mark a report job as a favorite for the current user within a tenant. The
 * command carries the tenant and report job ids, and the validator rejects an empty report job id.
 * The handler builds value objects for the report job, for the user taken from the execution
 * context, and for the tenant. The tenant id is resolved through the tenant registry to its
 * internal id, and all three go to the report job preferences service.
 */
using System;
using System.Threading.Tasks;

using FluentValidation;

using MediatR;

using Microsoft.Extensions.Localization;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Features.UserPreferences.Services;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

/// <summary>
/// TenantId is kept as a record property and is also passed to TenantCommandBase.
/// </summary>
public record AddToFavoritesReportJobCommand(Guid TenantId, Guid ReportJobId) : TenantCommandBase(TenantId);

public sealed class AddToFavoritesReportJobCommandValidator : AbstractValidator<AddToFavoritesReportJobCommand>
{
    public AddToFavoritesReportJobCommandValidator(IStringLocalizer<AddToFavoritesReportJobCommand> localizer)
    {
        // NotEmpty rejects Guid.Empty, and the localized message key is "ReportJobId is required".
        RuleFor(v => v.ReportJobId)
            .NotEmpty().WithMessage(x => localizer[nameof(x.ReportJobId) + " is required"]);
    }
}

internal sealed class AddToFavoritesReportJobCommandHandler : IRequestHandler<AddToFavoritesReportJobCommand, Unit>
{
    private readonly IUserReportJobPreferencesService _userReportJobPreferencesService;
    private readonly IExecutionContextAccessor _currentUserService;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public AddToFavoritesReportJobCommandHandler(
        IUserReportJobPreferencesService userReportJobPreferencesService,
        IExecutionContextAccessor currentUserService,
        ITenantDbRegistry tenantDbRegistry
    )
    {
        _userReportJobPreferencesService = userReportJobPreferencesService;
        _currentUserService = currentUserService;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<Unit> Handle(
        AddToFavoritesReportJobCommand request,
        CancellationToken cancellationToken)
    {
        ReportJobId reportJobId = ReportJobId.Of(request.ReportJobId);
        UserId userId = UserId.Of(_currentUserService.UserId);
        // The command's tenant id is used only as a lookup key, and the service receives the
        // registration's internal id.
        TenantId tenantId = TenantId.Of(_tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId);
        await _userReportJobPreferencesService
            .AddToFavorites(
                reportJobId,
                userId,
                tenantId,
                cancellationToken);
        return Unit.Value;
    }
}

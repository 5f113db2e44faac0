/*
 * Handles a request to mark an attachment as a favorite for the current user within a tenant. The
 * command carries the tenant and attachment ids, and the validator rejects an empty attachment id.
 * The handler wraps the ids into domain value objects and hands them to the attachments
 * preferences service. The user is taken from the execution context rather than from the command,
 * and the command's tenant id is resolved through the tenant registry to an internal id before
 * use.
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
using Obbenix.Reporting.Application.Features.UserPreferences.Services;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

/// <summary>
/// TenantId is kept as a record property and is also passed to TenantCommandBase.
/// </summary>
public record AddToFavoritesAttachmentCommand(Guid TenantId, Guid AttachmentId) : TenantCommandBase(TenantId);

public sealed class AddToFavoritesAttachmentCommandValidator : AbstractValidator<AddToFavoritesAttachmentCommand>
{
    public AddToFavoritesAttachmentCommandValidator(IStringLocalizer<AddToFavoritesAttachmentCommand> localizer)
    {
        // NotEmpty on a Guid rejects Guid.Empty, and the error text is looked up in the localizer
        // under the key "AttachmentId is required".
        RuleFor(v => v.AttachmentId)
            .NotEmpty().WithMessage(x => localizer[nameof(x.AttachmentId) + " is required"]);
    }
}

internal sealed class AddToFavoritesAttachmentCommandHandler : IRequestHandler<AddToFavoritesAttachmentCommand, Unit>
{
    private readonly IUserAttachmentsPreferencesService _userAttachmentsPreferencesService;
    private readonly IExecutionContextAccessor _currentUserService;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public AddToFavoritesAttachmentCommandHandler(
        IUserAttachmentsPreferencesService userAttachmentsPreferencesService,
        IExecutionContextAccessor currentUserService,
        ITenantDbRegistry tenantDbRegistry
    )
    {
        _userAttachmentsPreferencesService = userAttachmentsPreferencesService;
        _currentUserService = currentUserService;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<Unit> Handle(
        AddToFavoritesAttachmentCommand request,
        CancellationToken cancellationToken)
    {
        AttachmentId attachmentId = AttachmentId.Of(request.AttachmentId);
        UserId userId = UserId.Of(_currentUserService.UserId);
        // The service gets the registration's internal id, not the id that arrived in the command.
        TenantId tenantId = TenantId.Of(_tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId);
        await _userAttachmentsPreferencesService
            .AddToFavorites(
                attachmentId,
                userId,
                tenantId,
                cancellationToken);
        return Unit.Value;
    }
}

/*
 * Defines the command that marks an attachment for auto-refresh for the current user, along with
 * its validator and its MediatR handler. The validator rejects an empty AttachmentId with a
 * localized message. The handler wraps the raw Guids in value objects, resolves the tenant through
 * the registry, and hands everything to the attachment preferences service.
 */
using FluentValidation;
using MediatR;
using Microsoft.Extensions.Localization;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.UserPreferences.Services;
using Obbenix.Reporting.Application.Resources;
using Obbenix.Reporting.Application.Domain;
using Obbenix.Reporting.Application.Features.UserPreferences;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

public record AddToAutoRefreshAttachmentCommand(Guid TenantId,
    Guid AttachmentId) : TenantCommandBase(TenantId);

public sealed class AddToAutoRefreshAttachmentCommandValidator
    : AbstractValidator<AddToAutoRefreshAttachmentCommand>
{
    public AddToAutoRefreshAttachmentCommandValidator(
        IStringLocalizer<AddToAutoRefreshAttachmentCommand> localizer)
    {
        RuleFor(v => v.AttachmentId)
            .NotEmpty().WithMessage(_ => localizer["AttachmentId is required"]);
    }
}

internal sealed class AddToAutoRefreshAttachmentCommandHandler(
    IUserAttachmentsPreferencesService userAttachmentsPreferencesService,
    IExecutionContextAccessor currentUserService,
    ITenantDbRegistry tenantDbRegistry) : IRequestHandler<AddToAutoRefreshAttachmentCommand, Unit>
{
    public async Task<Unit> Handle(AddToAutoRefreshAttachmentCommand request,
        CancellationToken cancellationToken)
    {
        var attachmentId = AttachmentId.Of(request.AttachmentId);
        // The user comes from the execution context rather than from the command, so a command
        // cannot name some other user.
        var userId = UserId.Of(currentUserService.UserId);
        // Maps the request's tenant id through the registry to the registration's internal id,
        // whereas the report handler wraps the request id directly as an ExternalTenantId.
        var tenantId = TenantId.Of(tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId);

        await userAttachmentsPreferencesService
            .AddToAutoRefresh(attachmentId, userId, tenantId, cancellationToken);
        return Unit.Value;
    }
}

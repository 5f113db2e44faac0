/*
 * Handles the command that takes an attachment off the current user's auto-refresh list. It wraps
 * three values as value objects: the attachment id from the request, the user id from the
 * execution context, and the tenant's internal id. It then hands them to the attachment
 * preferences service and returns Unit.
 */
using MediatR;

using Microsoft.Extensions.Localization;


using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Features.UserPreferences.Services;

namespace Obbenix.Reporting.Application.Features.UserPreferences;


internal sealed class RemoveFromAutoRefreshAttachmentCommandHandler(
    IUserAttachmentsPreferencesService userAttachmentsPreferencesService,
    IExecutionContextAccessor currentUserService,
    ITenantDbRegistry tenantDbRegistry) : IRequestHandler<RemoveFromAutoRefreshAttachmentCommand, Unit>
{
    private readonly IUserAttachmentsPreferencesService _userAttachmentsPreferencesService = userAttachmentsPreferencesService;
    private readonly IExecutionContextAccessor _currentUserService = currentUserService;
    private readonly ITenantDbRegistry _tenantDbRegistry = tenantDbRegistry;


    public async Task<Unit> Handle(RemoveFromAutoRefreshAttachmentCommand request, CancellationToken cancellationToken)
    {
        var attachmentId = AttachmentId.Of(request.AttachmentId);

        // The user comes from the execution context, not from the request.
        UserId userId = UserId.Of(_currentUserService.UserId);

        // The request holds the tenant's external Guid. The registry lookup swaps it for the
        // registration's internal id, which is what this service receives. The report handlers
        // pass the external id instead.
        TenantId tenantId = TenantId.Of(_tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId);



        await _userAttachmentsPreferencesService.RemoveFromAutoRefresh(attachmentId, userId, tenantId, cancellationToken);

        return Unit.Value;
    }
}

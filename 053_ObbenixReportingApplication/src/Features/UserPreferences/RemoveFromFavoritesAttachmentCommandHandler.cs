/*
 * Handles the command that removes an attachment from the current user's favorites. It follows the
 * same steps as the auto-refresh attachment handler: attachment id from the request, user id from
 * the execution context, and the tenant's internal id from the tenant registry. These are wrapped
 * as value objects and passed to the attachment preferences service, and the handler then returns
 * Unit.
 */
using MediatR;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Features.UserPreferences.Services;

namespace Obbenix.Reporting.Application.Features.UserPreferences;


internal sealed class RemoveFromFavoritesAttachmentCommandHandler(
    IUserAttachmentsPreferencesService userAttachmentsPreferencesService,
    IExecutionContextAccessor currentUserService,
    ITenantDbRegistry tenantDbRegistry) : IRequestHandler<RemoveFromFavoritesAttachmentCommand, Unit>
{
    private readonly IUserAttachmentsPreferencesService _userAttachmentsPreferencesService = userAttachmentsPreferencesService;
    private readonly IExecutionContextAccessor _currentUserService = currentUserService;
    private readonly ITenantDbRegistry _tenantDbRegistry = tenantDbRegistry;


    public async Task<Unit> Handle(RemoveFromFavoritesAttachmentCommand request, CancellationToken cancellationToken)
    {
        var attachmentId = AttachmentId.Of(request.AttachmentId);

        UserId userId = UserId.Of(_currentUserService.UserId);

        // The registration is looked up by the request's tenant Guid. Its Identity.InternalId
        // becomes the TenantId passed on.
        TenantId tenantId = TenantId.Of(_tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId);



        await _userAttachmentsPreferencesService.RemoveFromFavorites(attachmentId, userId, tenantId, cancellationToken);

        return Unit.Value;
    }
}

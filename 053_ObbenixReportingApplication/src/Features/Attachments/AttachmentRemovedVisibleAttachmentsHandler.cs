/*
 * Reacts to an AttachmentRemovedEvent by removing the attachment from the visibility cache for the
 * current tenant and then notifying that tenant that its attachments changed. The tenant comes
 * from the current tenant identity accessor, and its external id keys both the cache entry and the
 * notification.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.EventLog.Events;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class AttachmentRemovedVisibleAttachmentsHandler(
    ICurrentTenantIdentityAccessor tenantIdentityAccessor,
    IAttachmentVisibilityCache visibilityCache,
    IReportingNotifier notifier)
    : INotificationHandler<AttachmentRemovedEvent>
{
    private readonly ICurrentTenantIdentityAccessor _tenantIdentityAccessor = tenantIdentityAccessor;
    private readonly IReportingNotifier _notifier = notifier;

    public async Task Handle(AttachmentRemovedEvent @event, CancellationToken cancellationToken)
    {
        // remove from the visibility cache
        var id = @event.AttachmentId;
        var identity = _tenantIdentityAccessor.TenantIdentity;
        visibilityCache.RemoveVisibility(id, identity.ExternalId);
        // Awaited after the cache change, so a cancelled or failed send surfaces from Handle once
        // the cache entry is already gone.
        await _notifier.SendAttachmentsChanged(identity.ExternalId, cancellationToken);
    }
}

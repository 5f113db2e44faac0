/*
 * Keeps the current tenant's view of one attachment in step with a visibility change: its
 * VisibleAttachments row, the visibility cache and a change notification. Membership in the
 * event's tenant sets is checked by external tenant id, while the row key uses the internal id, so
 * both are read from the same identity.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.EventLog.Events;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class AttachmentVisibilityChangedEventHandler(
    TenantReportingDbContext context,
    ICurrentTenantIdentityAccessor tenantIdentityAccessor,
    IAttachmentVisibilityCache visibilityCache,
    IReportingNotifier notifier)
    : INotificationHandler<AttachmentVisibilityChangedEvent>
{
    public async Task Handle(AttachmentVisibilityChangedEvent @event, CancellationToken cancellationToken)
    {
        // Tenants in the assigned set: add the row with the attachment's text if missing.
        // Tenants in the unassigned set: remove any existing row.
        // Either way the cache is updated and the tenant is notified.
        var identity = tenantIdentityAccessor.TenantIdentity;
        var tenantExternalId = identity.ExternalId;
        var tenantAttachmentId = AttachmentId.Of(@event.AttachmentId);
        var tenantId = TenantId.Of(identity.InternalId);

        var mine = tenantExternalId;
        // Looked up once up front so both branches can tell whether the row already exists.
        var existing = await context.VisibleAttachments.FindAsync([tenantAttachmentId, tenantId], cancellationToken);

        // Null sets count as empty. A tenant in both sets takes the assigned branch; a tenant in
        // neither gets no row change, cache change or notification.
        if ((@event.AssignedTenantIds ?? []).Contains(mine))
        {
            // Skipping an existing row makes a repeated event harmless: replaying the same
            // assignment twice still leaves one row.
            if (existing is null)
                context.VisibleAttachments.Add(
                    VisibleAttachment.Create(tenantAttachmentId, tenantId, @event.Title, @event.SubTitle, @event.Description));

            // The cache update and notification run even when the row already existed; row changes
            // are only tracked on the context here, not saved.
            visibilityCache.AddVisibility(@event.AttachmentId, mine);
            await notifier.SendAttachmentsChanged(mine, cancellationToken);
        }
        else if ((@event.UnassignedTenantIds ?? []).Contains(mine))
        {
            if (existing is not null)
                context.VisibleAttachments.Remove(existing);

            visibilityCache.RemoveVisibility(@event.AttachmentId, mine);
            await notifier.SendAttachmentsChanged(mine, cancellationToken);
        }
    }
}

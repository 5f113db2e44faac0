/*
 * Applies an attachment rename from the event log to the current tenant's VisibleAttachments row,
 * found by the composite key of attachment id and tenant internal id.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.EventLog.Events;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class AttachmentRenamedEventHandler(
    TenantReportingDbContext context,
    ICurrentTenantIdentityAccessor tenantIdentityAccessor)
    : INotificationHandler<AttachmentRenamedEvent>
{
    private readonly TenantReportingDbContext _context = context;

    public async Task Handle(AttachmentRenamedEvent @event, CancellationToken cancellationToken)
    {
        var attachmentId = AttachmentId.Of(@event.AttachmentId);
        var tenantId = TenantId.Of(tenantIdentityAccessor.TenantIdentity.InternalId);
        // FindAsync takes key values in the order the key is configured: attachment id first, then
        // tenant id.
        var row = await _context.VisibleAttachments.FindAsync([attachmentId, tenantId], cancellationToken);
        // A missing row means the tenant holds no copy of this attachment, so the rename is
        // ignored; the tracked change is not saved here.
        row?.UpdateTitles(@event.Title, @event.SubTitle, @event.Description);
    }
}

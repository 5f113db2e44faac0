/*
 * Deletes a batch of attachments and their bodies through the master reporting context: loads both
 * by id, lets each attachment raise its deletion event, then marks all rows for removal.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class BulkDeleteAttachmentsCommandHandler(ReportingDbContext context)
    : IRequestHandler<BulkDeleteAttachmentsCommand, Unit>
{
    public async Task<Unit> Handle(BulkDeleteAttachmentsCommand request, CancellationToken cancellationToken)
    {
        var attachmentIds = request.AttachmentIds.Select(id => AttachmentId.Of(id)).ToList();

        // Ids with no matching attachment are skipped without error, and a duplicated id still
        // matches its row once.
        var attachments = await context.Attachments
            .Where(x => attachmentIds.Contains(x.Id))
            .ToListAsync(cancellationToken);

        var attachmentBodies = await context.AttachmentBodies
            .Where(b => attachmentIds.Contains(b.AttachmentId))
            .ToListAsync(cancellationToken);

        // Delete runs before RemoveRange so every removed attachment has raised its event first.
        foreach (Attachment attachment in attachments)
        {
            // Raise the domain event so tenants learn that it's deleted
            attachment.Delete();
        }

        context.Attachments.RemoveRange(attachments);
        context.AttachmentBodies.RemoveRange(attachmentBodies);

        // Nothing is saved here; the removals take effect when the context is saved.
        return Unit.Value;
    }
}

/*
 * Deletes an attachment by id: it looks the attachment up, throws NotFoundException if it is
 * absent, removes any stored body, calls the entity's Delete, then marks the attachment for
 * removal. No SaveChanges is called here, so the context only tracks these removals until it is
 * saved.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class DeleteAttachmentCommandHandler(
    ReportingDbContext reportingDbContext)
    : IRequestHandler<DeleteAttachmentCommand, Unit>
{
    public async Task<Unit> Handle(DeleteAttachmentCommand request, CancellationToken cancellationToken)
    {
        var attachment = await reportingDbContext.Attachments.FirstOrDefaultAsync(
            x => x.Id == AttachmentId.Of(request.AttachmentId),
            cancellationToken);

        if (attachment == null)
            throw new NotFoundException($"Can't find attachment with id {request.AttachmentId}");

        var attachmentBody = await reportingDbContext.AttachmentBodies.FirstOrDefaultAsync(x => x.AttachmentId == AttachmentId.Of(request.AttachmentId),
                                 cancellationToken);

        // A missing body row is not an error, and the attachment itself is still removed.
        if (attachmentBody != null) 
            reportingDbContext.AttachmentBodies.Remove(attachmentBody);

        attachment.Delete();
        reportingDbContext.Attachments.Remove(attachment);

        return Unit.Value;
    }
}

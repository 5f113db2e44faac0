/*
 * Replaces the stored file content of an existing attachment. The handler loads the attachment,
 * then looks up its separate body row under the same AttachmentId. If no body row exists, one is
 * created and added. In both cases AssignBodyData links the body to the attachment with the new
 * bytes. A non-blank file name also replaces the attachment's file name. No SaveChanges call
 * appears here, so the changes are left tracked on the context.
 */
using Obbenix.Reporting.Application.Features.Attachments;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class ReplaceAttachmentBodyCommandHandler : IRequestHandler<ReplaceAttachmentBodyCommand, Unit>
{
    private readonly ReportingDbContext _context;

    public ReplaceAttachmentBodyCommandHandler(ReportingDbContext context)
    {
        _context = context;
    }

    public async Task<Unit> Handle(ReplaceAttachmentBodyCommand request, CancellationToken cancellationToken)
    {
        var attachment = await _context.Attachments
        .FirstOrDefaultAsync(x => x.Id == AttachmentId.Of(request.AttachmentId), cancellationToken);

        if (attachment is null)
        {
            // A missing attachment is reported as InvalidOperationException, unlike the
            // NotFoundException used by the visibility handler.
            throw new InvalidOperationException("Attachment not found");
        }

        // FindAsync takes the key values as an array, so the typed id is passed as a one-element
        // collection.
        var body = await _context.AttachmentBodies.FindAsync([AttachmentId.Of(request.AttachmentId)], cancellationToken);

        if (body is null)
        {
            // The new body is both added to the context and passed to AssignBodyData, so the
            // attachment references the same tracked instance.
            body = AttachmentBody.Create(request.AttachmentId, request.Body);
            await _context.AttachmentBodies.AddAsync(body, cancellationToken);
            attachment.AssignBodyData(body, request.Body);
        }
        else
        {
            attachment.AssignBodyData(body, request.Body);
        }

        // Optionally update FileName to match uploaded file name.
        if (!string.IsNullOrWhiteSpace(request.FileName))
        {
            // A null or whitespace-only name keeps the current file name.
            attachment.UpdateFileName(request.FileName);
        }

        return Unit.Value;
    }
}

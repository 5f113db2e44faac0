/*
 * Domain event added by Attachment.Delete, carrying only the id of the attachment being deleted.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Attachments.Events;

public class AttachmentDeletedDomainEvent(AttachmentId attachmentId) : DomainEvent
{
    public AttachmentId AttachmentId { get; } = attachmentId;
}

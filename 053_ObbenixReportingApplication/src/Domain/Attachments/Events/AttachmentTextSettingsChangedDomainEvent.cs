/*
 * Domain event added by Attachment.UpdateTextSettings, carrying the attachment id and the new
 * title, subtitle and description JSON strings exactly as passed in.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Attachments.Events;

public class AttachmentTextSettingsChangedDomainEvent(AttachmentId attachmentId, string title, string subTitle, string description) : DomainEvent
{
    public AttachmentId AttachmentId { get; } = attachmentId;
    public string Title { get; } = title;
    public string SubTitle { get; } = subTitle;
    public string Description { get; } = description;
}

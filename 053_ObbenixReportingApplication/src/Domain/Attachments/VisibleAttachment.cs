/*
 * Tenant-specific view of an attachment that keeps its own title, subtitle and description next to
 * the attachment and tenant ids. Create sets every field; UpdateTitles replaces the three texts
 * together and leaves the ids unchanged.
 */
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Attachments;

public class VisibleAttachment
{
    public AttachmentId AttachmentId { get; private set; }
    public TenantId TenantId { get; private set; }
    public string Title { get; private set; } = string.Empty;
    public string SubTitle { get; private set; } = string.Empty;
    public string Description { get; private set; } = string.Empty;

    private VisibleAttachment() { }

    public static VisibleAttachment Create(AttachmentId attachmentId, TenantId tenantId, string title, string subTitle, string description)
    {
        return new VisibleAttachment
        {
            AttachmentId = attachmentId,
            TenantId = tenantId,
            Title = title,
            SubTitle = subTitle,
            Description = description
        };
    }

    /// <summary>
    /// Changes here don't touch the Attachment itself, and no domain event is recorded.
    /// </summary>
    public void UpdateTitles(string title, string subTitle, string description)
    {
        Title = title;
        SubTitle = subTitle;
        Description = description;
    }
}

/*
 * An attachment entry in a report job. It adds only the attachment id to the shared item state and
 * sets its item type to Attachment through the base constructor.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.ReportJobs;

public class ReportJobAttachmentItem : ReportJobItem
{
    public AttachmentId AttachmentId { get; private set; } = default!;

    /// <summary>
    /// Each item gets a fresh random id. The description is assigned directly, so
    /// IsCustomDescription stays false.
    /// </summary>
    internal ReportJobAttachmentItem(AttachmentId attachmentId, int orderNumber, LocalizedString itemDescription, bool autoRefresh) : base(ReportJobItemType.Attachment)
    {
        Id = ReportJobItemId.Of(Guid.NewGuid());
        AttachmentId = attachmentId;
        SetOrderNumber(orderNumber);
        Description = itemDescription;
        AutoRefresh = autoRefresh;
    }

    private ReportJobAttachmentItem() : base(ReportJobItemType.Attachment)
    {

    }

    /// <summary>
    /// Copies the attachment reference, order, description, auto-refresh flag and name under a new
    /// id. IsCustomDescription is not copied, so the clone's flag is false.
    /// </summary>
    public override ReportJobItem Clone()
    {
        var cloned = new ReportJobAttachmentItem(AttachmentId, OrderNumber, Description, AutoRefresh);
        cloned.SetName(Name);
        return cloned;
    }
}

/*
 * Holds the state that report items and attachment items share: id, fixed item type, order number,
 * name, description, owning job id and auto-refresh flag. The two static factories are how code
 * outside the assembly obtains items, because both subclass constructors are internal. Clone is
 * left to each subclass so it can copy its own reference.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.ReportJobs;

public abstract class ReportJobItem
{
    public ReportJobItemId Id { get; protected set; } = default!;

    public ReportJobItemType ItemType { get; private set; }

    /// <summary>
    /// This is set by the caller; the class does not check it for uniqueness or range.
    /// </summary>
    public int OrderNumber { get; private set; }

    public void SetOrderNumber(int orderNumber)
    {
        OrderNumber = orderNumber;
    }

    public LocalizedString Description { get; protected set; } = default!;
    public LocalizedString Name { get; protected set; } = default!;

    public void SetName(LocalizedString name)
    {
        Name = name;
    }


    /// <summary>
    /// This is the only path that marks a description as custom. Descriptions passed to the
    /// subclass constructors leave the flag false.
    /// </summary>
    public void SetDescription(LocalizedString description)
    {
        Description = description;
        IsCustomDescription = true;
    }

    public ReportJobId ReportJobId { get; private set; } = default!;

    public bool IsCustomDescription { get; private set; }

    public void SetReportJobId(ReportJobId reportJobId)
    {
        ReportJobId = reportJobId;
    }

    public bool AutoRefresh { get; protected set; }

    public void SetAutoRefresh(bool autoRefresh)
    {
        AutoRefresh = autoRefresh;
    }


    private ReportJobItem()
    {
    }

    /// <summary>
    /// Each subclass passes its own type here, and it cannot change afterwards.
    /// </summary>
    protected ReportJobItem(ReportJobItemType itemType)
    {
        ItemType = itemType;
    }

    public static ReportJobReportItem CreateReport(ReportId reportId, Preset preset, PresetId reportPresetId, int orderNumber, ReportType reportType, LocalizedString itemDescription, bool autoRefresh)
    {
        return new ReportJobReportItem(reportId, preset, reportPresetId, orderNumber, reportType, itemDescription, autoRefresh);
    }

    
    public static ReportJobAttachmentItem CreateAttachment(AttachmentId attachmentId, int orderNumber, LocalizedString itemDescription, bool autoRefresh)
    {
        return new ReportJobAttachmentItem(attachmentId, orderNumber, itemDescription, autoRefresh);
    }
    /// <summary>
    /// Each implementation returns a new instance with a new item id.
    /// </summary>
    public abstract ReportJobItem Clone();
}

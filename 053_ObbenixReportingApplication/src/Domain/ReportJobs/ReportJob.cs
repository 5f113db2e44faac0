/*
 * Holds a tenant's report job: localized title, subtitle, description and category, plus a private
 * list of report items and attachment items. Outside the class, the list changes only through
 * AddItem, RemoveItem and ClearItems. Clone builds a new job with Create and fills it with a clone
 * of each item, while the three Remove methods pick items by type and id and drop each one through
 * RemoveItem.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.ReportJobs;

public class ReportJob
{
    private IList<ReportJobItem> _items;

    /// <summary>
    /// Starts with an empty list, so an instance built without Create can still take items.
    /// </summary>
    private ReportJob()
    {
        _items = new List<ReportJobItem>();
    }

    public ReportJobId Id { get; set; } = default!;
    public TenantId TenantId { get; set; } = default!;
    public LocalizedString Title { get; set; } = default!;
    public LocalizedString SubTitle { get; set; } = default!;
    public LocalizedString Description { get; set; } = default!;
    public LocalizedString Category { get; set; } = default!;
    public static ReportJob Create(ReportJobId id, TenantId tenantId, LocalizedString title, LocalizedString subTitle, LocalizedString description, LocalizedString category)
    {
        return new ReportJob
        {
            Id = id,
            TenantId = tenantId,
            Title = title,
            SubTitle = subTitle,
            Description = description,
            Category = category,
            _items = new List<ReportJobItem>()
        };
    }

    public void RemoveItem(ReportJobItem item)
    {
        // ReportJobItem does not override Equals, so only the same instance is removed; an item
        // that is not in the list is ignored.
        _items.Remove(item);
    }

    public void AddItem(ReportJobItem item)
    {
        _items.Add(item);
    }

    public void ClearItems()
    {
        _items.Clear();
    }

    /// <summary>
    /// The copy keeps the tenant, subtitle, description and category, but takes the new id and
    /// title. Each item is replaced by its own Clone, so no item instance is shared between the two
    /// jobs.
    /// </summary>
    public ReportJob Clone(ReportJobId clonedReportJobId, LocalizedString newTitle)
    {
        var cloned = Create(
            clonedReportJobId,
            TenantId,
            newTitle,
            SubTitle,
            Description,
            Category);

        cloned._items = new List<ReportJobItem>(_items.Select(x => x.Clone()));
        return cloned;
    }

    public void RemoveReport(ReportId reportId)
    {
        // ToArray collects the matches first, because removing from the List while the lazy query
        // is still walking it would throw.
        var reportItems = _items
            .OfType<ReportJobReportItem>()
            .Where(x => x.ReportId == reportId)
            .ToArray();

        foreach (var item in reportItems)
        {
            RemoveItem(item);
        }
    }

    public void RemovePreset(PresetId presetId)
    {
        // Only report items carry a preset, so attachments are never touched here. Every report
        // item using the preset is removed, not just the first.
        var reportItems = _items
            .OfType<ReportJobReportItem>()
            .Where(x => x.PresetId == presetId)
            .ToArray();

        foreach (var item in reportItems)
        {
            RemoveItem(item);
        }
    }

    public void RemoveAttachment(AttachmentId attachmentId)
    {
        var attachmentItems = _items
            .OfType<ReportJobAttachmentItem>()
            .Where(x => x.AttachmentId == attachmentId)
            .ToArray();

        foreach (var item in attachmentItems)
        {
            RemoveItem(item);
        }
    }
}

using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.ExportImport;

/// <summary>
/// Pure assembly of a <see cref="ReportJob"/> aggregate plus its <see cref="ReportJobItem"/> children
/// from the imported DTOs. No persistence, no I/O — safe for unit tests.
/// </summary>
public static class ReportJobImportAssembler
{
    /// <summary>
    /// Builds the aggregate and its items from imported DTOs, in the order of <paramref name="items"/>.
    /// </summary>
    public static AssembledReportJob Build(
        IReadOnlyList<ReportJobItemImport> items,
        ReportJobId newReportJobId,
        TenantId tenantId,
        LocalizedString title,
        LocalizedString? subTitle,
        LocalizedString? description,
        LocalizedString category)
    {
        // The aggregate is created before any item so each item can be attached through AddItem as
        // it is built.
        var reportJob = ReportJob.Create(
            id: newReportJobId,
            tenantId: tenantId,
            title: title,
            subTitle: subTitle,
            description: description,
            category: category);

        var createdItems = new List<ReportJobItem>();

        foreach (var item in items)
        {
            ReportJobItem reportJobItem;

            // Only Attachment takes the attachment branch; every other item type is built as a
            // Report, so ReportId and ReportType must be non-null for those.
            if (item.ItemType == ReportJobItemType.Attachment)
            {
                reportJobItem = ReportJobItem.CreateAttachment(
                    attachmentId: item.AttachmentId,
                    orderNumber: item.OrderNumber,
                    itemDescription: item.Description,
                    autoRefresh: item.AutoRefresh);
            }
            else
            {
                // A default preset satisfies the required-preset-on-Report factory without introducing
                // a new concept: the source file has no preset data.
                var defaultPreset = ReportJobPreset.CreateDefault();
                reportJobItem = ReportJobItem.CreateReport(
                    reportId: item.ReportId!,
                    preset: defaultPreset,
                    reportPresetId: defaultPreset.PresetId,
                    orderNumber: item.OrderNumber,
                    reportType: item.ReportType!,
                    itemDescription: item.Description,
                    autoRefresh: item.AutoRefresh);
            }

            // The description is also passed to the factory; this call re-applies it only when the
            // import marks it as custom.
            if (item.IsCustomDescription)
                reportJobItem.SetDescription(item.Description);

            reportJobItem.SetName(item.Name);
            // Items are added in input order; OrderNumber is taken from the import as is, not
            // recomputed.
            reportJob.AddItem(reportJobItem);
            createdItems.Add(reportJobItem);
        }

        // The returned list holds the same item instances added to the aggregate, so callers can
        // persist them separately.
        return new AssembledReportJob(reportJob, createdItems);
    }
}

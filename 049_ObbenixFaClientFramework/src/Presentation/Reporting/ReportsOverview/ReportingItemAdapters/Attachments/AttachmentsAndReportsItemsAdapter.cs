/*
 * Supplies the tiles for an overview that mixes attachments and reports. Both lists are fetched
 * with the same cancellation token, and reports are first filtered by a system attachment template
 * gate that depends on debug mode. The mapped tiles are then merged and sorted by title. Category
 * administration and the toolbar stay hidden, because both observables emit only false.
 */
using System.Reactive.Linq;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters.Attachments
{
    public class AttachmentsAndReportsItemsAdapter : ReportingItemsAdapterBase
    {
        private IAttachmentsService AttachmentsService => this.GetRequiredService<IAttachmentsService>();
        private IReportService ReportService => this.GetRequiredService<IReportService>();

        protected override IObservable<bool> OnGetIsCategoryAdministrationVisibleObservable()
            => Observable.Return(false);

        protected override async Task<IReadOnlyList<ReportingTileItemBaseViewModel>?> OnGetItems(CancellationToken cancellation)
        {
            var attachments = await AttachmentsService.GetAttachments(cancellationToken: cancellation);
            // Requested only after the attachments call returns, so a cancellation or exception in
            // the first call means the reports are never requested.
            var unfilteredReports = await ReportService.GetAllReports(cancellationToken: cancellation);
            var reports = SystemAttachmentTemplateGate.FilterReportList(unfilteredReports, Context.IsDebugMode);

            var attachmentItems = MapperHelper.MapAttachments(this, attachments);
            var reportItems = MapperHelper.MapReports(this, reports);

            var newItems = new List<ReportingTileItemBaseViewModel>();
            // OrderBy is a stable sort, so when titles are equal, attachment tiles keep their
            // place ahead of report tiles.
            newItems.AddRange(attachmentItems.Concat(reportItems).OrderBy(x => x.Title));

            return newItems;
        }

        protected override IObservable<bool> OnGetToolbarVisibleObservable()
            => Observable.Return(false);
    }
}

/*
 * Lists the default reports. Its true default-view flag is passed to the create-report dialog, and
 * category administration is visible only while the context is in debug mode. It does not opt into
 * server update notifications.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using static ReactiveUI.WhenAnyMixin;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Reports
{
    internal class DefaultReportItemsAdapter : ReportsItemsBaseAdapter
    {
        /// <summary>
        /// Read by the base CreateReport and passed to the create-report properties blade.
        /// </summary>
        protected override bool IsDefaultView => true;
   
        protected override Task<IReadOnlyList<ReportDto>> OnGetReports(IReportService reportService, CancellationToken cancellationToken)
        {
            return reportService.GetDefaultReports(null, null, cancellationToken);
        }

        protected override IObservable<bool> OnGetIsCategoryAdministrationVisibleObservable()
        {
            // Emits the current IsDebugMode value and then each change, so visibility follows
            // debug mode live; the Select passes each value through unchanged.
            return Context.WhenAnyValue(x => x.IsDebugMode).Select(x => x);
        }
    }
}

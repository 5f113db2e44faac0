/*
 * Lists custom reports. It opts into the server's reports-updated notifications handled by the
 * base adapter, and it always shows category administration. It also reloads the list when report
 * settings change. Each reload goes through the base refresh command with a null argument, like
 * the base class's other triggers.
 */
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Reports
{
    internal class CustomReportItemsAdapter : ReportsItemsBaseAdapter
    {
        /// <summary>
        /// True makes the base activation subscribe to the reports-updated notification stream and
        /// its reconnect signal.
        /// </summary>
        protected override bool SubscribeToReportsUpdatedNotification => true;

        protected override Task<IReadOnlyList<ReportDto>> OnGetReports(IReportService reportService,
            CancellationToken cancellationToken)
        {
            // Both filter arguments are left null, and the token is passed through so a cancelled
            // refresh stops the request.
            return reportService.GetCustomReports(null, null, cancellationToken);
        }

        protected override IObservable<bool> OnGetIsCategoryAdministrationVisibleObservable()
        {
            // A constant true observable, so category administration is always visible for custom
            // reports, regardless of debug mode.
            return Observable.Return(true);
        }

        protected override void OnWhenParentActivated(CompositeDisposable disposable)
        {
            // Call the base first so its message and notification subscriptions join the same
            // activation disposable as the one added here.
            base.OnWhenParentActivated(disposable);

            // When anything regarding report settings changes reload the list (e.g. tenants assigned, printer changed,...)
            MessageBus.Current.Listen<ReportSettingsChangedMessage>(MessageContract)
                .Select(_ => (string) null)
                .InvokeCommand(ThrottleRefreshCommand)
                .DisposeWith(disposable);
        }
    }
}

/*
 * Shared base for report tile adapters. OnGetItems fetches reports through the subclass's
 * OnGetReports, filters them with the system-attachment gate according to debug mode, and maps
 * them to tile view models. On parent activation it tracks the create permission and reloads
 * through ThrottleRefreshCommand on report-created, tenant-assigned and import messages.
 * Subclasses can opt in to server notifications as well. CreateCommand is enabled by the report
 * license and opens the create blade for the active tile.
 */
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.CreateReport;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters;
using Obbenix.Fa.Rest.Client.Services;
using Obbenix.Fa.Rest.Client.Services.Reporting;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.DI;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Reports
{
    public abstract class ReportsItemsBaseAdapter : ReportingItemsAdapterBase
    {
        [Reactive]
        public nint OwnerHandle { get; set; }

        [Reactive]
        public bool CreateAccessed { get; private set; }

        /// <summary>
        /// The throttle window in milliseconds for notification bursts. A refresh fires only after
        /// 1000 ms pass with no new notification, so notifications at 0, 400 and 900 ms produce one
        /// refresh at about 1900 ms.
        /// </summary>
        private static int RefreshThrottlePeriod = 1000;

        public ReactiveCommand<Unit, Unit> CreateCommand { get; }

        protected virtual bool SubscribeToReportsUpdatedNotification => false;

        protected virtual bool IsDefaultView => false;

        protected abstract Task<IReadOnlyList<ReportDto>> OnGetReports(IReportService reportService,
            CancellationToken cancellationToken);

        /// <summary>
        /// Resolved from the service provider on every access instead of being cached in a field.
        /// </summary>
        private IReportService ReportService => this.GetRequiredService<IReportService>();

        public ReportsItemsBaseAdapter()
        {
            // Can execute only while the context reports a license, and it re-evaluates when
            // HasReportLicense changes. It is disposed with the adapter's own Disposables, not the
            // activation set, so it outlives deactivation.
            CreateCommand = ReactiveCommand
                .CreateFromTask(CreateReport, Context.WhenAnyValue(x => x.HasReportLicense))
                .HandleExceptions(this, true)
                .DisposeWith(Disposables);
        }

        protected override void OnWhenParentActivated(CompositeDisposable disposables)
        {
            base.OnWhenParentActivated(disposables);

            // Updates CreateAccessed each time the permission observable emits, until the parent
            // deactivates.
            ObservableHasPermissionFor("reporting.reports.create")
                .Subscribe(x => CreateAccessed = x)
                .DisposeWith(disposables);

            // When a report was created, reload the list.
            MessageBus.Current.Listen<ReportCreatedMessage>(MessageContract)
                .Select(_ => (string) null)
                .InvokeCommand(ThrottleRefreshCommand)
                .DisposeWith(disposables);

            // When something changes in the report tenants, reload the list.
            MessageBus.Current.Listen<ReportTenantAssignedMessage>(MessageContract)
                .Select(_ => (string) null)
                .InvokeCommand(ThrottleRefreshCommand)
                .DisposeWith(disposables);

            // Only subclasses that override the flag to true, such as the custom reports adapter,
            // resolve the notification client.
            if (SubscribeToReportsUpdatedNotification)
            {
                var notificationClient = this.GetRequiredService<INotificationClient<ReportsUpdatedNotification>>();

                // When something changed, reload the list.
                notificationClient.NotificationsStream
                    .Throttle(TimeSpan.FromMilliseconds(RefreshThrottlePeriod))
                    .Select(_ => (string) null)
                    .InvokeCommand(ThrottleRefreshCommand)
                    .DisposeWith(disposables);

                // When the notification is reconnected, reload the list.
                notificationClient.Connected
                    .Select(_ => (string)null)
                    .InvokeCommand(ThrottleRefreshCommand)
                    .DisposeWith(disposables);
            }

            // Listen is called without MessageContract here, so it receives messages sent on the
            // default contract, unlike the contract-scoped listeners above.
            MessageBus.Current.Listen<ImportReportsMessage>()
                .Select(_ => (string)null)
                .InvokeCommand(ThrottleRefreshCommand)
                .DisposeWith(disposables);
        }

        protected override IObservable<bool> OnGetToolbarVisibleObservable()
        {
            // The toolbar is hidden for every report adapter that does not override this.
            return Observable.Return(false);
        }

        protected override async Task<IReadOnlyList<ReportingTileItemBaseViewModel>> OnGetItems(
            CancellationToken cancellation)
        {
            // The cancellation token reaches the subclass fetch so a superseded refresh can stop.
            var reports = await OnGetReports(ReportService, cancellation);

            // The gate decides which reports stay in the list, based on debug mode; the filtered
            // list replaces the fetched one before mapping.
            reports = SystemAttachmentTemplateGate.FilterReportList(reports, Context.IsDebugMode);

            return MapperHelper.MapReports(this, reports);
        }

        private async Task CreateReport(CancellationToken cancellationToken)
        {
            // The active item is cast to a generic tile type; when it is something else the cast
            // yields null and no dialog opens, because the create dialog needs the report item.
            var viewModel = ActiveItem as ReportingTileItemBaseViewModel<Report.ReportItemViewModel>;
            if (viewModel is null)
                return;
            // The command's cancellation token is not forwarded to the blade. IsDefaultView tells
            // the dialog whether it was opened from the default list.
            await SideBladePropertiesHelper.OpenCreateReportProperties(this, viewModel.ViewModel, IsDefaultView);
        }
    }
}

/*
 * Page listing the VAT report periods of the current fiscal year. RefreshVatReportsCommand fetches
 * them and feeds VatReports, and a subscription rebuilds the tile model's items from the regular
 * and custom periods. Every tile action command, VAT-updated notifications, tenant and fiscal-year
 * changes, and Refresh all re-run that same command, so the list is reloaded after each of them.
 * The constructor wires these subscriptions first and then starts the first load through
 * ExecInitCommand.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatReport;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Rest.Client.Services;
using Obbenix.Fa.Rest.Client.Services.Vats;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;

public class VatReportListViewModel : NavigationFramePageViewModel
{
    private readonly ObservableAsPropertyHelper<VatReportListDto> _vatReports;

    private IVatReportService VatReportService => this.GetRequiredService<IVatReportService>();
    private INotificationClient<VatUpdatedNotification> NotificationService =>
        this.GetRequiredService<INotificationClient<VatUpdatedNotification>>();

    public VatReportTileControlViewModel TileModel { get; }
    public LinksTileControlViewModel LinksTileModel { get; set; }
    public VatReportListDto VatReports => _vatReports.Value;
    public ReactiveCommand<Unit, VatReportListDto> RefreshVatReportsCommand { get; private set; }

    protected override bool AutoInitialize => false;
    public override string PermissionKey => "vat.report.return";

    public VatReportListViewModel(NavigationFrameViewModel vm)
        : base(vm)
    {
        // Initialized stays false until a fetch returns. It is set after the await, so a fetch
        // that throws leaves it false.
        Initialized = false;
        HeaderTitle = VatLocalization.VatControl_Vat;
        HeaderSubtitle = VatLocalization.VatReport_Returns;
        ImageName = "Image";

        RefreshVatReportsCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                // The fiscal year bounds are read on each execution, so after a fiscal-year change
                // the next run queries the new range. DateOnly.FromDateTime drops the time part.
                var result = await VatReportService.GetVatReportPeriods(
                    DateOnly.FromDateTime(Context.CurrentFiscalYear.DateFrom),
                    DateOnly.FromDateTime(Context.CurrentFiscalYear.DateUntil),
                    CancellationToken
                );

                Initialized = true;

                return result;
            })
            .HandleExceptions(this, true, true);

        // VatReports is null until the first result arrives. The WhereNotNull below skips that
        // initial value.
        _vatReports = RefreshVatReportsCommand
            .ToProperty(this, x => x.VatReports)
            .DisposeWith(_disposables);

        TileModel = this.CreateViewModel<VatReportTileControlViewModel>();
        LinksTileModel = this.CreateViewModel<LinksTileControlViewModel>();

        // A result with no regular and no custom periods is ignored, so the tiles keep showing the
        // previous list instead of being cleared.
        this.WhenAnyValue(x => x.VatReports)
            .WhereNotNull()
            .Where(x => x.Periods.Any() || x.CustomPeriods.Any())
            .Subscribe(x =>
            {
                // The old items are held back and disposed only after the new list is assigned, so
                // bindings move to the new tiles first. Example: 3 regular and 1 custom period
                // produce 4 tile items, in that order.
                var old = TileModel.Items;
                TileModel.Items = x.Periods
                    .Concat(x.CustomPeriods)
                    .Select(item => new VatReportTileItemViewModel(vm, item))
                    .ToList();

                foreach (var s in old) s.Dispose();
            })
            .DisposeWith(_disposables);

        // When a tile command emits, the list is fetched again to show the changed state.
        // InvokeCommand checks CanExecute, so a trigger that arrives while a fetch is running is
        // skipped.
        TileModel.LockCommand
            .InvokeCommand(RefreshVatReportsCommand)
            .DisposeWith(_disposables);

        TileModel.UnlockCommand
            .InvokeCommand(RefreshVatReportsCommand)
            .DisposeWith(_disposables);

        TileModel.ExportCommand
            .InvokeCommand(RefreshVatReportsCommand)
            .DisposeWith(_disposables);

        TileModel.DeleteCommand
            .InvokeCommand(RefreshVatReportsCommand)
            .DisposeWith(_disposables);

        TileModel.CreateCompoundTransactionCommand
            .InvokeCommand(RefreshVatReportsCommand)
            .DisposeWith(_disposables);

        TileModel.CreatePayableInvoiceCommand
            .InvokeCommand(RefreshVatReportsCommand)
            .DisposeWith(_disposables);

        if (LinksTileModel.Tiles == null)
        {
            LinksTileModel.Tiles = [];
        }

        // Runs the first load after all the wiring above is in place, so its result reaches
        // VatReports and the tiles.
        ExecInitCommand(RefreshVatReportsCommand).DisposeWith(Disposables);
    }

    /// <summary>
    /// Subscriptions made here go into the activation's disposables, so notifications, tenant
    /// changes and fiscal-year changes trigger reloads only while the page is active.
    /// </summary>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // subscribe to VatUpdated notifications
        NotificationService.NotificationsStream
            .Select(_ => Unit.Default)
            .InvokeCommand(RefreshVatReportsCommand)
            .DisposeWith(disposables);

        SubscribeToFiscalYearChanging(disposables);
        SubscribeToTenantChanging(disposables);
    }

    protected override void OnTenantChanging(Tenant? tenant)
    {
        base.OnTenantChanging(tenant);

        // A page that is not activated skips the reload here.
        if (IsModelActivated)
        {
            RefreshVatReportsCommand.Execute().Subscribe().DisposeWith(Disposables);
        }
    }

    protected override void OnFiscalYearChanging(FiscalYear fiscalYear)
    {
        base.OnFiscalYearChanging(fiscalYear);

        if (IsModelActivated)
        {
            RefreshVatReportsCommand.Execute().Subscribe().DisposeWith(Disposables);
        }
    }

    public override void Refresh()
    {
        // Public reload entry point. Its subscription goes to _disposables, while the tenant and
        // fiscal-year reloads add theirs to Disposables.
        RefreshVatReportsCommand.Execute().Subscribe().DisposeWith(_disposables);
    }
}

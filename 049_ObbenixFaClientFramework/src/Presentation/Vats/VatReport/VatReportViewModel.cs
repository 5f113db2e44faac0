/*
 * Shows one VAT report as HTML and keeps its lock, export and delete state in step with the tile
 * item it was opened from. The report comes either as a locked report fetched by id or as one
 * computed for a date range. The constructor copies the tile's state, borrows its lock, unlock and
 * delete commands, builds the other commands and queues the refresh command as the init command.
 * Refreshing writes server results into both this view model and the tile. Activation subscribes
 * the other direction, from tile to page, and also wires the previous-period selector and server
 * notifications to a refresh.
 */
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using Obbenix.Fa.Rest.Client.Services;
using Obbenix.Fa.Rest.Client.Services.Vats;

using Obbenix.Fa.Client.Framework.DI;
using System.Reactive.Disposables;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatReport;

public class VatReportViewModel : NavigationFramePageViewModel
{
    private readonly VatReportTileItemViewModel _tileItem;
    /// <summary>
    /// Set on the first run of the refresh command. After that, a tenant or fiscal year change
    /// closes the page instead of reloading it.
    /// </summary>
    private bool _inited;
    /// <summary>
    /// True only while the refresh sets the selector's SelectedId. The selector subscription in
    /// OnWhenActivated skips changes made then, so a server-driven change does not feed back into
    /// SetPreviousPeriodsCommand and start another refresh.
    /// </summary>
    private bool _syncingFromServer;

    private IVatReportService VatReportService => this.GetRequiredService<IVatReportService>();
    
    [Reactive]
    public VatReportDto? HtmlVatReport { get; private set; }

    public ReactiveCommand<Unit, Unit> CloseCommand { get; }
    public Action? CloseAction { get; set; }
    
    public ReactiveCommand<Unit, Unit> PrintCommand { get; private set; }
    public ReactiveCommand<IFileDialogService,Unit> ExportCommand { get; private set; }
    public ReactiveCommand<Unit, Unit>? RefreshVatReportsCommand { get; private set; }
    
    public ReactiveCommand<Unit, Unit> LockCommand { get; }
    public ReactiveCommand<Unit, Unit> UnlockCommand { get; }
    public ReactiveCommand<Unit, Unit> LockUnlockCommand { get; }
    public ReactiveCommand<Unit, Unit> DeleteCommand { get; }
    
    public VatReportTransactionViewModel TransactionViewModel { get; private set; }
    public ReactiveCommand<Unit, Unit> CreateCompoundTransactionCommand => TransactionViewModel.CreateCompoundTransactionCommand;
    public ReactiveCommand<Unit, Unit> CreatePayableInvoiceCommand =>  TransactionViewModel.CreatePayableInvoiceCommand;
    
    public DateOnly DateFrom { get; }
    public DateOnly DateUntil { get; }
    
    public bool IsCustom { get; private set; }
    
    [Reactive] public Guid? VatReportId { get; private set; }
    [Reactive] public Guid? TransactionId { get; private set; }
    [Reactive] public bool IsLocked { get; private set; }
    [Reactive] public bool CanLock { get; private set; }
    [Reactive] public bool CanUnlock { get; private set; }
    [Reactive] public bool CanExport { get; private set; }
    [Reactive] public bool CanDelete { get; private set; }
    
    [Reactive] public bool ShowCreateTransaction { get; private set; }
    
    protected override bool AutoInitialize => false;
    protected override bool IsSubscribeToFiscalYearChanging => true;
    protected override bool IsSubscribeToTenantChanging => true;
    
    [Reactive] public bool? SubtractPreviousVatReports { get; private set; }
    
    public VatPreviousPeriodsViewModel VatPreviousPeriodsViewModel { get; } = new();

    public VatReportViewModel(NavigationFrameViewModel frameVm, VatReportTileItemViewModel tileItem)
        : base(frameVm)
    {
        _tileItem = tileItem;
        Initialized = false;
        
        TransactionViewModel = tileItem.TransactionViewModel;
        
        HeaderTitle = VatLocalization.VatControl_Vat;
        // A tile titled Q1 gives the title, a space, then the year. A null or empty title gives
        // the year alone, with no leading space.
        HeaderSubtitle = (!string.IsNullOrEmpty(tileItem.Title) ? tileItem.Title + " " : string.Empty) + tileItem.Year;
        HeaderDescription = VatLocalization.VatReport_Description_Return;
        ImageName = "Image";
        DateFrom = tileItem.DateFrom;
        DateUntil = tileItem.DateUntil;

        VatReportId = tileItem.VatReportId;
        IsLocked = tileItem.IsLocked;
        IsCustom = tileItem.IsCustom;
        CanLock = tileItem.CanLock;
        CanUnlock = tileItem.CanUnlock;
        CanExport = tileItem.CanExport;
        CanDelete = tileItem.CanDelete;
        ShowCreateTransaction = tileItem.ShowCreateTransaction;
        TransactionId = tileItem.TransactionId;

        SubtractPreviousVatReports = tileItem.SubtractPreviousVatReports;
        
        LockCommand = tileItem.LockCommand;
        UnlockCommand = tileItem.UnlockCommand;
        DeleteCommand = tileItem.DeleteTransactionCommand;
        // When locked the toggle follows CanUnlock, otherwise it follows CanLock. For example,
        // IsLocked true with CanUnlock false disables it even if CanLock is true.
        var canLockUnlock = this.WhenAnyValue(x => x.IsLocked, x => x.CanLock, x => x.CanUnlock,
            (isLocked, canLock, canUnlock) => isLocked ? canUnlock : canLock);
        
        // IsLocked is read at execution time, and the tile's own command is run, so its outcome
        // reaches this page through the tile subscriptions.
        LockUnlockCommand = ReactiveCommand.CreateFromObservable(() =>
            IsLocked ? UnlockCommand.Execute() : LockCommand.Execute(), canLockUnlock);
        
        // Falls back to disposing this view model when the view has not assigned CloseAction.
        CloseCommand = ReactiveCommand.Create(() => (CloseAction ?? Dispose)());
        RefreshVatReportsCommand = ReactiveCommandExtentions.HandleExceptions(ReactiveCommand.CreateFromTask(async () =>
        {
            // Set before any await, so a load that throws still counts as initialized for the
            // tenant and fiscal year handlers.
            _inited = true;

            VatReportDto vatReportDto;
            
            // A known report id loads the stored locked report, and the date range and subtract
            // flag are not sent. Without an id the report is computed for DateFrom to DateUntil,
            // passing SubtractPreviousVatReports even when it is null.
            if (VatReportId.HasValue)
            {
                vatReportDto = await VatReportService.GetLockedHtmlVatReport(VatReportId.Value, CancellationToken);
            }
            else
            {
                vatReportDto = await VatReportService.GetHtmlVatReport(DateFrom, DateUntil, SubtractPreviousVatReports, CancellationToken);
            }
            
            IsLocked = vatReportDto.IsLocked;
            CanLock = vatReportDto.CanLock;
            CanUnlock = vatReportDto.CanUnlock;
            CanExport = vatReportDto.CanExport;
            CanDelete = vatReportDto.CanDelete;
            SubtractPreviousVatReports = vatReportDto.SubtractPreviousVatReports;

            // Mirrors the server state onto the tile. TransactionId is written only here, and the
            // page's TransactionId follows through the tile subscription while the page is active.
            _tileItem.IsLocked = vatReportDto.IsLocked;
            _tileItem.CanLock = vatReportDto.CanLock;
            _tileItem.CanUnlock = vatReportDto.CanUnlock;
            _tileItem.CanExport = vatReportDto.CanExport;
            _tileItem.CanDelete = vatReportDto.CanDelete;
            _tileItem.TransactionId = vatReportDto.TransactionId;
            _tileItem.SubtractPreviousVatReports = vatReportDto.SubtractPreviousVatReports;

            _syncingFromServer = true;
            // 1 stands for subtracting previous reports and 2 for not. The flag around this
            // assignment stops the selector subscription from reacting to it.
            VatPreviousPeriodsViewModel.SelectedId = vatReportDto.SubtractPreviousVatReports ? 1 : 2;
            _syncingFromServer = false;

            // Assigned after every flag has been updated, so print and PDF only become possible
            // once the matching lock state is in place.
            HtmlVatReport = vatReportDto;                
            Initialized = true;
        }), this);

        // Previous-period choices can be changed only while the report is unlocked.
        var vatPeriodsCanExecute = this.WhenAnyValue(x => x.IsLocked).Select(x => !x);
        
        ChangeSubtractPreviousVatReportsCommand = ReactiveCommandExtentions.HandleExceptions(
            ReactiveCommand.Create(() =>
            {
                // A null value counts as false, so the first toggle from null gives true. This
                // only flips the property and does not reload the report.
                SubtractPreviousVatReports = !(SubtractPreviousVatReports ?? false);
            }, vatPeriodsCanExecute),
            this);

        // Stores the choice on both the page and the tile, then awaits a full refresh so the
        // unlocked report is recomputed with it.
        SetPreviousPeriodsCommand = ReactiveCommandExtentions.HandleExceptions(
            ReactiveCommand.CreateFromTask<bool>(async deducted =>
            {
                SubtractPreviousVatReports = deducted;
                _tileItem.SubtractPreviousVatReports = deducted;
                await RefreshVatReportsCommand.Execute();
            }, vatPeriodsCanExecute),
            this);
        
        
        // Enabled only once a report is loaded and the view has supplied PrintAction. Either one
        // being null keeps the command disabled.
        var printCanExecute = this
            .WhenAnyValue(x => x.HtmlVatReport, x=>x.PrintAction)
            .WhereNotNull()
            .Select(x=>x.Item1!=null && x.Item2!=null);
        
        PrintCommand = ReactiveCommandExtentions.HandleExceptions(ReactiveCommand.Create(() => PrintAction?.Invoke(),
            printCanExecute), this);
        
        var showPopupCanExecute = this
            .WhenAnyValue(x => x.HtmlVatReport, x=>x.ShowPdfAction)
            .WhereNotNull()
            .Select(x=>x.Item1!=null && x.Item2!=null);
        
        // If no ShowPdfAction is set when the command runs, it completes at once with a completed
        // task.
        ShowPopupPdfCommand = ReactiveCommand.CreateFromTask(() => ShowPdfAction?.Invoke() ?? Task.CompletedTask,
            showPopupCanExecute);
        
        // The can-execute signal is IsLocked itself, so export is offered only for a locked
        // report. A missing report id makes the command return without exporting.
        var exportIsLocked = this.WhenAnyValue(x => x.IsLocked);
        ExportCommand = ReactiveCommandExtentions.HandleExceptions(ReactiveCommand.CreateFromTask<IFileDialogService>(
            async dialog =>
            {
                if (!VatReportId.HasValue)
                    return;
                
                await VatReportExportHelper.ExportXml(this, VatReportId.Value, DateUntil, dialog, CancellationToken);
            }, exportIsLocked), this);

        // Runs the first load through the base init path, and the subscription lives as long as
        // the view model.
        ExecInitCommand(RefreshVatReportsCommand)
            .DisposeWith(Disposables);
    }
    
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // Each non-null selection from the selector runs SetPreviousPeriodsCommand with the
        // selected value. Selections made while syncing from the server are ignored.
        VatPreviousPeriodsViewModel
            .WhenAnyValue(x => x.SubtractPreviousVatReports)
            .WhereNotNull()
            .Where(_ => !_syncingFromServer)
            .SelectMany(value => SetPreviousPeriodsCommand.Execute(value!.Value))
            .Subscribe()
            .DisposeWith(disposables);

        // Each of the following subscriptions copies one tile property onto the page.
        // DistinctUntilChanged means a value that did not change is not pushed again, for example
        // after a refresh has already written it to both sides.
        _tileItem.WhenAnyValue(x => x.IsLocked)
            .DistinctUntilChanged()
            .Subscribe(x => IsLocked = x)
            .DisposeWith(disposables);

        _tileItem.WhenAnyValue(x => x.VatReportId)
            .DistinctUntilChanged()
            .Subscribe(x => VatReportId = x)
            .DisposeWith(disposables);

        _tileItem.WhenAnyValue(x => x.CanLock)
            .DistinctUntilChanged()
            .Subscribe(x => CanLock = x)
            .DisposeWith(disposables);

        _tileItem.WhenAnyValue(x => x.CanUnlock)
            .DistinctUntilChanged()
            .Subscribe(x => CanUnlock = x)
            .DisposeWith(disposables);

        _tileItem.WhenAnyValue(x => x.CanExport)
            .DistinctUntilChanged()
            .Subscribe(x => CanExport = x)
            .DisposeWith(disposables);

        _tileItem.WhenAnyValue(x => x.CanDelete)
            .DistinctUntilChanged()
            .Subscribe(x => CanDelete = x)
            .DisposeWith(disposables);

        _tileItem.WhenAnyValue(x => x.TransactionId)
            .DistinctUntilChanged()
            .Subscribe(x => TransactionId = x)
            .DisposeWith(disposables);

        _tileItem.WhenAnyValue(x => x.ShowCreateTransaction)
            .DistinctUntilChanged()
            .Subscribe(x => ShowCreateTransaction = x)
            .DisposeWith(disposables);

        // Keeps the selector's locked state in line with the page and redraws its pills on every
        // change, including the first value.
        this.WhenAnyValue(x => x.IsLocked)
            .Subscribe(isLocked =>
            {
                VatPreviousPeriodsViewModel.IsLocked = isLocked;
                VatPreviousPeriodsViewModel.RefreshPills();
            })
            .DisposeWith(disposables);
        
        // Each VAT update notification triggers a reload. InvokeCommand skips it while the refresh
        // command cannot execute.
        NotificationService.NotificationsStream
            .Select(_ => Unit.Default)
            .InvokeCommand(RefreshVatReportsCommand!)
            .DisposeWith(disposables);
    }

    /// <summary>
    /// Before the first refresh a tenant switch simply loads the report. After it, the page is
    /// closed, because its data belonged to the previous tenant.
    /// </summary>
    protected override void OnTenantChanging(Tenant tenant)
    {
        base.OnTenantChanging(tenant);
        (_inited ? CloseCommand : RefreshVatReportsCommand)!.Execute()
            .Subscribe()
            .DisposeWith(Disposables);
    }

    /// <summary>
    /// Same rule as for tenant changes: reload if never loaded, otherwise close.
    /// </summary>
    protected override void OnFiscalYearChanging(FiscalYear fiscalYear)
    {
        base.OnFiscalYearChanging(fiscalYear);
        (_inited ? CloseCommand : RefreshVatReportsCommand)!.Execute()
            .Subscribe()
            .DisposeWith(Disposables);
    }
    
    protected override void OnDisposing()
    {
        base.OnDisposing();
        // The selector view model is created and owned here, so it is disposed along with the
        // page.
        VatPreviousPeriodsViewModel.Dispose();
    }
    
    private INotificationClient<VatUpdatedNotification> NotificationService => this.GetRequiredService<INotificationClient<VatUpdatedNotification>>();
    
    /// <summary>
    /// Assigned by the view. Together with a loaded report, it enables PrintCommand.
    /// </summary>
    [Reactive] public Action? PrintAction { get; set; }
    
    /// <summary>
    /// Assigned by the view. Together with a loaded report, it enables ShowPopupPdfCommand.
    /// </summary>
    [Reactive] public Func<Task>? ShowPdfAction { get; set; }
    public ReactiveCommand<Unit, Unit> ShowPopupPdfCommand { get; private set; }
    public ReactiveCommand<Unit, Unit> ChangeSubtractPreviousVatReportsCommand { get; private set; }
    public ReactiveCommand<bool, Unit> SetPreviousPeriodsCommand { get; private set; }

    public string? TempPdfPath { get; set; }
}

/*
 * Wraps one report item as an overview tile and exposes the commands a user runs on it: preview,
 * design, localize, assign to tenants, export, favorite, settings, delete and clone. Most commands
 * are created lazily, gated by a Can flag on the wrapped item and passed through HandleExceptions.
 * The constructor keeps the item's context flags in step with the parent model's debug mode,
 * report license and tenant. Permission results arrive through OnPermissionsHandled and set the
 * Accessed flags. Favoriting, deleting and cloning send a message to the rest of the overview
 * after the service call returns.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Common.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.EditLocalization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Obbenix.Fa.Rest.Client.Services.Reporting.UserReportPreferences;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Reports;

public class ReportTileItemViewModel : ReportingTileItemBaseViewModel<ReportItemViewModel>, IClonableTileControlItemViewModel
{
    /// <summary>
    /// Each command field stays null until its property is first read, when the ??= in that
    /// property creates the command and caches it here for later reads.
    /// </summary>
    private ReactiveCommand<Unit, Unit>? _previewCommand;
    private ReactiveCommand<Unit, Unit>? _designCommand;
    private ReactiveCommand<Unit, Unit>? _localizeCommand;
    private ReactiveCommand<Unit, Unit>? _assignToTenantsCommand;
    private ReactiveCommand<IFileDialogService, Unit>? _exportCommand;

    /// <summary>
    /// These properties resolve the service again on every read instead of holding a reference.
    /// </summary>
    private IUserReportPreferencesService UserReportPreferencesService => this.GetRequiredService<IUserReportPreferencesService>();
    private IDialogService DialogService => this.GetRequiredService<IDialogService>();
    private IReportService ReportService => this.GetRequiredService<IReportService>();
    private IReportDesignService ReportEngineService => this.GetRequiredService<IReportDesignService>();
    private ReportHelperService ReportHelperService => this.GetRequiredService<ReportHelperService>();

    /// <summary>
    /// No can-execute observable is given, so preview is always enabled; the open command runs the
    /// same PreviewItem method.
    /// </summary>
    public ReactiveCommand<Unit, Unit> PreviewCommand => _previewCommand ??= ReactiveCommand
        .CreateFromTask(PreviewItem)
        .HandleExceptions(this);

    /// <summary>
    /// WhenAnyValue on ViewModel.CanDesign makes the command's CanExecute follow that flag as the
    /// wrapped item changes.
    /// </summary>
    public ReactiveCommand<Unit, Unit> DesignCommand => _designCommand ??= ReactiveCommand
        .CreateFromTask(DesignTask, this.WhenAnyValue(x => x.ViewModel.CanDesign))
        .HandleExceptions(this);

    public ReactiveCommand<Unit, Unit> LocalizeCommand => _localizeCommand ??= ReactiveCommand
        .Create(EditLocalization, this.WhenAnyValue(x => x.ViewModel.CanLocalize))
        .HandleExceptions(this);

    public ReactiveCommand<Unit, Unit> AssignToTenantsCommand => _assignToTenantsCommand ??= ReactiveCommand
        .CreateFromTask(AssignToTenantsTask, this.WhenAnyValue(x => x.ViewModel.CanAssignTenants))
        .HandleExceptions(this);

    /// <summary>
    /// The caller passes the file dialog service as the command parameter, and ExportTask forwards
    /// it to the export helper.
    /// </summary>
    public ReactiveCommand<IFileDialogService, Unit> ExportCommand => _exportCommand ??= ReactiveCommand
        .CreateFromTask<IFileDialogService>(ExportTask, this.WhenAnyValue(x => x.ViewModel.CanExport))
        .HandleExceptions(this);

    public override string EntityId
    {
        // The "N" format gives the id as 32 hex digits with no hyphens or braces. The getter
        // always derives it from the wrapped item, so a value written through the setter is never
        // returned here.
        get => ViewModel.Id.ToString("N");
        protected set => base.EntityId = value;
    }

    public nint OwnerHandle { get; set; }

    [Reactive]
    public bool DesignAccessed { get; protected set; }

    [Reactive]
    public bool AssignAccessed { get; protected set; }

    [Reactive]
    public bool LocalizeAccessed { get; protected set; }

    protected override string OpenPermission => "reporting.reports.open";
    protected override string ClonePermission => "reporting.reports.clone";
    protected override string PropertiesPermission => "reporting.reports.properties";
    protected override string DeletePermission => "reporting.reports.delete";
    protected override string ExportPermission => "reporting.reports.export";

    public ReportTileItemViewModel(ReportItemViewModel viewModel, CategoryItem category, string name, string text, string description, bool isDefault)
        : base(viewModel, category, name, text, description, isDefault)
    {
        // Rebuilds the context subscription whenever ParentModel changes. WhereNotNull skips a
        // null parent, and Switch drops the previous parent's observable, so only the current
        // parent's debug mode, license and tenant drive ApplyContext.
        this.WhenAnyValue(x => x.ParentModel)
            .WhereNotNull()
            .Select(parent => parent.WhenAnyValue(
                x => x.Context.IsDebugMode,
                x => x.Context.HasReportLicense,
                x => x.Context.CurrentTenant))
            .Switch()
            .Subscribe(ctx =>
            {
                var (isDebugMode, hasReportLicense, tenant) = ctx;
                // Assigning to tenants is only allowed when a tenant other than Tenant.None is
                // current.
                var canAssignToTenant = tenant != Tenant.None;
                // IsAdmin is read at the moment one of the three observed values fires, so a
                // change to IsAdmin alone does not reapply the context.
                var isAdmin = ParentModel!.IsAdmin;

                ViewModel.ApplyContext(isDebugMode, hasReportLicense, canAssignToTenant, isAdmin);
            })
            .DisposeWith(Disposables);
    }

    /// <summary>
    /// Base handling runs first, then each flag is set from whether its key appears in the granted
    /// permissions.
    /// </summary>
    protected override void OnPermissionsHandled(PermissionKey[] permissions)
    {
        base.OnPermissionsHandled(permissions);
        DesignAccessed = HasPermissionFor(permissions, "reporting.reports.design");
        AssignAccessed = HasPermissionFor(permissions, "reporting.reports.assign");
        LocalizeAccessed = HasPermissionFor(permissions, "reporting.reports.localize");
    }

    protected override ReactiveCommand<Unit, Unit>? OnCreateFavoritesCommand()
    {
        return ReactiveCommand.CreateFromTask(FavoritesTask)
            .HandleExceptions(this);
    }

    protected override ReactiveCommand<Unit, Unit>? OnCreateOpenCommand()
    {
        return ReactiveCommand.CreateFromTask(PreviewItem)
            .HandleExceptions(this);
    }

    protected override ReactiveCommand<Unit, Unit>? OnCreateSettingsCommand()
    {
        return ReactiveCommand
            .CreateFromTask(SettingsTask, ViewModel.WhenAnyValue(x => x.CanSettings))
            .HandleExceptions(this);
    }

    protected override ReactiveCommand<Unit, bool>? OnCreateDeleteCommand()
    {
        return ReactiveCommand.CreateFromTask<bool>(DeleteReport, ViewModel.WhenAnyValue(x => x.CanDelete))
            .HandleExceptions(this);
    }

    /// <summary>
    /// The command returns the new report's id and title, which the subscription below uses.
    /// </summary>
    protected override ReactiveCommand<Unit, CloneResult>? OnCreateCloneCommand()
    {
        var cloneCommand = ReactiveCommand.CreateFromTask(CloneReport, ViewModel.WhenAnyValue(x => x.CanClone))
            .HandleExceptions(this);

        // After each successful clone, the overview is told to refresh its tiles and the
        // properties side blade opens for the new report, not the source one.
        cloneCommand
            .Subscribe(async x =>
            {
                // send report settings changed message to overview to refresh the tiles
                this.SendMessage(new ReportSettingsChangedMessage(ViewModelId, x.Id));

                // open properties sideblade
                await SideBladePropertiesHelper.OpenReportProperties(this, x.Id, x.Title);
            })
            .DisposeWith(Disposables);
        return cloneCommand;
    }

    /// <summary>
    /// Navigates to the localization editor with the wrapped item set as the report to edit.
    /// </summary>
    private void EditLocalization()
    {
        var editReportLocalization = this.CreateViewModel<EditReportLocalizationViewModel>(owner: false);
        editReportLocalization.ReportItem = ViewModel;

        this.NavigateModel(editReportLocalization);
    }

    private async Task ExportTask(IFileDialogService dialog, CancellationToken ct)
    {
        await ReportHelperService.ExportReports(ViewModel, false, dialog, ct);
    }

    private async Task AssignToTenantsTask()
    {
        // The using declaration disposes the assignment view model once the modal has closed and
        // the method returns.
        using var assignReportTenants = this.CreateViewModel<AssignReportTenantsViewModel>(owner: false);
        assignReportTenants.ReportItem = ViewModel;

        await this.ShowModalSettings(assignReportTenants);
    }

    private async Task SettingsTask()
    {
        await SideBladePropertiesHelper.OpenReportProperties(this, ViewModel.Id, ViewModel.Title);
    }

    /// <summary>
    /// The current Favorite value decides whether to add or remove. It is flipped and the message
    /// sent only after the service call completes, so a failed call leaves the flag unchanged and
    /// sends nothing.
    /// </summary>
    private async Task FavoritesTask(CancellationToken cancellationToken)
    {
        var isFavorite = Favorite;

        if (isFavorite)
        {
            await UserReportPreferencesService.RemoveFromFavorites(ViewModel.Id, cancellationToken);
        }
        else
        {
            await UserReportPreferencesService.AddToFavorites(ViewModel.Id, cancellationToken);
        }

        Favorite = !isFavorite;

        this.SendMessage(new FavoritesChangedMessage(ViewModelId));
    }

    /// <summary>
    /// Loads the report options and data, opens the designer with them, then uploads the body the
    /// designer returns. The data and the stream are disposed when the method ends, after the
    /// upload.
    /// </summary>
    private async Task DesignTask(CancellationToken cancellationToken)
    {
        // Phase 1: Collect data
        var notificationManager = this.GetRequiredService<INotificationManager>();
        var report = ViewModel;

        var reportOptionData = await ReportHelperService.GetReportOptionData(report.Title, report.Id, report.ReportOptionsId, cancellationToken);

        notificationManager.Send(new NotificationMessage(ReportingLocalization.Preparing_report_data_for_report));
        using var reportData = await ReportHelperService.GetReportData(reportOptionData, cancellationToken);

        // Phase 2: Open the designer with the collected data
        var context = this.GetRequiredService<ICurrentContextAcessor>().AppContext;
        // The designer gets the regional code of the current localization as its culture.
        var cultureInfo = context.CurrentLocalization.RegionalCode;
        using var stream = await ReportEngineService.Design(notificationManager, cultureInfo, report, reportData, cancellationToken);

        // Phase 3: Upload the designed report body back to the Rest Service
        await ReportService.UpdateReportBody(report.Id, stream, cancellationToken);
    }

    private Task PreviewItem(CancellationToken cancellationToken)
    {
        // Requires ParentModel to be set. The preview view model is created synchronously and
        // navigated to, so the task is already complete when returned.
        var vm = ParentModel!.CreateViewModel(() => new ReportConfigurePreviewViewModel(ViewModel), owner: false);
        this.NavigateModel(vm);

        return Task.CompletedTask;
    }

    private async Task<bool> DeleteReport(CancellationToken cancellationToken)
    {
        // If the user declines the confirmation, false is returned and no service call or message
        // happens.
        if (!DeleteItemConfirmationDialogHelper.ShowLight(DialogService, ReportingLocalization.Report, ViewModel.Title))
        {
            return false;
        }

        // In debug mode the report is removed outright; otherwise it is only unassigned.
        if (Context.IsDebugMode)
        {
            await ReportService.RemoveReport(ViewModel.Id, cancellationToken);
        }
        else
        {
            await ReportService.UnassignReport(ViewModel.Id, cancellationToken);
        }

        // The deletion message carries the report id so the overview can drop the matching tile.
        this.SendMessage(new ReportDeletedMessage(ViewModelId, ViewModel.Id));

        return true;
    }

    private async Task<CloneResult> CloneReport(CancellationToken cancellationToken)
    {
        // The new id is generated here and passed to the service, but the result uses the id the
        // service returns.
        var newReportId = Guid.NewGuid();
        var clonedReport = await ReportService.CloneReport(ViewModel.Id, newReportId, cancellationToken);

        return new CloneResult(
            clonedReport.Id,
            LocalizedString.CreateFrom(clonedReport.Title).Text,
            CloneType.Report);
    }

    /// <summary>
    /// The copy shares the same wrapped ViewModel instance and copies Image and Favorite. The
    /// Accessed flags and cached commands are not copied; the new tile starts without them.
    /// </summary>
    public TileControlItemViewModel Clone()
    {
        return new ReportTileItemViewModel(ViewModel, Category, Title, SubTitle,
            Description, IsDefault)
        {
            Image = Image,
            Favorite = Favorite
        };
    }
}

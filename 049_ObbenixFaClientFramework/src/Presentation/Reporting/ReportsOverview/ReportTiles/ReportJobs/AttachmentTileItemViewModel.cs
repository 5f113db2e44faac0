/*
 * Presents one report attachment as a tile in the reporting overview and wires each tile action to
 * its service call or dialog: export, assign to tenants, properties, favorite toggle, open,
 * server-side duplicate and delete. The base class asks for each command through the
 * OnCreate…Command overrides, and the permission keys below decide which actions are allowed.
 * Services are resolved on every access rather than cached. Favorite and delete changes are
 * announced on the message bus so other views can refresh.
 */
using System.Reactive;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Common.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
using Obbenix.Fa.Rest.Client.Services.Reporting.UserPreferences;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.ReportJobs;

/// <summary>
/// Wraps an AttachmentItemViewModel; ViewModel.Id is the key that every service call and message
/// uses.
/// </summary>
public class AttachmentTileItemViewModel : ReportingTileItemBaseViewModel<AttachmentItemViewModel>, IClonableTileControlItemViewModel
{
    private ReactiveCommand<IFileDialogService, Unit> _exportCommand;
    private ReactiveCommand<Unit, Unit> _assignToTenantsCommand;
    [Reactive] public bool AssignEnabled { get; protected set; }

    protected override string OpenPermission => "reporting.attachments.open";

    protected override string ClonePermission => "reporting.attachments.duplicate";

    protected override string PropertiesPermission => "reporting.attachments.properties";

    protected override string DeletePermission => "reporting.attachments.delete";

    protected override string ExportPermission => "reporting.attachments.export";

    private IUserAttachmentPreferencesService UserAttachmentPreferencesService => this.GetRequiredService<IUserAttachmentPreferencesService>();

    private IAttachmentsService AttachmentsService => this.GetRequiredService<IAttachmentsService>();

    private IReportJobService ReportJobService => this.GetRequiredService<IReportJobService>();

    protected Framework.Dialogs.IDialogService DialogService => this.GetRequiredService<Framework.Dialogs.IDialogService>();

    /// <summary>
    /// Built on first access and reused after that; the caller supplies the file dialog as the
    /// command parameter.
    /// </summary>
    public ReactiveCommand<IFileDialogService, Unit> ExportCommand => _exportCommand ??= ReactiveCommand.CreateFromTask<IFileDialogService>(ExportTask)
        .HandleExceptions(this);

    /// <summary>
    /// Can execute only while Context.HasReportLicense is true, and it re-evaluates whenever that
    /// flag changes.
    /// </summary>
    public ReactiveCommand<Unit, Unit> AssignToTenantsCommand => _assignToTenantsCommand ??= ReactiveCommand.CreateFromTask(AssignToTenantsTask, Context.WhenAnyValue(x => x.HasReportLicense))
        .HandleExceptions(this);

    public override string EntityId
    {
        // Always derives the id from the attachment, formatted with "N"; a value written through
        // the setter goes to the base and is not read back here.
        get => ViewModel.Id.ToString("N");
        protected set => base.EntityId = value;
    }

    private ReportHelperService ReportHelperService => this.GetRequiredService<ReportHelperService>();

    public AttachmentTileItemViewModel(AttachmentItemViewModel viewModel, CategoryItem category, string name, string text, string description, bool favorite)
        : base(viewModel, category, name, text, description, isDefault: false)
    {
        Image = "ReportAttachment";
        Favorite = favorite;
    }

    protected override void OnPermissionsHandled(PermissionKey[] permissions)
    {
        // Runs the base handling first so the standard action flags are set before the extra
        // assign flag is added.
        base.OnPermissionsHandled(permissions);

        AssignEnabled = HasPermissionFor(permissions, "reporting.attachments.assign");
    }

    protected override ReactiveCommand<Unit, Unit> OnCreateFavoritesCommand()
    {
        return ReactiveCommand.CreateFromTask(FavoritesTask)
            .HandleExceptions(this);
    }

    protected override ReactiveCommand<Unit, Unit> OnCreateOpenCommand()
    {
        return ReactiveCommand.Create(Open)
            .HandleExceptions(this);
    }

    protected override ReactiveCommand<Unit, Unit> OnCreateSettingsCommand()
    {
        return ReactiveCommand.CreateFromTask(SettingsTask)
            .HandleExceptions(this);
    }

    protected override ReactiveCommand<Unit, CloneResult> OnCreateCloneCommand()
    {
        return ReactiveCommand.CreateFromTask<CloneResult>(Clone)
            .HandleExceptions(this);
    }

    protected override ReactiveCommand<Unit, bool> OnCreateDeleteCommand()
    {
        return ReactiveCommand.CreateFromTask<bool>(Delete)
            .HandleExceptions(this);
    }

    private async Task ExportTask(IFileDialogService dialog, CancellationToken ct)
    {
        await ReportHelperService.ExportAttachment(ViewModel.Id, ViewModel.Title, dialog, ct);
    }

    private async Task AssignToTenantsTask()
    {
        // The dialog view model is disposed once the modal returns.
        using var vm = this.CreateViewModel<AssignAttachmentTenantsViewModel>();
        vm.AttachmentItem = ViewModel;
        await this.ShowModalSettings(vm);
    }

    private async Task SettingsTask()
    {
        await SideBladePropertiesHelper.OpenAttachmentProperties(this, ViewModel.Id, ViewModel.Title);
    }

    private async Task FavoritesTask(CancellationToken cancellationToken)
    {
        // Toggles the current state: for example, Favorite true gives newFav false, which calls
        // RemoveFromFavorites.
        var newFav = !Favorite;

        if (!newFav)
        {
            await UserAttachmentPreferencesService.RemoveFromFavorites(ViewModel.Id, cancellationToken);
        }
        else
        {
            await UserAttachmentPreferencesService.AddToFavorites(ViewModel.Id, cancellationToken);
        }

        // Set only after the service call succeeds; if it throws, Favorite keeps its old value and
        // no message is sent.
        Favorite = newFav;

        this.SendMessage(new FavoritesChangedMessage(ViewModelId));
    }

    private void Open()
    {
        // The second constructor argument is passed as false.
        var vm = this.CreateViewModel(() => new AttachmentConfigureViewModel(ViewModel, false));

        this.NavigateModel(vm);
    }

    private async Task<CloneResult> Clone(CancellationToken cancellationToken)
    {
        // The copy is made by the server, and the result carries the new id and title rather than
        // this tile's.
        var dto = await AttachmentsService.CloneAttachment(ViewModel.Id, cancellationToken);

        return new CloneResult(dto.Id, dto.Title, CloneType.Attachment);
    }

    private async Task<bool> Delete(CancellationToken cancellationToken)
    {
        var dialogVm = new ConfirmationWithListDialogViewModel(DialogService);
        var ReportJobs = await ReportJobService.GetReportJobsByAttachment(ViewModel.Id, cancellationToken);

        // If the attachment is used by any report jobs, the confirmation lists them sorted by
        // title; otherwise a short confirmation naming the attachment is shown.
        if (ReportJobs.Count > 0)
        {
            if (!dialogVm.Show(string.Empty,
                    string.Format(ReportingLocalization.Delete_attachment_0, ViewModel.Title),
                    ReportingLocalization.Attachment_used_in_report_jobs,
                    ReportJobs.OrderBy(e => e.Title).Select(e => new DialogEntityItem(e.Id.ToString(), e.Title))))
            {
                // Cancelling either dialog returns false before any service call, so nothing is
                // removed.
                return false;
            }
        }
        else if (!DeleteItemConfirmationDialogHelper.ShowLight(DialogService, ReportingLocalization.Attachment,
                     ViewModel.Title, 420))
        {
            return false;
        }

        // In debug mode the attachment is deleted; otherwise it is only unassigned.
        if (Context.IsDebugMode)
        {
            await AttachmentsService.DeleteAttachment(ViewModel.Id, cancellationToken);
        }
        else
        {
            await AttachmentsService.UnassignAttachment(ViewModel.Id, cancellationToken);
        }

        // Sends both this view model's id and the attachment id so listeners can find the tile to
        // remove.
        this.SendMessage(new AttachmentDeletedMessage(ViewModelId, ViewModel.Id));

        return true;
    }

    /// <summary>
    /// Makes a local copy of the tile that shares the same attachment view model. Object and Id are
    /// copied across because the constructor does not set them.
    /// </summary>
    public TileControlItemViewModel Clone()
    {
        return new AttachmentTileItemViewModel(ViewModel, Category, Title, SubTitle, Description, Favorite)
        {
            Object = Object,
            Id = Id
        };
    }
}

/*
 * Tile entry for one report job in the reporting overview, wrapping a ReportJobItemViewModel. The
 * base class is configured through overrides: permission keys per action and factory methods that
 * build the favorites, open, settings, clone and delete commands. ExportCommand is built lazily
 * here. Each command's work is done by a private task: calling report job or preference services,
 * showing a confirmation dialog, navigating or opening a side blade. Services are resolved through
 * GetRequiredService on every property access rather than being stored.
 */
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
using Obbenix.Fa.Rest.Client.Services.Reporting.UserPreferences;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.ReportJobs;

public class ReportJobTileItemViewModel : ReportingTileItemBaseViewModel<ReportJobItemViewModel>
{
    private IUserReportJobPreferencesService UserReportJobPreferencesService => this.GetRequiredService<IUserReportJobPreferencesService>();
    private IReportJobService ReportJobService => this.GetRequiredService<IReportJobService>();
    private IDialogService DialogService => this.GetRequiredService<IDialogService>();

    private ReportHelperService ReportHelperService => this.GetRequiredService<ReportHelperService>();

    /// <summary>
    /// Created on first access and then cached. The caller supplies the file dialog service as the
    /// command parameter.
    /// </summary>
    private ReactiveCommand<IFileDialogService, Unit> _exportCommand;
    public ReactiveCommand<IFileDialogService, Unit> ExportCommand =>
        _exportCommand ??= ReactiveCommand.CreateFromTask<IFileDialogService>(ExportTask)
            .HandleExceptions(this);

    /// <summary>
    /// The getter always derives the id from ViewModel.Id in "N" format and ignores any value
    /// stored through the setter.
    /// </summary>
    public override string EntityId
    {
        get => ViewModel.Id.ToString("N");
        protected set => base.EntityId = value;
    }

    /// <summary>
    /// Permission keys follow the pattern "reporting.reportjobs.&lt;action&gt;" for open,
    /// duplicate, properties, delete and export.
    /// </summary>
    protected override string OpenPermission => "reporting.reportjobs.open";

    protected override string ClonePermission => "reporting.reportjobs.duplicate";

    protected override string PropertiesPermission => "reporting.reportjobs.properties";

    protected override string DeletePermission => "reporting.reportjobs.delete";

    protected override string ExportPermission => "reporting.reportjobs.export";


    public ReportJobTileItemViewModel(ReportJobItemViewModel viewModel, CategoryItem category, string name, string text, string description) :
        base(viewModel, category, name, text, description, false)
    {
        // Sets the image key for the tile.
        Image = "ReportJob";
    }

    protected override ReactiveCommand<Unit, Unit> OnCreateFavoritesCommand()
    {
        return ReactiveCommand.CreateFromTask(FavoritesTask)
            .HandleExceptions(this);
    }
    protected override ReactiveCommand<Unit, Unit> OnCreateOpenCommand()
    {
        return ReactiveCommand
            .CreateFromTask(OpenReportJob)
            .HandleExceptions(this);
    }

    protected override ReactiveCommand<Unit, Unit> OnCreateSettingsCommand()
    {
        return ReactiveCommand
            .CreateFromTask(SettingsTask)
            .HandleExceptions(this);
    }

    protected override ReactiveCommand<Unit, CloneResult> OnCreateCloneCommand()
    {
        return ReactiveCommand
            .CreateFromTask(CloneJob)
            .HandleExceptions(this);
    }


    protected override ReactiveCommand<Unit, bool> OnCreateDeleteCommand()
    {
        return ReactiveCommand
            .CreateFromTask(DeleteJob)
            .HandleExceptions(this);
    }

    #region Tasks

    private async Task ExportTask(IFileDialogService dialog, CancellationToken ct)
    {
        await ReportHelperService.ExportReportJob(ViewModel.Id, ViewModel.Title, dialog, ct);
    }

    private async Task FavoritesTask(CancellationToken cancellationToken)
    {
        // Favorite is read before the await. If the service call throws, Favorite is not flipped
        // and no message is sent. For example, when true, the job is removed from favorites and
        // Favorite becomes false.
        var value = Favorite;
        if(value)
        {
            await UserReportJobPreferencesService.RemoveFromFavorites(ViewModel.Id, cancellationToken);
        }
        else
        {
            await UserReportJobPreferencesService.AddToFavorites(ViewModel.Id, cancellationToken);
        }

        Favorite = !value;

        // Broadcast only after the service call and the flag change have both succeeded.
        this.SendMessage(new FavoritesChangedMessage(this.ViewModelId));
    }

    /// <summary>
    /// Runs synchronously and returns a completed task.
    /// </summary>
    private Task OpenReportJob(CancellationToken cancellationToken)
    {
        bool? showDescription = null, showGrouping = null;

        // The description and grouping settings are taken over only when the parent is a
        // ModuleOverviewViewModel with a TileControlViewModel; otherwise both stay null.
        if(ParentModel is ModuleOverviewViewModel parent && parent.TileControlViewModel != null)
        {
            showDescription = parent.TileControlViewModel.ShowDescription;
            showGrouping = parent.TileControlViewModel.ShowGrouping;
        }

        var vm = this.CreateViewModel(() => new ReportJobViewModel(ViewModel, showDescription, showGrouping), false);

        this.NavigateModel(vm);
        return Task.CompletedTask;
    }

    private async Task<CloneResult> CloneJob(CancellationToken cancellationToken)
    {
        // The id of the copy is generated on the client and handed to the service together with
        // the source id.
        var id = Guid.NewGuid();
        var result = await ReportJobService.CloneReportJob(ViewModel.Id, id, cancellationToken);

        // The server's returned title is converted to its display text through LocalizedString.
        return new CloneResult(result.Id, LocalizedString.CreateFrom(result.Title).Text, CloneType.ReportJob);
    }

    private async Task<bool> DeleteJob(CancellationToken cancellationToken)
    {
        // If the user declines, it returns false without calling the service or sending a message.
        if(!DeleteItemConfirmationDialogHelper.ShowStrong(DialogService,
            ReportingLocalization.Report_job,
            ReportingLocalization.Report_job,
            ViewModel.Title,
            null,
            420))
        {
            return false;
        }

        await ReportJobService.RemoveReportJob(ViewModel.Id, cancellationToken);

        // The deleted job's id is sent only after RemoveReportJob succeeds, and only then is true
        // returned.
        this.SendMessage(new ReportJobDeletedMessage(this.ViewModelId, ViewModel.Id));
        return true;
    }

    /// <summary>
    /// Takes no cancellation token, so opening the properties side blade cannot be cancelled.
    /// </summary>
    private async Task SettingsTask()
    {
        await SideBladePropertiesHelper.OpenReportJobProperties(this, ViewModel.Id, ViewModel.Title);
    }

    #endregion
}

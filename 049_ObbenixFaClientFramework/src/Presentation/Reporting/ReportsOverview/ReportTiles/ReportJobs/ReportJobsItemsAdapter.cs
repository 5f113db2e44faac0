/*
 * Supplies the report job tiles for the reporting overview and the command that creates a new
 * report job. Items are fetched from the report job service and mapped to tiles. While the parent
 * is active, created, settings-changed and import messages trigger a throttled refresh. Creating a
 * job saves an empty job, announces it, then navigates to its editor and may open its properties.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.ReportJobs;

public class ReportJobsItemsAdapter : ReportingItemsAdapterBase
{
    [Reactive] public bool CreateAccessed { get; private set; }

    public ReactiveCommand<Unit, Unit> CreateCommand { get; }

    public ReportJobsItemsAdapter()
    {
        // Executable only while the context reports a report license; the command lives as long as
        // the adapter's Disposables.
        this.CreateCommand = ReactiveCommand.CreateFromTask(CreateReportJob, this.Context.WhenAnyValue(x => x.HasReportLicense))
            .HandleExceptions(this)
            .DisposeWith(this.Disposables);
    }

    protected override void OnWhenParentActivated(CompositeDisposable disposable)
    {
        base.OnWhenParentActivated(disposable);

        // All subscriptions in this method are tied to the given disposable, so disposing it ends
        // them together.
        ObservableHasPermissionFor("reporting.reportjobs.create").Subscribe(x => CreateAccessed = x).DisposeWith(disposable);

        // Converts the id to the same "N" format that tile EntityIds use before requesting a
        // refresh.
        MessageBus.Current.Listen<ReportJobCreatedMessage>(MessageContract)
            .Select(msg => msg.EntityId.ToString("N"))
            .InvokeCommand(ThrottleRefreshCommand).DisposeWith(disposable);

        MessageBus.Current.Listen<ReportJobSettingsChangedMessage>(MessageContract)
            .Select(msg => msg.ReportJobId.ToString("N"))
            .InvokeCommand(ThrottleRefreshCommand).DisposeWith(disposable);

        // Listens without the message contract and forwards null instead of an entity id.
        MessageBus.Current.Listen<ImportReportJobMessage>()
            .Select(msg => (string)null)
            .InvokeCommand(ThrottleRefreshCommand).DisposeWith(disposable);
    }

    protected override IObservable<bool> OnGetIsCategoryAdministrationVisibleObservable()
    {
        return Observable.Return(true);
    }

    protected override IObservable<bool> OnGetToolbarVisibleObservable()
    {
        return ObservableHasPermissionFor("reporting.reportjobs.create");
    }

    protected override async Task<IReadOnlyList<ReportingTileItemBaseViewModel>> OnGetItems(CancellationToken cancellation)
    {
        var reportJobService = this.GetRequiredService<IReportJobService>();
        // Loads every report job, with no filter, on each refresh.
        var reportJobs = await reportJobService.GetReportJobs(cancellationToken: cancellation);

        return MapperHelper.MapReportJobs(this, reportJobs);
    }

    private async Task CreateReportJob(CancellationToken cancellationToken)
    {
        // Creates the job with a new id and four empty localized strings; the user fills them in
        // afterwards.
        var dto = new CreateReportJobDto(Guid.NewGuid(),
            Rest.Client.Common.LocalizedStringDto.Empty,
            Rest.Client.Common.LocalizedStringDto.Empty,
            Rest.Client.Common.LocalizedStringDto.Empty,
            Rest.Client.Common.LocalizedStringDto.Empty);

        var reportJobService = this.GetRequiredService<IReportJobService>();
        var result = await reportJobService.CreateReportJob(dto, cancellationToken);

        // Announced before navigation, using the same message type this adapter listens to for
        // refreshes.
        this.SendMessage(new ReportJobCreatedMessage(ViewModelId, result.Id));

        var reportJobItem = MapperHelper.MapReportJob(result);

        bool? showDescription = null;
        bool? showGrouping = null;

        // The display options stay null unless the parent is a module overview that has a tile
        // control.
        if (ParentModel is BaseClasses.Module.ModuleOverviewViewModel { TileControlViewModel: not null} modul)
        {
            showDescription = modul.TileControlViewModel.ShowDescription;
            showGrouping = modul.TileControlViewModel.ShowGrouping;
        }

        var vm = this.CreateViewModel(() => new ReportJobViewModel(reportJobItem, showDescription, showGrouping));

        this.NavigateModel(vm);

        // Opens the properties panel only for a job with a non-empty id and only if the user holds
        // the properties permission.
        if (vm.JobId != Guid.Empty && HasPermissionFor("reporting.reportjobs.properties"))
        {
            await SideBladePropertiesHelper.OpenReportJobProperties(this, vm.JobId, vm.Name.ToString());
        }
    }
}

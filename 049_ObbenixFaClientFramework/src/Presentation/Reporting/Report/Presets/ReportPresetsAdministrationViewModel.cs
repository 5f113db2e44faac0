/*
 * Manages the presets of one report: it loads them from the report service, tracks one selected
 * preset by id and offers rename, configure, translate, delete and close actions on it. Guid.Empty
 * stands for "no selection". Every selection-dependent command and Can* flag is driven by one
 * observable that tests for a non-empty id. While the view model is active, it reloads the list
 * whenever a preset added, changed or deleted message arrives. A child overview view model is
 * rebuilt for each new non-null Report and follows the current selection.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Translate;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.OptionsOverivew;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report.Presets;

public class ReportPresetsAdministrationViewModel : InitializedViewModel
{
    /// <summary>
    /// Holds the current overview view model; assigning a new one disposes the previous one.
    /// </summary>
    private readonly SerialDisposable _reportOptionsOverviewDisposable;
    /// <summary>
    /// Receives each LoadCommand result; Presets reads its value.
    /// </summary>
    private ObservableAsPropertyHelper<ReportPresetModel[]>? _observablePresets;
    private ObservableAsPropertyHelper<bool>? _observableCanEdit;
    private ObservableAsPropertyHelper<bool>? _observableCanConfigure;
    private ObservableAsPropertyHelper<bool>? _observableCanTranslate;
    private ObservableAsPropertyHelper<bool>? _observableCanDelete;
    /// <summary>
    /// Resolved from the service provider on every access, not cached.
    /// </summary>
    private IReportOptionNavigator _reportOptionsNavigator => this.GetRequiredService<IReportOptionNavigator>();                        
    private IDialogService DialogService => this.GetRequiredService<IDialogService>();

    [Reactive] public bool EditMode { get; set; }
    public ReportPresetsAdministrationViewModel()
    {
        _reportOptionsOverviewDisposable = new SerialDisposable().DisposeWith(Disposables);
        // Starting with no selection leaves every selection-dependent command disabled and every
        // Can* flag false until a preset is chosen.
        SelectedPresetId = Guid.Empty;

        // LOAD
        LoadCommand = ReactiveCommand
            .CreateFromTask(LoadPresets)
            .HandleExceptions(this);

        // Presets takes the array returned by each completed load.
        _observablePresets = LoadCommand
            .ToProperty(
                this,
                x => x.Presets);

        // EDIT
        IObservable<bool> observableHasSelectedPreset = this.WhenAnyValue(x => x.SelectedPresetId).Select(x => x != Guid.Empty);
        // CanEdit, CanConfigure, CanTranslate, CanDelete and the canExecute of the four preset
        // commands all share this one observable, so they switch together.
        _observableCanEdit = observableHasSelectedPreset
            .ToProperty(
                this,
                x => x.CanEdit);

        EditPresetCommand = ReactiveCommand
            .CreateFromTask(
                RenamePreset,
                canExecute: observableHasSelectedPreset)
            .HandleExceptions(this);

        // CONFIGURE
        _observableCanConfigure = observableHasSelectedPreset
            .ToProperty(
                this,
                x => x.CanConfigure);

        ConfigurePresetCommand = ReactiveCommand
            .CreateFromTask(
                ConfigurePreset,
                canExecute: observableHasSelectedPreset)
            .HandleExceptions(this);

        // TRANSLATE
        _observableCanTranslate = observableHasSelectedPreset
            .ToProperty(
                this,
                x => x.CanTranslate);

        TranslatePresetCommand = ReactiveCommand
           .CreateFromTask(
               TranslatePreset,
               canExecute: observableHasSelectedPreset)
           .HandleExceptions(this);


        // DELETE
        _observableCanDelete = observableHasSelectedPreset
            .ToProperty(
                this,
                x => x.CanDelete);

        // This is the one command set up to show its errors; its bool result tells whether the
        // user confirmed and the preset was removed.
        DeletePresetCommand = ReactiveCommand
            .CreateFromTask(
                DeletePreset,
                canExecute: observableHasSelectedPreset)
            .HandleExceptions(this, showErrors: true);
        
        // CLOSE
        CloseCommand = ReactiveCommand
            .Create(() =>
            {   
                // Close and OK do the same thing: each sends a CloseMessage carrying this view
                // model's id.
                this.SendMessage(new CloseMessage(ViewModelId));
            })
            .HandleExceptions(this);

        // OK
        OkCommand = ReactiveCommand
            .Create(() =>
            {   
                this.SendMessage(new CloseMessage(ViewModelId));
            })
            .HandleExceptions(this);

        // Each new non-null Report gets its own overview view model; placing it in the serial
        // disposable first disposes the overview built for the previous report.
        this.WhenAnyValue(x => x.Report)
            .WhereNotNull()
            .Subscribe(delegate(ReportItemViewModel report)
            {
                ReportOptionsOverviewViewModel overviewVm = new(report);
                _reportOptionsOverviewDisposable.Disposable = overviewVm;
                ReportOptionsOverview = overviewVm;
            })
            .DisposeWith(Disposables);

        // WhenAnyValue emits the current value at once, so the overview's OptionId follows
        // SelectedPresetId from the start.
        this.WhenAnyValue(x => x.SelectedPresetId)
            .Subscribe(ApplyPresetSelectionToOverview)
            .DisposeWith(Disposables);
    }

    /// <summary>
    /// Fetches the preset's stored values and returns null when there are none. Otherwise it builds
    /// a TranslateViewModel filled with the preset's current name and the names of the report's
    /// other presets. Its OkCommand is wired to a command that renames the preset on the server and
    /// then sends a ReportPresetChangedMessage.
    /// </summary>
    public async Task<TranslateViewModel?> GenerateTranslateViewModel(Action<TranslateViewModel> configure)
    {
        ArgumentNullException.ThrowIfNull(Report);

        // Captured once so that the fetch and the later rename target the same preset even if the
        // selection changes in between.
        Guid presetId = SelectedPresetId;

        IReportPresetService reportPresetService = this.GetRequiredService<IReportPresetService>();

        ReportPresetDto? response = await reportPresetService.GetPresetValueDictionary(presetId, Context.CurrentFiscalYear.DateFrom, CancellationToken).ConfigureAwait(true);
        if (response is null)
        {
            return null;
        }

        List<ReportPresetNameWithIdDto> reportPresetNameWithIdDtos = await reportPresetService.GetLocalizedPresetsNamesForReport(Report.Id, CancellationToken);
        // The preset being edited is left out, so its own name is never among existingNames; a
        // preset with no name contributes an empty localized string.
        LocalizedString[] existingNames = reportPresetNameWithIdDtos
            .Where(x => x.PresetId != presetId)
            .Select(x => LocalizedString.CreateFrom(x.Name ?? LocalizedStringDto.Empty))
            .ToArray();

        TranslateViewModel vm = this.CreateViewModel(() => new TranslateViewModel(configure, existingNames), true);

        if (response.Name is not null)
        {
            // Copies the fetched name into the dialog's value only when the server returned one;
            // otherwise the dialog starts from its own default.
            vm.LocalizedString.CopyFrom(response.Name);
        }

        // Captured locally so the rename command uses this report even if Report changes before OK
        // is pressed.
        ReportItemViewModel report = Report;
        ReactiveCommand<Unit, Unit> renameCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                LocalizedString source = vm.LocalizedString;
                // The DTO is built from the four language fields in the order De, En, Fr, It.
                LocalizedStringDto nameDto = new(source.De, source.En, source.Fr, source.It);
                await reportPresetService.RenameReportPreset(report.Id, presetId, nameDto, CancellationToken);

                ReportPresetModel preset = new(presetId, nameDto.ToString(), false);
                ReportPresetChangedMessage message = new(ViewModelId, preset);
                this.SendMessage(message);
            })
            .HandleExceptions(this);
        // The rename command lives exactly as long as the translate view model.
        renameCommand.DisposeWith(vm.Disposables);

        // Each OK emission triggers one rename; when OkCommand is null nothing is wired and
        // confirming renames nothing.
        vm.OkCommand?
            .Select(static _ => Unit.Default)
            .InvokeCommand(renameCommand)
            .DisposeWith(vm.Disposables);

        return vm;
    }

    /// <summary>
    /// Everything subscribed here is tied to the activation lifetime and disposed on deactivation,
    /// so the reloads stop while the view is inactive.
    /// </summary>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // Execute returns a cold observable, so the Subscribe call is what starts the load.
        LoadCommand.Execute()
            .Subscribe()
            .DisposeWith(disposables);

        this.WhenAnyValue(x => x.SelectedPresetId)
            .Where(x => Presets is not null)
            .Subscribe(delegate(Guid selectedId)
            {
                // Marks only the model whose id matches as selected; Guid.Empty clears the flag on
                // all of them.
                foreach (ReportPresetModel report in Presets!) report.IsSelected = report.Id == selectedId;
            })
            .DisposeWith(disposables);

        // The added, changed and deleted messages each trigger a fresh load for this contract.
        MessageBus.Current.Listen<ReportPresetAddedMessage>(MessageContract)
            .Select(static _ => Unit.Default)
            .InvokeCommand(LoadCommand)
            .DisposeWith(disposables);

        MessageBus.Current.Listen<ReportPresetChangedMessage>(MessageContract)
            .Select(static _ => Unit.Default)
            .InvokeCommand(LoadCommand)
            .DisposeWith(disposables);

        MessageBus.Current.Listen<ReportPresetDeletedMessage>(MessageContract)
            .Select(static _ => Unit.Default)
            .InvokeCommand(LoadCommand)
            .DisposeWith(disposables);
    }
    #region Commands

    public ReactiveCommand<Unit, ReportPresetModel[]> LoadCommand { get; }
    public ReactiveCommand<Unit, Unit> EditPresetCommand { get; }
    public ReactiveCommand<Unit, Unit> TranslatePresetCommand { get; }
    public ReactiveCommand<Unit, Unit> ConfigurePresetCommand { get; }
    public ReactiveCommand<Unit, bool> DeletePresetCommand { get; }
    public ReactiveCommand<Unit, Unit> OkCommand { get; }
    public ReactiveCommand<Unit, Unit> CloseCommand { get; }
    #endregion

    #region Methods

    /// <summary>
    /// Clears Initialized during the fetch and sets it again in the finally block, so it is
    /// restored even when the service call throws. It keeps the selection only if the preset still
    /// exists and numbers the models 0, 1, 2… in the order the server returns them.
    /// </summary>
    private async Task<ReportPresetModel[]> LoadPresets()
    {
        ArgumentNullException.ThrowIfNull(Report);
        Initialized = false;
        try
        {

            IReportService reportService = this.GetRequiredService<IReportService>();
            ReportDto dto = await reportService.GetReport(Report.Id, CancellationToken).ConfigureAwait(true);

            // Example: if preset A is selected and the reloaded report no longer contains A, the
            // selection becomes Guid.Empty, which disables the preset commands.
            SelectedPresetId = SelectedPresetId == Guid.Empty
                ? Guid.Empty
                : dto.Presets.FirstOrDefault(x => x.PresetId == SelectedPresetId)?.PresetId ?? Guid.Empty;

            // The lambda captures this counter and the collection expression enumerates once, so n
            // presets get indexes 0 to n-1.
            int index = 0;
            return [.. dto.Presets.Select(x => new ReportPresetModel(x.PresetId, LocalizedString.CreateFrom(x.LocalizedPresetName), false)
            {
                IsSelected = SelectedPresetId == x.PresetId,
                Index = index++
            })];
        }
        finally
        {
            Initialized = true;
        }
    }

    /// <summary>
    /// Reloads before opening the dialog so it is built from a fresh list; if the load dropped the
    /// selected preset, the dialog receives Guid.Empty as the id.
    /// </summary>
    private async Task RenamePreset()
    {
        ArgumentNullException.ThrowIfNull(Report);
        await LoadCommand.Execute().ToTask(CancellationToken);

        using RenamePresetViewModel vm = this.CreateViewModel(() => new RenamePresetViewModel(SelectedPresetId, Report.Id, Presets), false);
        // The dialog view model is disposed by the using declaration once this awaited dialog
        // returns.
        await vm.ShowDialog(false);
    }

    private async Task TranslatePreset()
    {
        ArgumentNullException.ThrowIfNull(Report);
        Guid presetId = SelectedPresetId;

        // Leaves without opening anything when the preset has no stored values.
        if (await this
            .GetRequiredService<Rest.Client.Services.Reporting.ReportPresets.IReportPresetService>()
            .GetPresetValueDictionary(presetId, Context.CurrentFiscalYear.DateFrom, CancellationToken) is null) return;

        // The configure callback shows the translate view in a dialog titled with the report
        // title, or an empty string when Report is null.
        TranslateViewModel? vm = await GenerateTranslateViewModel(x => this
            .GetRequiredService<IDialogService>()
            .ShowDialog(x, ReportingLocalization.Edit_report_option, Report?.Title ?? string.Empty, new WindowsManagerOptions()));

        if (vm is null) return;

        bool dialogResult = false;
        // This OkCommand subscription lives only while TranslateCommand runs and is disposed in
        // the finally block.
        IDisposable? okSub = vm.OkCommand?.Subscribe(ok => dialogResult = ok);
        try
        {
            await vm.TranslateCommand
                .Execute()
                .ToTask(CancellationToken);
        }
        finally
        {
            okSub?.Dispose();
        }
    }
             
    private async Task ConfigurePreset()
    {
        ArgumentNullException.ThrowIfNull(Report);

        // ApplyOptionMessageContract is passed with a null-forgiving operator, so any null set on
        // the property reaches the options view model unchanged.
        BaseReportOptionsViewModel options = BaseReportOptionsViewModel.CreateFrom(
            Report, 
            SelectedPresetId, 
            messageContract: ApplyOptionMessageContract!);

        using ReportOptionsViewModel vm = this.CreateViewModel(() => new ReportOptionsViewModel(Report, options), false);
        // The options view model is disposed when this navigation task completes.
        await _reportOptionsNavigator.NavigateToOption(this, vm, Report, null);
    }

    private async Task<bool> DeletePreset()
    {
        ArgumentNullException.ThrowIfNull(Report);
        Guid presetId = SelectedPresetId;

        // First throws InvalidOperationException if the selected id is not in the loaded list.
        ReportPresetModel preset = Presets.First(x => x.Id == presetId);

        if (DeleteItemConfirmationDialogHelper.ShowStrong(
            DialogService,
            itemTypeLabel: ReportingLocalization.Preset_DeleteItemType,
            itemStartName: ReportingLocalization.Preset_DeleteItemStartName,
            (string)preset.Name,
            null,
            420))
        {
            // Deletion runs only after the strong confirmation; cancelling returns false and
            // changes nothing.
            IReportPresetService reportService = this.GetRequiredService<IReportPresetService>();

            await reportService.RemoveReportPreset(Report.Id, presetId, CancellationToken);

            ReportPresetDeletedMessage message = new(ViewModelId, preset);
            this.SendMessage(message);

            // Called after the server removal and the message. It must still find the deleted
            // preset in Presets, because First throws if the preset is missing.
            PrepareNextSelectedItem(presetId);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Picks the neighbour to select after a deletion. Example with indexes 0, 1, 2: deleting 1
    /// selects 2; deleting 2 selects the last remaining preset, 1; deleting the only preset gives
    /// Guid.Empty.
    /// </summary>
    private void PrepareNextSelectedItem(Guid id)
    {
        ReportPresetModel preset = Presets.First(x => x.Id == id);

        ReportPresetModel[] presets = [.. Presets.Where(x => x.Id != id)];

        int presetIndex = preset.Index;
        // Indexes follow load order, so the first remaining preset with a higher index is the one
        // that followed the deleted one.
        ReportPresetModel? nextInSequence = presets.FirstOrDefault(x => x.Index > presetIndex);

        SelectedPresetId = nextInSequence != null 
            ? nextInSequence.Id 
            : presets.Length > 0 ? presets[^1].Id : Guid.Empty;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Never null: it returns an empty array before the first load.
    /// </summary>
    public ReportPresetModel[] Presets => _observablePresets?.Value ?? [];

    /// <summary>
    /// Gets or sets the selected preset id.
    /// </summary>
    [Reactive]
    public Guid SelectedPresetId { get; set; }

    /// <summary>
    /// Gets or sets the report for which we are loading presets.
    /// </summary>
    [Reactive]
    public ReportItemViewModel? Report { get; set; }

    [Reactive]
    public ReportOptionsOverviewViewModel? ReportOptionsOverview { get; set; }

    /// <summary>
    /// The null-forgiving reads rely on the constructor having assigned every helper field.
    /// </summary>
    public bool CanEdit => _observableCanEdit!.Value;
    public bool CanConfigure => _observableCanConfigure!.Value;
    public bool CanTranslate => _observableCanTranslate!.Value;
    public bool CanDelete => _observableCanDelete!.Value;
    /// <summary>
    /// Passed as the message contract to the options view model created in ConfigurePreset.
    /// </summary>
    public string? ApplyOptionMessageContract { get; set; }
    #endregion

    #region Methods

    /// <summary>
    /// Maps Guid.Empty to a null OptionId; nothing happens while no overview exists.
    /// </summary>
    private void ApplyPresetSelectionToOverview(Guid selectedPresetId)
    {
        ReportOptionsOverview?.OptionId = selectedPresetId == Guid.Empty
            ? null
            : selectedPresetId;
    }
    #endregion
}

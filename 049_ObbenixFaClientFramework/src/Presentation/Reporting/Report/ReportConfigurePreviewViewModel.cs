/*
 * Drives one report's screen: loading its metadata and presets, holding its options, and opening,
 * refreshing or cancelling a preview. The constructor builds an options view model and a set of
 * commands. Most commands are enabled only once Initialized is true. On activation the report load
 * starts, and Initialized becomes true when both the report and the options have loaded. At that
 * point an automatic preview may be created. Message bus subscriptions keep titles, presets and
 * options in step with edits made elsewhere, and they close the screen when its report is deleted.
 * A per-instance contract string routes option apply requests back to this screen only, and that
 * contract is removed from the bus on dispose.
 */
using Microsoft.Extensions.DependencyInjection;

using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report.Presets;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Obbenix.Fa.Rest.Client.Services.Reporting.UserReportPreferences;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report
{
    /// <summary>
    /// ReportConfigurePreviewViewModel
    /// </summary>
    public class ReportConfigurePreviewViewModel : NavigatedViewModel, IDialogViewModel, ICancellablePreview
    {
        /// <summary>
        /// OptionsNavigator
        /// </summary>
        private IReportOptionNavigator? ReportOptionsNavigator => this.GetRequiredService<IReportOptionNavigator>();

        /// <summary>
        /// DialogService
        /// </summary>
        protected IDialogService? DialogService => this.GetRequiredService<IDialogService>();

        /// <summary>
        /// Report
        /// </summary>
        private readonly ReportItemViewModel _report;
        /// <summary>
        /// IsMissing
        /// </summary>
        private readonly bool _isMissing;

        /// <summary>
        /// ApplyOptionsMessageContract
        /// </summary>
        private readonly string ApplyOptionsMessageContract;

        /// <summary>
        /// Holds the options view model only while SettingsCommand is showing it. It is null before
        /// and after, and it is cleared in a finally block even when the dialog throws.
        /// </summary>
        private ReportOptionsViewModel? SideOptionsViewModel { get; set; }

        /// <summary>
        /// OptionsViewModel
        /// </summary>
        public BaseReportOptionsViewModel OptionsViewModel { get; }

        /// <summary>
        /// Created lazily by the first PreviewReport call and reused by every later call, so a
        /// second preview is never built for the same screen.
        /// </summary>
        [Reactive]
        public ReportPreviewViewModel? PreviewModel { get; private set; }

        /// <summary>
        /// Becomes true whenever PreviewReport runs. It becomes false only when
        /// CancelPreviewIfGenerating stops an unfinished preview, which lets
        /// ResumeAutoPreviewIfNeeded detect that state.
        /// </summary>
        [Reactive]
        public bool ShowPreview { get; private set; }

        /// <summary>
        /// Copied once from the options view model in the constructor, so later changes there are
        /// not reflected here.
        /// </summary>
        [Reactive]
        public bool HasOptions { get; private set; }

        /// <summary>
        /// Starts from the report item and changes only through AutoRefreshCommand, after the
        /// preference has been stored.
        /// </summary>
        [Reactive]
        public bool AutoRefresh { get; private set; }

        /// <summary>
        /// Set by GetReportCommand after a successful load. Together with OptionsInitialized it
        /// drives Initialized in OnWhenActivated.
        /// </summary>
        [Reactive]
        public bool ReportInitialized { get; private set; }

        /// <summary>
        /// Mirrors the options view model's IsLoaded flag through the subscription in
        /// OnWhenActivated.
        /// </summary>
        [Reactive]
        public bool OptionsInitialized { get; private set; }

        [Reactive]
        public Guid? PresetId { get; set; }

        /// <summary>
        /// Replaced as a whole on every report load, so bindings see a new array rather than
        /// in-place edits. It starts empty, so the lookups in SaveNewPresetCommand and
        /// OnResetSettingsFromPreset work before the first load.
        /// </summary>
        [Reactive]
        public ReportPresetModel[]? Presets { get; set; }

        [Reactive]
        public SideSettingsViewModel SideSettings { get; protected set; }

        /// <summary>
        /// ImageName
        /// </summary>
        public override string ImageName => IconNamesHelper.GetIconNameForReport(_report.IsDefault);
        /// <summary>
        /// Group
        /// </summary>
        public override string Group => ReportingLocalization.Reports;
        /// <summary>
        /// HeaderDescription
        /// </summary>
        public override string HeaderDescription => ReportingLocalization.Report;

        /// <summary>
        /// ShowDescription
        /// </summary>
        public override bool ShowDescription => true;

        /// <summary>
        /// CloseWhenFiscalYearChanged
        /// </summary>
        public override bool CloseWhenFiscalYearChanged => false;

        /// <summary>
        /// AutoInitialize
        /// </summary>
        protected override bool AutoInitialize => false;

        /// <summary>
        /// Callback für Settings-Dialog
        /// </summary>
        public Func<ReportOptionsViewModel, Task<bool>>? ShowSettingsHandler { get; set; }

        /// <summary>
        /// CanPreview
        /// </summary>
        public bool CanPreview => ReportPreviewGate.CanGenerate(_isMissing);

        /// <summary>
        /// IsMissing
        /// </summary>
        public bool IsMissing => _isMissing;

        /// <summary>
        /// IsShowSideSettings
        /// </summary>
        public bool IsShowSideSettings { get; set; }

        /// <summary>
        /// IsSubscribeToFiscalYearChanging
        /// </summary>
        protected override bool IsSubscribeToFiscalYearChanging => true;

        /// <summary>
        /// GetReportCommand
        /// </summary>
        public ReactiveCommand<Unit, Unit> GetReportCommand { get; }
        /// <summary>
        /// SettingsCommand
        /// </summary>
        public ReactiveCommand<Unit, Unit> SettingsCommand { get; }
        /// <summary>
        /// PresetAdministrationCommand
        /// </summary>
        public ReactiveCommand<Unit, Unit> PresetAdministrationCommand { get; }
        /// <summary>
        /// GeneratePreviewCommand
        /// </summary>
        public ReactiveCommand<Unit, Unit> GeneratePreviewCommand { get; }
        /// <summary>
        /// AutoRefreshCommand
        /// </summary>
        public ReactiveCommand<bool, Unit> AutoRefreshCommand { get; }
        /// <summary>
        /// RefreshCommand
        /// </summary>
        public ReactiveCommand<Unit, Unit> RefreshCommand { get; }
        /// <summary>
        /// OkCommand
        /// </summary>
        public ReactiveCommand<Unit, bool> OkCommand { get; }
        /// <summary>
        /// CancelCommand
        /// </summary>
        public ReactiveCommand<Unit, bool> CancelCommand { get; }

        /// <summary>
        /// SaveNewPresetCommand
        /// </summary>
        public ReactiveCommand<Unit, Unit> SaveNewPresetCommand { get; }
        /// <summary>
        /// ResetSettingsCommand
        /// </summary>
        public ReactiveCommand<Unit, Unit> ResetSettingsCommand { get; }
        /// <summary>
        /// ResetSettingsFromCommand
        /// </summary>
        public ReactiveCommand<Guid, Unit> ResetSettingsFromCommand { get; }

        /// <summary>
        /// Screen of one report: its options, presets and preview. A missing report is never loaded.
        /// </summary>
        public ReportConfigurePreviewViewModel(ReportItemViewModel report, bool isMissing = false)
        {
            // Keeps the item itself, not a copy of its values. AutoRefreshCommand writes back to
            // it, and the preview receives the same instance.
            _report = report;
            _isMissing = isMissing;
            // A fresh GUID per instance, so two open screens never receive each other's
            // ApplyOptionsRequested messages. OnWhenDisposed removes it from the bus again.
            ApplyOptionsMessageContract = Guid.NewGuid().ToString();

            // The "N" format gives 32 hex digits with no hyphens. The
            // ReportSettingsChangingMessage filter formats the entity id the same way, so the
            // string comparison matches.
            Id = report.Id.ToString("N");
            Title = report.Title;
            Subtitle = report.SubTitle;
            Description = report.Description;
            AutoRefresh = report.AutoRefresh;
            // Empty until GetReportCommand fills it from the server response.
            Presets = [];

            // Owned by this screen, and its apply requests come back under this screen's contract.
            OptionsViewModel = this.CreateViewModel(() => BaseReportOptionsViewModel.CreateFrom(report, report.ReportOptionsId, false, ApplyOptionsMessageContract));
            // Passes the missing state on so the options view model also knows this report cannot
            // be loaded.
            OptionsViewModel.IsMissing = isMissing;
            HasOptions = OptionsViewModel.HasOptions;

            // Shared as the canExecute gate of the settings, preset, preview, refresh and reset
            // commands. GetReportCommand, AutoRefreshCommand, OkCommand and CancelCommand are not
            // gated, because the load itself must run before Initialized can become true.
            var initialized = this.WhenAnyValue(x => x.Initialized);

            GetReportCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                // Uses the screen's CancellationToken, so closing the screen can abort an
                // in-flight load. Server values then overwrite the titles taken from the report
                // item in the constructor.
                var dto = await this.GetRequiredService<IReportService>().GetReport(_report.Id, CancellationToken);
                Title = dto.Title;
                Subtitle = dto.SubTitle;
                Description = dto.Description;
                // Each server preset becomes a model with a localized name and false as the third
                // argument.
                Presets = dto.Presets.Select(x => new ReportPresetModel(x.PresetId, LocalizedString.CreateFrom(x.LocalizedPresetName), false)).ToArray();
                // Set last, so a failed request leaves ReportInitialized false and Initialized can
                // never turn true from this load.
                ReportInitialized = true;
            }).HandleExceptions(this);

            SettingsCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                // The using declaration disposes this options view model when the command
                // finishes, after the handler or the navigation has returned.
                using var vm = this.CreateViewModel(() => new ReportOptionsViewModel(_report, OptionsViewModel), false);
                SideOptionsViewModel = vm;
                try
                {
                    // A caller-supplied handler replaces navigation completely. The navigator is
                    // resolved only when no handler is set.
                    if (ShowSettingsHandler is not null)
                    {
                        await ShowSettingsHandler(vm);
                    }
                    else
                    {
                        await ReportOptionsNavigator!.NavigateToOption(this, vm, _report);
                    }
                }
                finally
                {
                    SideOptionsViewModel = null;
                }
            }, initialized).HandleExceptions(this);

            // Preview and refresh share the same PreviewReport method. The first call creates the
            // preview and later calls refresh it.
            PresetAdministrationCommand = ReactiveCommand.CreateFromTask(PresetAdministration, initialized).HandleExceptions(this);
            GeneratePreviewCommand = ReactiveCommand.Create(PreviewReport, initialized).HandleExceptions(this);
            RefreshCommand = ReactiveCommand.Create(PreviewReport, initialized).HandleExceptions(this);

            AutoRefreshCommand = ReactiveCommand.CreateFromTask<bool>(async autoRefresh =>
            {
                // The choice is persisted first, so a failing save leaves the report and this screen unchanged.
                await PersistAutoRefresh(autoRefresh);
                // Writes the choice back to the shared report item, which PreviewReport reads to
                // decide whether an explicit refresh is needed.
                _report.AutoRefresh = autoRefresh;
                AutoRefresh = autoRefresh;
                // Tells other views that this report's settings changed. It carries this view
                // model's id and the report id.
                this.SendMessage(new ReportSettingsChangedMessage(ViewModelId, _report.Id));

                // Only switching auto-refresh on can lead to an immediate preview here, and only
                // when the gate allows it for a report that is not missing.
                if (ReportPreviewGate.ShouldAutoPreview(_isMissing, autoRefresh))
                {
                    PreviewReport();
                }
            }).HandleExceptions(this);

            SaveNewPresetCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                // Asks the server for the next free preset name for this report, which pre-fills
                // the save dialog.
                var name = await this.GetRequiredService<IReportPresetService>().GetNextPresetName(_report.Id, CancellationToken);
                // The dialog gets Guid.Empty as its id, the current preset list and a snapshot of
                // the current option values. A later ReportPresetAddedMessage reloads the report
                // and its presets.
                using var vm = this.CreateViewModel(() => new SavePresetViewModel(Guid.Empty, LocalizedString.CreateFrom(name), _report.Id, Presets ?? [], OptionsViewModel.GetOptionValues()), false);
                await vm.ShowDialog(false);
            }, initialized).HandleExceptions(this);

            // Both reset commands pass the report item in. The derived methods are virtual, so
            // subclasses can change how the reset is performed.
            ResetSettingsCommand = ReactiveCommand.CreateFromTask(() => OnResetSettings(_report), initialized).HandleExceptions(this);
            ResetSettingsFromCommand = ReactiveCommand.CreateFromTask<Guid>(presetId => OnResetSettingsFromPreset(_report, presetId), initialized).HandleExceptions(this);

            // Ok and Cancel only produce true or false as a dialog result. They do not touch
            // options or preview.
            OkCommand = ReactiveCommand.Create(() => true);
            CancelCommand = ReactiveCommand.Create(() => false);
        }

        /// <summary>
        /// PersistAutoRefresh
        /// </summary>
        /// <param name="autoRefresh">autoRefresh</param>
        protected virtual async Task PersistAutoRefresh(bool autoRefresh)
        {
            // Adding or removing picks the matching service call. Any exception propagates, which
            // stops AutoRefreshCommand before it changes local state.
            var userReportPreferencesService = this.GetRequiredService<IUserReportPreferencesService>();

            if (autoRefresh)
            {
                await userReportPreferencesService.AddToAutoRefresh(_report.Id, CancellationToken);
            }
            else
            {
                await userReportPreferencesService.RemoveFromAutoRefresh(_report.Id, CancellationToken);
            }
        }

        /// <summary>
        /// ResetSettings
        /// </summary>
        /// <param name="report">report</param>
        protected virtual async Task OnResetSettings(ReportItemViewModel report)
        {
            // The server resets the presets for this report, using the start date of the current
            // fiscal year, and returns the resulting default preset.
            ReportPresetDto preset = await this.GetRequiredService<IReportPresetService>()
                .ResetReportPresetsDictionary(report.Id, Context.CurrentFiscalYear.DateFrom, CancellationToken);

            // Applies the returned values while keeping the report item's current auto-refresh
            // flag. The false argument is passed the same way in both reset paths.
            OptionsViewModel.ApplyOptionValues(preset.Values, _report.AutoRefresh, false);
        }

        /// <summary>
        /// ApplyPreset
        /// </summary>
        /// <param name="report">report</param>
        /// <param name="presetId">presetId</param>
        protected virtual async Task OnResetSettingsFromPreset(ReportItemViewModel report, Guid presetId)
        {
            ReportPresetDto preset = await this.GetRequiredService<IReportPresetService>().ResetDefaultPresetsFromDictionary(report.Id, presetId, Context.CurrentFiscalYear.DateFrom, CancellationToken);

            OptionsViewModel.ApplyOptionValues(preset.Values, _report.AutoRefresh, false);

            // Looks up the display name in the loaded presets. If the id is not found, the name is
            // null and string.Format inserts an empty string.
            ShowPresetAppliedConfirmation(Presets.FirstOrDefault(p => p.Id == presetId));
        }

        /// <summary>
        /// ShowPresetApliedConfirmation
        /// </summary>
        /// <param name="preset">preset</param>
        protected void ShowPresetAppliedConfirmation(ReportPresetModel? preset)
        {
            CustomDialogViewModel confirmation = new(DialogService!);
            // Shows a fixed-width (420) message box with only an OK caption.
            confirmation.Show(string.Empty, ReportingLocalization.Preset, string.Format(ReportingLocalization.PresetApplied, preset?.Name), string.Empty, CommonLocalization.DefaultOkButtonCaption, string.Empty, true, false, 420);
        }

        /// <summary>
        /// OnWhenActivated
        /// </summary>
        /// <param name="disposables">disposables</param>
        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            base.OnWhenActivated(disposables);

            if (_isMissing)
            {
                // A missing report has nothing to load, so GetReportCommand is skipped and
                // Initialized is set directly.
                Initialized = true;
            }
            else
            {
                // The init command's subscription is tied to the activation, so deactivating the
                // screen disposes it.
                this.ExecInitCommand(GetReportCommand).DisposeWith(disposables);
            }

            // Besides tracking load state, this pushes freshly loaded option data into an existing
            // preview, for example after the fiscal-year reload.
            OptionsViewModel.WhenAnyValue(x => x.IsLoaded)
                .Subscribe(x =>
                {
                    OptionsInitialized = x;

                    if (PreviewModel is not null)
                    {
                        PreviewModel.ReportOptionData = OptionsViewModel.ReportOptionData;
                    }
                }).DisposeWith(disposables);

            // WhenAnyValue emits the current pair at once, so Initialized is recomputed
            // immediately on each activation. The Where lets an automatic preview start only once,
            // while no preview exists yet, and only when the gate allows it.
            this.WhenAnyValue(x => x.ReportInitialized, x => x.OptionsInitialized)
                .Select(x => x.Item1 && x.Item2)
                .Do(initialized => Initialized = initialized)
                .Where(initialized => initialized && PreviewModel == null && ReportPreviewGate.ShouldAutoPreview(_isMissing, AutoRefresh))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ => PreviewReport())
                .DisposeWith(disposables);

            // Only messages whose entity id matches this screen's report update the titles. The
            // handler runs on the UI thread because it sets bound properties.
            MessageBus.Current.Listen<ReportSettingsChangingMessage>(MessageContract)
                .Where(msg => msg.EntityId.ToString("N") == Id)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(msg =>
                {
                    Title = msg.Settings.Title.GetLocalizedName();
                    Subtitle = msg.Settings.SubTitle.GetLocalizedName();
                })
                .DisposeWith(disposables);

            MessageBus.Current.Listen<ApplyOptionsRequested>(ApplyOptionsMessageContract)
                .Subscribe(msg =>
                {
                    // WithPreview regenerates or refreshes the preview. Otherwise, new option data
                    // reaches an existing preview only when Refresh is set.
                    if (msg.WithPreview)
                    {
                        PreviewReport();
                    }
                    else
                    {
                        if (PreviewModel is not null && msg.Refresh)
                        {
                            PreviewModel.ReportOptionData = msg.Options.ReportOptionData;
                        }
                    }
                })
                .DisposeWith(disposables);

            // Wenn eine neue Preset angelegt wurde, Report neu laden
            MessageBus.Current.Listen<ReportPresetAddedMessage>(MessageContract)
                .Select(_ => Unit.Default)
                .InvokeCommand(GetReportCommand)
                .DisposeWith(disposables);

            // Wenn eine Preset geändert wurde, Report neu laden
            MessageBus.Current.Listen<ReportPresetChangedMessage>(MessageContract)
                .Select(_ => Unit.Default)
                .InvokeCommand(GetReportCommand)
                .DisposeWith(disposables);

            // Wenn eine Preset gelöscht wurde, Report neu laden
            MessageBus.Current.Listen<ReportPresetDeletedMessage>(MessageContract)
                .Select(_ => Unit.Default)
                .InvokeCommand(GetReportCommand)
                .DisposeWith(disposables);

            // Reportlöschung per Message berücksichtigen
            MessageBus.Current.Listen<ReportDeletedMessage>(MessageContract)
                .Where(msg => msg.EntityId == _report.Id)
                .Subscribe(_ =>
                {
                    // Closes this screen by sending a CloseMessage carrying its own Id, so only
                    // the screen for the deleted report closes.
                    this.SendMessage(new CloseMessage(ViewModelId) { Id = Id });
                })
                .DisposeWith(disposables);
        }

        /// <summary>
        /// PresetAdministration
        /// </summary>
        private async Task PresetAdministration()
        {
            using ReportPresetsAdministrationViewModel vm = this.CreateViewModel<ReportPresetsAdministrationViewModel>();

            // Passes this screen's private contract to the preset administration, so that applying
            // a preset there reaches the ApplyOptionsRequested subscription above.
            vm.ApplyOptionMessageContract = ApplyOptionsMessageContract;
            vm.Report = _report;

            await this.ShowModalSettings(vm);
        }

        /// <summary>
        /// CancelPreviewIfGenerating
        /// </summary>
        public void CancelPreviewIfGenerating()
        {
            // Reads the property into a local once, so every check and the cancel act on the same
            // instance.
            var preview = PreviewModel;

            // A preview that is not initialized yet is treated as still generating. A preview that
            // has already been disposed is left alone.
            if (preview is not null && !preview.Initialized && !preview.IsDisposed)
            {
                preview.Cancel();
                ShowPreview = false;
            }
        }

        /// <summary>
        /// ResumeAutoPreviewIfNeeded
        /// </summary>
        public void ResumeAutoPreviewIfNeeded()
        {
            // Counterpart of CancelPreviewIfGenerating: it regenerates only when the preview was
            // hidden, the screen is initialized and auto-preview is allowed.
            if (!ShowPreview && Initialized && ReportPreviewGate.ShouldAutoPreview(_isMissing, AutoRefresh))
            {
                PreviewReport();
            }
        }

        /// <summary>
        /// PreviewReport
        /// </summary>
        private void PreviewReport()
        {
            // A missing report never gets a preview, however this method is reached.
            if (!ReportPreviewGate.CanGenerate(_isMissing))
            {
                return;
            }

            if (PreviewModel is null)
            {
                // The preview receives the current title, description, option data and the report
                // item at creation. Later title changes are not copied to it.
                ReportPreviewViewModel report = this.CreateViewModel<ReportPreviewViewModel>(true);
                report.Title = Title;
                report.Description = Description;
                report.ReportOptionData = OptionsViewModel.ReportOptionData;
                report.Report = _report;
                PreviewModel = report;
                ShowPreview = true;

                // An explicit first refresh happens only when the report item's auto-refresh is
                // off.
                if (!_report.AutoRefresh)
                {
                    report.Refresh();
                }
            }
            else
            {
                ShowPreview = true;
                PreviewModel.Refresh();
            }
        }

        /// <summary>
        /// OnFiscalYearChanging
        /// </summary>
        /// <param name="fiscalYear">fiscalYear</param>
        protected override void OnFiscalYearChanging(FiscalYear fiscalYear)
        {
            // The screen stays open across fiscal-year changes because CloseWhenFiscalYearChanged
            // is false. Only the options data is reloaded.
            base.OnFiscalYearChanging(fiscalYear);

            // A custom period is kept as the user chose it, so option data is reloaded only when
            // no custom period is set.
            if (!OptionsViewModel.CustomPeriod)
            {
                // Optionen-Daten neu laden
                OptionsViewModel.LoadCommand.Execute().Subscribe().DisposeWith(Disposables);
            }
        }

        /// <summary>
        /// OnWhenDisposed
        /// </summary>
        protected override void OnWhenDisposed()
        {
            base.OnWhenDisposed();
            // Removes the per-instance contract from the message bus, so the per-screen GUIDs do
            // not build up after each screen closes.
            MessageBusContractCleaner.RemoveContract(ApplyOptionsMessageContract);
        }
    }
}

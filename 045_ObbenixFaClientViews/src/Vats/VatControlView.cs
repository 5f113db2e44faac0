/*
 * A DevExpress user control that shows a VAT control report through ReactiveUI, bound to a
 * VatControlViewModel. The constructor recolours the grid from the app palette and builds one
 * export menu item per format; activation then binds the toolbar buttons and those items to
 * view-model commands. Activation also streams VatGroups, column visibility, pills and the
 * selected currency into the grid and pill strip. Pill clicks either open flyouts or change
 * SelectedCurrency, and grid double-clicks set the selected item before running
 * ShowPostingsCommand. The period flyout can hand off to a custom date-range flyout, which writes
 * CustomRange and SelectedRange back to the view model.
 */
using System.ComponentModel;

using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using DevExpress.LookAndFeel;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Vats.Controls;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Client.Views.Vats;

/// <summary>
///     Represents a user control for handling VAT (Value Added Tax) related operations within the application.
///     Manages VAT-specific UI elements, view model interactions, and export actions.
/// </summary>
public partial class VatControlView : XtraUserControl, IViewFor<VatControlViewModel>
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public VatControlViewModel? ViewModel { get; set; }

    /// <summary>
    /// The non-generic setter casts with as, so assigning an object of any other type sets
    /// ViewModel to null instead of throwing.
    /// </summary>
    object? IViewFor.ViewModel { get => ViewModel; set => ViewModel = value as VatControlViewModel; }

    /// <summary>
    /// Filled once by InitializeExportMenu in the constructor with one entry per enum value, then
    /// read in OnWhenActivated to bind each item, so the menu must be built before activation.
    /// </summary>
    private readonly List<(VatControlExportFormat Format, BarButtonItem Button)> _exportFormatItems = [];

    /// <summary>
    ///     Represents a user control for managing VAT (Value Added Tax) related operations within the application.
    ///     Provides functionality for handling VAT-specific UI elements, view model interactions, and export actions.
    ///     Designed to integrate with the application's platform-specific UI framework and adheres to reactive programming
    ///     patterns.
    /// </summary>
    public VatControlView()
    {
        InitializeComponent();

        // In the designer the method stops here: no palette colours, no export menu and no
        // activation bindings, so the designer shows only the colours set in InitializeComponent.
        if (this.IsInDesignMode())
            return;

        SetSkinColors();
        InitializeExportMenu();

        btn_PostLockChanges.ImageOptions.SvgImage = Properties.Resources.OpenInNewTab;

        // Bindings made in OnWhenActivated live only while the view is active and are released
        // through the disposables passed to it.
        this.WhenActivated(OnWhenActivated);
    }

    private void InitializeExportMenu()
    {
        // btn_Export is a drop-down button, so clicking its main part runs its own bound command
        // and its arrow opens this menu.
        var exportPopupMenu = new PopupMenu(barManager);
        btn_Export.DropDownControl = exportPopupMenu;
        foreach (var format in Enum.GetValues<VatControlExportFormat>())
        {
            // The caption is the enum name upper-cased, e.g. Json gives "JSON". Adding a format
            // needs matching cases in GetExportFormatIcon and CreateExportDialogService, since
            // both throw for unknown values.
            var item = new BarButtonItem(barManager, format.ToString().ToUpperInvariant())
            {
                ImageOptions =
                {
                    SvgImage = GetExportFormatIcon(format)
                }
            };
            exportPopupMenu.AddItem(item);
            _exportFormatItems.Add((format, item));
        }
    }

    /// <summary>
    /// Called inside the binding factories, so a new dialog service is created at click time for
    /// each export, not once at binding.
    /// </summary>
    private Framework.Framework.IFileDialogService CreateExportDialogService(VatControlExportFormat format) => format switch
    {
        VatControlExportFormat.Json => new Views.Services.JsonFileDialogService(this, Services.DialogMode.Export),
        VatControlExportFormat.Xml => new Views.Services.XmlFileDialogService(this, Services.DialogMode.Export),
        VatControlExportFormat.Csv => new Views.Services.CsvFileDialogService(this, Services.DialogMode.Export),
        _ => throw new ArgumentOutOfRangeException(nameof(format), format, null)
    };

    private static DevExpress.Utils.Svg.SvgImage GetExportFormatIcon(VatControlExportFormat format) => format switch
    {
        VatControlExportFormat.Json => Properties.Resources.FileJSON,
        VatControlExportFormat.Xml => Properties.Resources.FileXML,
        VatControlExportFormat.Csv => Properties.Resources.FileCSV,
        _ => throw new ArgumentOutOfRangeException(nameof(format), format, null)
    };

    /// <summary>
    /// Handler for UserLookAndFeel.Default.StyleChanged; activation removes it on deactivation and
    /// Dispose removes it as well.
    /// </summary>
    private void OnPaletteChanged(object? sender, EventArgs e)
    {
        SetSkinColors();
    }

    /// <summary>
    /// Overrides the fixed colours from InitializeComponent with the current palette; runs at
    /// construction and again on every style change. The warning and error hover colours are set
    /// only here.
    /// </summary>
    private void SetSkinColors()
    {
        vatGridControl.NormalBackColor = AppColors.NeutralBackground1.Color;
        vatGridControl.NormalForeColor = AppColors.NeutralForeground1.Color;
        vatGridControl.GroupBackColor = AppColors.NeutralBackground1.Color;
        vatGridControl.GroupForeColor = AppColors.NeutralForeground2.Color;
        vatGridControl.SubGroupBackColor = AppColors.NeutralBackground2.Color;
        vatGridControl.SubGroupForeColor = AppColors.NeutralForeground2.Color;
        vatGridControl.VatBackColor = AppColors.NeutralBackground3.Color;
        vatGridControl.VatForeColor = AppColors.NeutralForeground1.Color;
        vatGridControl.SelectedRowBackColor = AppColors.NeutralBackground3Hover.Color;
        vatGridControl.SelectedRowForeColor = AppColors.NeutralForeground1.Color;
        vatGridControl.WarningBackColor = AppColors.StatusWarningBackground1Obbenix.Color;
        vatGridControl.ErrorBackColor = AppColors.StatusDangerBackground1Obbenix.Color;
        vatGridControl.WarningBackColorHover = AppColors.StatusWarningBackground1ObbenixHover.Color;
        vatGridControl.ErrorBackColorHover = AppColors.StatusDangerBackground1ObbenixHover.Color;
        vatGridControl.GroupBorderColor = AppColors.NeutralStroke1.Color;
        vatGridControl.HoveredGroupRowBackColor = AppColors.NeutralBackground3Hover.Color;
        vatGridControl.HoveredRowBackColor = AppColors.NeutralBackground1Hover.Color;

        standaloneBarDockControl.Appearance.BackColor = AppColors.NeutralBackground1.Color;
        standaloneBarDockControl.Appearance.BorderColor = AppColors.NeutralStroke2.Color;
    }

    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        // Activation requires a view model; a null ViewModel throws here before any binding is
        // made.
        ArgumentNullException.ThrowIfNull(ViewModel);

        UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;
        // Detaches the palette handler when this activation ends, so a reactivation does not leave
        // two handlers attached.
        Disposable.Create(() => UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged)
            .DisposeWith(disposables);

        this.ApplyResources(ViewModel,
            rm => Common.Helpers.ControlHelper.ApplyResources(rm, barManager));

        Common.Helpers.ControlHelper.SubscribeToInitialize(ViewModel, this);

        btn_Settings.BindCommand(ViewModel.SettingsCommand)
            .DisposeWith(disposables);

        btn_PopOut.BindCommand(ViewModel.ShowPopupPdfCommand)
            .DisposeWith(disposables);

        btn_PostLockChanges.BindCommand(ViewModel.ShowPostLockChangesCommand)
            .DisposeWith(disposables);

        btn_Print.BindCommand(ViewModel.PrintPdfCommand)
            .DisposeWith(disposables);

        // The factory creates a new report save dialog for each Save invocation.
        btn_Save.BindCommand(ViewModel.SaveCommand, () => new Services.ReportSaveFileDialogService(this))
            .DisposeWith(disposables);

        // Export button: export in the currently selected format.
        btn_Export.BindCommand(ViewModel.ExportCommand,
                    () => (ViewModel.SelectedExportFormat, CreateExportDialogService(ViewModel.SelectedExportFormat)))
            .DisposeWith(disposables);

        // Per-format menu items: export in the item's own format.
        foreach (var (format, item) in _exportFormatItems)
        {
            // Each iteration deconstructs into fresh locals, so every lambda keeps its own format
            // rather than the last one in the list.
            item.BindCommand(ViewModel.ExportCommand,
                        () => (format, CreateExportDialogService(format)))
                .DisposeWith(disposables);
        }

        // ObserveOn moves each update onto the UI thread before touching the grid, whichever
        // thread raised the property change.
        ViewModel
            .WhenAnyValue(v => v.VatGroups)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(groups => vatGridControl.DataSource = groups)
            .DisposeWith(disposables);

        // Apply booked/difference column visibility from view model
        ViewModel
            .WhenAnyValue(v => v.ShowBookedAndDifferenceColumns)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(showColumns =>
            {
                vatGridControl.ShowBookedColumn = showColumns;
                vatGridControl.ShowDifferenceColumn = showColumns;
            })
            .DisposeWith(disposables);

        // Update pills when ViewModel pills change
        ViewModel
            .WhenAnyValue(x => x.Pills)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(x =>
            {
                // Layout is suspended while all pills are replaced, then the current
                // SelectedCurrency is applied again to the new set; it is skipped when that value
                // is null or empty.
                pillsControl.SuspendLayout();
                pillsControl.SetPills(x);
                var selected = ViewModel?.SelectedCurrency;
                if (!string.IsNullOrEmpty(selected))
                    pillsControl.SelectedPillId = selected;
                pillsControl.ResumeLayout();
            })
            .DisposeWith(disposables);

        // Sync SelectedCurrency → pills highlight.
        ViewModel
            .WhenAnyValue(x => x.SelectedCurrency)
            .WhereNotNull()
            .DistinctUntilChanged()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(selected =>
            {
                // WhereNotNull has already dropped null, so this catches only the empty string.
                if (string.IsNullOrEmpty(selected)) return;
                var currencies = ViewModel?.Currencies;
                // With no currencies or just one, the highlight is left as it is.
                if (currencies is null || currencies.Length <= 1)
                    return;
                // Only a currency that is in Currencies and differs from the current pill is
                // applied, which avoids setting the same value again.
                if (currencies.Contains(selected) && pillsControl.SelectedPillId != selected)
                    pillsControl.SelectedPillId = selected;
            })
            .DisposeWith(disposables);

        // The period and checks pills open flyouts on click; the currency pills select a currency.
        void OnPillClicked(object? s, PillEventArgs e)
        {
            if (ViewModel is null) return;

            var pillId = e.Pill.Id;
            // Period and checks pills are matched by localized ids; every other pill is treated as
            // a currency pill.
            if (pillId == VatLocalization.VatControl_Pills_Period_Id)
                ShowPeriodFlyout(e.Pill.Bounds.Left);
            else if (pillId == VatLocalization.VatControl_Pills_Checks_Id)
                FlyoutPanelHelper.QueryShowPopup(
                    pillsControl.Parent!,
                    ViewModel.VatChecksSelectionViewModel,
                    e.Pill.Bounds.Left,
                    pillsControl.Bottom,
                    (hideHandler, disposables) =>
                    {
                        // Runs the hide callback on the UI thread; both Apply and Close use it so
                        // the flyout closes the same way.
                        Func<IDisposable> onSubscribe = () =>
                            Observable.Start(hideHandler, RxApp.MainThreadScheduler).Subscribe().DisposeWith(disposables);
                        ViewModel.VatChecksSelectionViewModel.ApplyCommand.Subscribe(_ =>
                        {
                            // Apply closes the flyout and then refreshes the data so the chosen
                            // checks take effect.
                            onSubscribe(); ViewModel.RefreshCommand.Execute().Subscribe().DisposeWith(disposables);
                        }).DisposeWith(disposables);
                        ViewModel.VatChecksSelectionViewModel.CloseCommand.Subscribe(_ => onSubscribe())
                            .DisposeWith(disposables);
                    },
                    () => ViewModel.VatChecksSelectionViewModel.CloseCommand.Execute().Subscribe());
            else
            {
                // The currency is the pill's Tag when that is a string, otherwise the first entry
                // in Currencies equal to the Tag; when neither matches, nothing changes.
                var currency = e.Pill.Tag as string ??
                               ViewModel.Currencies.FirstOrDefault(c => Equals(c, e.Pill.Tag));
                if (currency is not null && ViewModel.SelectedCurrency != currency)
                    ViewModel.SelectedCurrency = currency;
            }
        }

        pillsControl.PillClicked += OnPillClicked;
        // Removal works because delegates from the same local function on the same target compare
        // equal.
        Disposable.Create(() => pillsControl.PillClicked -= OnPillClicked).DisposeWith(disposables);

        // Handle node selection to update view model
        Observable.FromEventPattern<EventHandler<VatTreeNodeEventArgs>, VatTreeNodeEventArgs>(
                h => vatGridControl.NodeDoubleClick += h,
                h => vatGridControl.NodeDoubleClick -= h)
            .Subscribe(async void (node) =>
            {
                // The handler is async void, so any exception that escaped it could not be
                // observed by a caller; the command call below is wrapped for that reason.
                if (ViewModel is null)
                    return;

                // Account nodes pass their parent VAT, group and subgroup; the two total node
                // types pass their group; any other node clears the selection, and
                // ShowPostingsCommand runs in every case.
                switch (node.EventArgs.NodeData)
                {
                    case AccountNodeData accountNodeData:
                        ViewModel.SetSelectedItem(accountNodeData.ParentVat,
                            accountNodeData.Account,
                            accountNodeData.ParentGroup,
                            accountNodeData.ParentSubGroup);
                        break;
                    case FinishGroupTotalNodeData finishGroupTotalNodeData:
                        ViewModel.SetSelectedItem(finishGroupTotalNodeData.Group);
                        break;
                    case FinishMainGroupTotalNodeData finishMainGroupTotalNodeData:
                        ViewModel.SetSelectedItem(finishMainGroupTotalNodeData.Group);
                        break;
                    default:
                        ViewModel.ClearSelectedItem();
                        break;
                }

                try
                {
                    await ViewModel.ShowPostingsCommand.Execute();
                }
                catch (Exception)
                {
                    // The command reports its failures through ThrownExceptions.
                }
            })
            .DisposeWith(disposables);
    }

    private void ShowPeriodFlyout(int pillLeft)
    {
        if (ViewModel is null) return;

        // A new period view model is created for each opening and is disposed by the close
        // callback or by the custom-range flyout.
        var vm = ViewModel.CreatePeriodSelectionViewModel();

        FlyoutPanelHelper.QueryShowPopup(
            pillsControl.Parent!,
            vm,
            pillLeft,
            pillsControl.Bottom,
            (hide, a) =>
            {
                // Asking for a custom range hides this flyout and opens the date-range flyout at
                // the same left edge, passing the period view model along.
                vm.CloseRequested += (_, _) => hide();
                vm.ShowCustomRangeRequested += (_, _) =>
                {
                    hide();
                    ShowCustomDateRangeFlyout(vm, pillLeft);
                };
            },
            () => vm.Dispose());
    }

    private void ShowCustomDateRangeFlyout(VatPeriodSelectionViewModel periodVm, int pillLeft)
    {
        // Each date falls back in turn: the stored custom range, then the period limits, then
        // today. For example, with no custom range and no MinDate, DateFrom becomes today.
        var customVm = new CustomDateRangeViewModel
        {
            DateFrom = ViewModel?.CustomRange?.DateFrom ?? periodVm.MinDate ?? DateOnly.FromDateTime(DateTime.Today),
            DateTo = ViewModel?.CustomRange?.DateUntil ?? periodVm.MaxDate ?? DateOnly.FromDateTime(DateTime.Today),
            MinDate = periodVm.MinDate ?? DateOnly.FromDateTime(DateTime.Today),
            MaxDate = periodVm.MaxDate ?? DateOnly.FromDateTime(DateTime.Today)
        };

        FlyoutPanelHelper.QueryShowPopup(
            pillsControl.Parent!,
            customVm,
            pillLeft,
            pillsControl.Bottom,
            (hide, a) =>
            {
                customVm.CancelClicked += (_, _) =>
                {
                    hide();
                    periodVm.Dispose();
                    customVm.Dispose();
                };
                customVm.ApplyClicked += (_, _) =>
                {
                    var from = customVm.DateFrom;
                    var to = customVm.DateTo;
                    // The label uses the current culture's short date format for both dates,
                    // joined by an en dash, and is passed as both text arguments of the range.
                    var label = $"{from:d} – {to:d}";
                    // The range uses id 0, the start date's year and the Custom period type.
                    var customRange = new Rest.Client.Services.Vats.VatDateRange(
                        0,
                        from.Year,
                        VatPeriodType.Custom,
                        label,
                        label,
                        from,
                        to);
                    if (ViewModel is not null)
                    {
                        // CustomRange is assigned before SelectedRange, so it is already set when
                        // the selected range changes.
                        ViewModel.CustomRange = customRange;
                        ViewModel.SelectedRange = customRange;
                    }

                    hide();
                    periodVm.Dispose();
                    customVm.Dispose();
                };
            },
            () =>
            {
                // This close callback disposes both view models, covering a flyout closed without
                // Cancel or Apply.
                periodVm.Dispose();
                customVm.Dispose();
            });
    }
}

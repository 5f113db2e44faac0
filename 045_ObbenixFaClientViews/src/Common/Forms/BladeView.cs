/*
 * Hosts the view for a blade's content view model inside a scrollable panel, framed by a header
 * with name, subtitle and close button and a footer with an OK button. Assigning the view model
 * through the non-generic IViewFor interface stores it and builds the content control. On
 * activation the header texts follow the view model, OK is enabled only while the content is
 * valid, and close, OK and Escape are bound to commands. Colors come from the current skin and are
 * reapplied on each style change until Dispose unsubscribes.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels;
using Obbenix.Fa.Client.Views.Common.Extensions;

namespace Obbenix.Fa.Client.Views.Common.Forms;

public partial class BladeView : DevExpress.XtraEditors.XtraUserControl, IViewFor<BladeViewModel>
{
    #region ViewModel

    object IViewFor.ViewModel
    {
        get => ViewModel;
        set
        {
            // A value that is not a BladeViewModel becomes null here, so CreateView then throws
            // ArgumentNullException.
            ViewModel = value as BladeViewModel;
            CreateView();
        }
    }

    #endregion
    protected Controls.ObbenixSimpleButton? btn_OK;

    // ReSharper disable once InconsistentNaming
    protected DevExpress.XtraEditors.LabelControl labelBladeName;

    // ReSharper disable once InconsistentNaming
    protected DevExpress.XtraEditors.LabelControl? lbl_Title;
    protected ObbenixCloseButton? btnClose;
    protected DevExpress.XtraEditors.PanelControl panelControlTop;

    public BladeView()
    {
        InitializeComponent();
        // In the designer no activation or skin subscription is set up.
        if (this.IsInDesignMode()) return;
        this.WhenActivated(OnWhenActivated);

        //set BackColor from Skin
        DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;
        SetSkinColors();
    }

    private void OnPaletteChanged(object? sender, EventArgs e)
    {
        // Refresh all colors when the theme changes
        SetSkinColors();
    }

    private void SetSkinColors()
    {
        var color = Common.Style.AppColors.NeutralBackground1.Color;
        this.BackColor = color;

        panelControlTop.BackColor = color;
        panelControlBottom.BackColor = color;
        TemplatePanel.BackColor = color;
        panelMainBarBottomLine.BackColor = Common.Style.AppColors.NeutralStroke2.Color;

        btn_OK.Appearance.BackColor = Common.Style.AppColors.BrandBackground.Color;

        lbl_Title.Appearance.ForeColor = Common.Style.AppColors.NeutralForeground3.Color;
    }

    private void CreateView()
    {
        ArgumentNullException.ThrowIfNull(ViewModel);

        var viewModel = ViewModel.ContentViewModel;
        if (viewModel is not null)
        {
            // A view control registered for the content view model's type wins; otherwise
            // ReactiveUI's locator resolves one, and a result that is not a Control counts as
            // none, leaving the panel empty.
            var ctrl = ClientModule.CreateViewControl(viewModel.GetType()) ?? ViewLocator.Current.ResolveView(viewModel) as System.Windows.Forms.Control;
            if (ctrl is null) return;

            // The control gets its view model before it is parented and docked.
            if (ctrl is IViewFor viewFor) viewFor.ViewModel = viewModel;

            ctrl.Parent = this;
            TemplatePanel.Controls.Add(ctrl);
            ctrl.Dock = System.Windows.Forms.DockStyle.Fill;
            ctrl.SendToBack();
        }
    }

    protected virtual void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposables)
    {
        if (this.IsInDesignMode()) return;
        ArgumentNullException.ThrowIfNull(ViewModel);

        // OK stays enabled only while the content view model's Validation.IsValid is true; updates
        // are moved to the UI thread.
        ViewModel.ContentViewModel!.WhenAnyValue(x => x.Validation.IsValid)
            .Select(isValid => isValid)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(enabled => { btn_OK!.Enabled = enabled; }).DisposeWith(disposables);

        this.WhenAnyValue(v => v.ViewModel!.BladeName)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(title => { labelBladeName.Text = title; }).DisposeWith(disposables);

        this.WhenAnyValue(v => v.ViewModel!.Title)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(sub => { lbl_Title!.Text = sub; }).DisposeWith(disposables);

        this.BindCommand(ViewModel,
            vm => vm.CloseCommand,
            v => v.btnClose).DisposeWith(disposables);

        this.BindCommand(ViewModel,
            vm => vm.OkCommand,
            v => v.btn_OK).DisposeWith(disposables);

        // Escape runs the same CloseCommand as the close button.
        this.BindCommandToKey(System.Windows.Forms.Keys.Escape, ViewModel.CloseCommand, disposables);
    }
}

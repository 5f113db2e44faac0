/*
 * Lets the user set up a report and then view its preview, as a DevExpress control bound to a
 * ReportConfigurePreviewViewModel through ReactiveUI. The constructor builds the designer layout
 * and, outside design mode, registers OnWhenActivated. That method binds view-model properties to
 * the toolbar, the hot-options panel and a two-page navigation frame (generate and preview), and
 * binds the toolbar buttons to commands. Every subscription goes into the activation's
 * CompositeDisposable, so it ends when the view deactivates. The presets dropdown is rebuilt on
 * each preset-list change. A new preview model is passed to the embedded ReportPreviewView before
 * MergeBars is called.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report.Presets;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Interfaces;
using Obbenix.Fa.Client.Views.Module;
using Obbenix.Fa.Client.Views.Reporting.Printing;

namespace Obbenix.Fa.Client.Views.Reporting.Reports;

public class ReportConfigurePreviewView : XtraUserControl, IViewFor<ReportConfigurePreviewViewModel>, IBarView
{
    /// <summary>
    /// The presets dropdown shows at most this many presets directly; any further ones go into a
    /// sub item.
    /// </summary>
    private const int MAX_VISIBLE_PRESET_COUNT = 5;

    private global::System.ComponentModel.IContainer components;

    private ObbenixBarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    protected StandaloneBarDockControl standaloneBarDockControl;
    private Bar mainBar;
    private BarButtonItem btnPresetAdministration;
    private BarButtonItem btnCustomize;
    private BarButtonItem btnPresets;
    private BarButtonItem btnResetAllSettings;
    private BarButtonItem btnSaveSettings;
    private ObbenixPopupMenu popupMenu;
    private BarButtonItem btnRefresh;
    private BarButtonItem btnAutoRefresh;
    private BarButtonItem btnManualRefresh;
    private ObbenixPopupMenu refreshPopupMenu;
    private BarAndDockingController barAndDockingController;
    private NavigationFrame navFrame;
    private NavigationPage pageGenerate;
    private SimpleButton btnGenerateReport;
    private NavigationPage pagePreview;
    protected global::System.Windows.Forms.Panel panelHotOptions;
    private HotOptionsControl hotOptionsControl;
    private ReportPreviewView reportPreviewView;
    protected SideSettingsView sideSettingsView;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ReportConfigurePreviewViewModel ViewModel
    {
        // The value lives in the explicit IViewFor.ViewModel property, so this typed getter
        // returns null if that holds an object of another type.
        get => ((IViewFor)this).ViewModel as ReportConfigurePreviewViewModel;
        set => ((IViewFor)this).ViewModel = value;
    }

    object IViewFor.ViewModel { get; set; }

    public StandaloneBarDockControl StandaloneBar => this.standaloneBarDockControl;

    public Bar Bar => this.mainBar;

    public event global::System.EventHandler BarsMerged;

    /// <summary>
    /// OnPreviewModel applies this as the preview page padding: 16 on top, 0 elsewhere.
    /// </summary>
    public virtual global::System.Windows.Forms.Padding PreviewPadding => new(0, 16, 0, 0);

    public ReportConfigurePreviewView()
    {
        this.InitializeComponent();

        // The designer has no view model, so activation is never registered there.
        if (this.IsInDesignMode())
        {
            return;
        }

        this.WhenActivated(this.OnWhenActivated);
    }

    protected virtual void OnWhenActivated(CompositeDisposable disposables)
    {
        // Throws when activation runs without a view model, because every binding below
        // dereferences it.
        ArgumentNullException.ThrowIfNull(this.ViewModel, nameof(this.ViewModel));

        this.ApplyResources(this.ViewModel, r =>
        {
            r.ApplyResources(this.barManager);

            this.btnAutoRefresh.Caption = CommonLocalization.Auto;
            this.btnManualRefresh.Caption = CommonLocalization.Manual;
        });

        // For a missing item, the generate page shows an ItemNotFoundControl in place of the
        // generate button, and SubscribeToInitialize is not called.
        if (this.ViewModel.IsMissing)
        {
            this.btnGenerateReport.Visible = false;
            this.pageGenerate.Controls.Add(new ItemNotFoundControl());
        }
        else
        {
            this.ViewModel.SubscribeToInitialize(this.pageGenerate);
        }

        // update hot options
        this.ViewModel.OptionsViewModel.WhenAnyValue(x => x.HotOptionsViewModel)
            .WhereNotNull()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(vm => this.hotOptionsControl.SetHotOptions(vm, this.panelHotOptions))
            .DisposeWith(disposables);

        // adjust layout in case of auto update
        this.ViewModel.WhenAnyValue(x => x.AutoRefresh)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(autoRefresh =>
            {
                this.btnRefresh.Caption = autoRefresh ? CommonLocalization.RefreshAuto : CommonLocalization.RefreshManual;
                // The refresh button shows the icon of whichever mode is active, taken from the
                // auto or manual menu entry.
                this.btnRefresh.ImageOptions.SvgImage = autoRefresh ? this.btnAutoRefresh.ImageOptions.SvgImage : this.btnManualRefresh.ImageOptions.SvgImage;

                // Without this check, a missing item would get its generate button back whenever
                // auto refresh is turned off.
                if (!this.ViewModel.IsMissing)
                {
                    this.btnGenerateReport.Visible = !autoRefresh;
                }
            })
            .DisposeWith(disposables);

        // preset handling
        this.ViewModel.WhenAnyValue(x => x.Presets)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(presets =>
            {
                // remove previous (dynamic) entries
                foreach (BarItemLink link in this.popupMenu.ItemLinks
                                                .Where(l => l.Item.Tag is not null)
                                                .Select(l => l)
                                                .ToArray())
                {
                    // Dynamic entries are recognised by a non-null Tag: presets carry their
                    // ReportPresetModel and the sub item carries "SubItem". The static reset, save
                    // and administration entries have no Tag. The links are copied with ToArray
                    // first so the collection is not changed while it is being enumerated.
                    this.popupMenu.ItemLinks.Remove(link);
                }

                // count is both the number of visible presets and the next insertion index, so
                // presets go above the static entries. With seven presets, five are inserted at
                // indices 0 to 4, two go to otherItems, and the sub item lands at index 5.
                var count = 0;
                var otherItems = new List<BarButtonItem>();

                foreach (ReportPresetModel preset in presets)
                {
                    var item = new BarButtonItem
                    {
                        Caption = preset.Name,
                        Tag = preset
                    };

                    // The lambda captures this iteration's preset, so each item passes its own Id
                    // to ResetSettingsFromCommand.
                    item.BindCommand(this.ViewModel.ResetSettingsFromCommand, () => preset.Id);

                    if (count < MAX_VISIBLE_PRESET_COUNT)
                    {
                        this.popupMenu.ItemLinks.Insert(count++, item);
                    }
                    else
                    {
                        otherItems.Add(item);
                    }
                }

                if (otherItems.Count > 0)
                {
                    var other = new BarSubItem
                    {
                        Tag = "SubItem",
                        Caption = CommonLocalization.OtherPresets
                    };

                    // The sub item is placed just after the visible presets and before the static
                    // entries.
                    this.popupMenu.ItemLinks.Insert(count, other);
                    other.AddItems(otherItems.ToArray());
                }
            })
            .DisposeWith(disposables);

        // preview handling
        this.ViewModel.WhenAnyValue(x => x.PreviewModel)
            .WhereNotNull()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(this.OnPreviewModel)
            .DisposeWith(disposables);

        // Switches the navigation frame between the generate page and the preview page.
        this.ViewModel.WhenAnyValue(x => x.ShowPreview)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(showPreview => this.navFrame.SelectedPage = showPreview ? this.pagePreview : this.pageGenerate)
            .DisposeWith(disposables);

        this.ViewModel.WhenAnyValue(x => x.Initialized)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(initialized =>
            {
                // Hot options and presets need initialization only, while generate and refresh
                // also need CanPreview. CanPreview is read only when Initialized changes.
                this.panelHotOptions.Enabled = this.btnPresets.Enabled = initialized;
                this.btnGenerateReport.Enabled = this.btnRefresh.Enabled = initialized && this.ViewModel.CanPreview;
            })
            .DisposeWith(disposables);

        this.btnPresetAdministration
            .BindCommand(this.ViewModel.PresetAdministrationCommand)
            .DisposeWith(disposables);

        this.btnGenerateReport
            .BindCommand(this.ViewModel.GeneratePreviewCommand)
            .DisposeWith(disposables);

        this.btnCustomize
            .BindCommand(this.ViewModel.SettingsCommand)
            .DisposeWith(disposables);

        this.btnSaveSettings
            .BindCommand(this.ViewModel.SaveNewPresetCommand)
            .DisposeWith(disposables);

        this.btnResetAllSettings
            .BindCommand(this.ViewModel.ResetSettingsCommand)
            .DisposeWith(disposables);

        this.btnRefresh
            .BindCommand(this.ViewModel.RefreshCommand)
            .DisposeWith(disposables);

        this.btnAutoRefresh
            .BindCommand(this.ViewModel.AutoRefreshCommand, () => true) // set to auto refresh: true
            .DisposeWith(disposables);

        this.btnManualRefresh
            .BindCommand(this.ViewModel.AutoRefreshCommand, () => false) // set to auto refresh: false
            .DisposeWith(disposables);
    }

    void IBarView.OnMergeBars()
    {
        // Lets owners react once this view's bars have been merged.
        this.BarsMerged?.Invoke(this, EventArgs.Empty);
    }

    private void OnPreviewModel(ReportPreviewViewModel vm)
    {
        // Steps run in this order: hand the model to the preview view, show the preview page,
        // apply padding, then merge the preview view's bars with this view's.
        this.reportPreviewView.ViewModel = vm;
        this.navFrame.SelectedPage = this.pagePreview;
        this.pagePreview.Padding = this.PreviewPadding;

        this.MergeBars(this.reportPreviewView, this);
    }

    protected override void Dispose(bool disposing)
    {
        // components owns the bar controller, bar manager and both popup menus created in
        // InitializeComponent.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: mainBar is docked in the standalone dock control and holds the presets,
    /// customize and refresh buttons. Presets drops down popupMenu with reset, save and
    /// administration. Refresh drops down the auto and manual entries. The frame starts on
    /// pageGenerate.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new global::System.ComponentModel.Container();
        global::System.ComponentModel.ComponentResourceManager resources = new(typeof(ReportConfigurePreviewView));
        barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(components);
        barManager = new Common.Controls.ObbenixBarManager(components);
        mainBar = new DevExpress.XtraBars.Bar();
        btnPresets = new DevExpress.XtraBars.BarButtonItem();
        popupMenu = new Common.ObbenixPopupMenu(components);
        btnResetAllSettings = new DevExpress.XtraBars.BarButtonItem();
        btnSaveSettings = new DevExpress.XtraBars.BarButtonItem();
        btnPresetAdministration = new DevExpress.XtraBars.BarButtonItem();
        btnCustomize = new DevExpress.XtraBars.BarButtonItem();
        btnRefresh = new DevExpress.XtraBars.BarButtonItem();
        refreshPopupMenu = new Common.ObbenixPopupMenu(components);
        btnAutoRefresh = new DevExpress.XtraBars.BarButtonItem();
        btnManualRefresh = new DevExpress.XtraBars.BarButtonItem();
        standaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        navFrame = new DevExpress.XtraBars.Navigation.NavigationFrame();
        pageGenerate = new DevExpress.XtraBars.Navigation.NavigationPage();
        btnGenerateReport = new DevExpress.XtraEditors.SimpleButton();
        pagePreview = new DevExpress.XtraBars.Navigation.NavigationPage();
        reportPreviewView = new Reporting.Printing.ReportPreviewView();
        panelHotOptions = new global::System.Windows.Forms.Panel();
        hotOptionsControl = new HotOptionsControl();
        sideSettingsView = new Module.SideSettingsView();
        ((global::System.ComponentModel.ISupportInitialize)(barAndDockingController)).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)(barManager)).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)(popupMenu)).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)(refreshPopupMenu)).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)(navFrame)).BeginInit();
        this.navFrame.SuspendLayout();
        pageGenerate.SuspendLayout();
        pagePreview.SuspendLayout();
        panelHotOptions.SuspendLayout();
        ((global::System.ComponentModel.ISupportInitialize)sideSettingsView).BeginInit();
        sideSettingsView.SuspendLayout();
        SuspendLayout();
        // 
        // barAndDockingController
        // 
        barAndDockingController.AppearancesBar.ItemsFont = new global::System.Drawing.Font("Segoe UI", 10F);
        barAndDockingController.PropertiesBar.AllowLinkLighting = false;
        // 
        // barManager
        // 
        barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { mainBar });
        barManager.Controller = barAndDockingController;
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.DockControls.Add(standaloneBarDockControl);
        barManager.Form = this;
        barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btnPresetAdministration, btnCustomize, btnPresets, btnResetAllSettings, btnSaveSettings, btnRefresh, btnAutoRefresh, btnManualRefresh });
        barManager.MainMenu = mainBar;
        barManager.MaxItemId = 48;
        // 
        // mainBar
        // 
        mainBar.BarAppearance.Disabled.BackColor = global::System.Drawing.Color.White;
        mainBar.BarAppearance.Disabled.BorderColor = global::System.Drawing.Color.White;
        mainBar.BarAppearance.Disabled.Options.UseBackColor = true;
        mainBar.BarAppearance.Disabled.Options.UseBorderColor = true;
        mainBar.BarAppearance.Normal.BackColor = global::System.Drawing.Color.White;
        mainBar.BarAppearance.Normal.BorderColor = global::System.Drawing.Color.White;
        mainBar.BarAppearance.Normal.Options.UseBackColor = true;
        mainBar.BarAppearance.Normal.Options.UseBorderColor = true;
        mainBar.BarName = "Main";
        mainBar.DockCol = 0;
        mainBar.DockRow = 0;
        mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
        mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnPresets, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnCustomize, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnRefresh, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
        mainBar.OptionsBar.DrawBorder = false;
        mainBar.OptionsBar.DrawDragBorder = false;
        mainBar.OptionsBar.MinHeight = 32;
        mainBar.StandaloneBarDockControl = standaloneBarDockControl;
        resources.ApplyResources(mainBar, "mainBar");
        // 
        // btnPresets
        // 
        btnPresets.ActAsDropDown = true;
        btnPresets.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
        resources.ApplyResources(btnPresets, "btnPresets");
        btnPresets.DropDownControl = popupMenu;
        btnPresets.Id = 6;
        btnPresets.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnPresets.ImageOptions.SvgImage");
        btnPresets.Name = "btnPresets";
        // 
        // popupMenu
        // 
        popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(btnResetAllSettings, true), new DevExpress.XtraBars.LinkPersistInfo(btnSaveSettings), new DevExpress.XtraBars.LinkPersistInfo(btnPresetAdministration) });
        popupMenu.Manager = barManager;
        popupMenu.Name = "popupMenu";
        // 
        // btnResetAllSettings
        // 
        resources.ApplyResources(btnResetAllSettings, "btnResetAllSettings");
        btnResetAllSettings.Id = 9;
        btnResetAllSettings.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnResetAllSettings.ImageOptions.SvgImage");
        btnResetAllSettings.Name = "btnResetAllSettings";
        // 
        // btnSaveSettings
        // 
        resources.ApplyResources(btnSaveSettings, "btnSaveSettings");
        btnSaveSettings.Id = 10;
        btnSaveSettings.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnSaveSettings.ImageOptions.SvgImage");
        btnSaveSettings.Name = "btnSaveSettings";
        // 
        // btnPresetAdministration
        // 
        resources.ApplyResources(btnPresetAdministration, "btnPresetAdministration");
        btnPresetAdministration.Id = 1;
        btnPresetAdministration.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnPresetAdministration.ImageOptions.SvgImage");
        btnPresetAdministration.Name = "btnPresetAdministration";
        // 
        // btnCustomize
        // 
        resources.ApplyResources(btnCustomize, "btnCustomize");
        btnCustomize.Id = 4;
        btnCustomize.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnCustomize.ImageOptions.SvgImage");
        btnCustomize.Name = "btnCustomize";
        // 
        // btnRefresh
        // 
        btnRefresh.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
        btnRefresh.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
        resources.ApplyResources(btnRefresh, "btnRefresh");
        btnRefresh.DropDownControl = refreshPopupMenu;
        btnRefresh.Id = 11;
        btnRefresh.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnRefresh.ImageOptions.SvgImage");
        btnRefresh.ItemAppearance.Normal.Options.UseTextOptions = true;
        btnRefresh.Name = "btnRefresh";
        // 
        // refreshPopupMenu
        // 
        refreshPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(btnAutoRefresh), new DevExpress.XtraBars.LinkPersistInfo(btnManualRefresh) });
        refreshPopupMenu.Manager = barManager;
        refreshPopupMenu.Name = "refreshPopupMenu";
        // 
        // btnAutoRefresh
        // 
        resources.ApplyResources(btnAutoRefresh, "btnAutoRefresh");
        btnAutoRefresh.Id = 13;
        btnAutoRefresh.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnAutoRefresh.ImageOptions.SvgImage");
        btnAutoRefresh.Name = "btnAutoRefresh";
        // 
        // btnManualRefresh
        // 
        resources.ApplyResources(btnManualRefresh, "btnManualRefresh");
        btnManualRefresh.Id = 14;
        btnManualRefresh.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnManualRefresh.ImageOptions.SvgImage");
        btnManualRefresh.Name = "btnManualRefresh";
        // 
        // standaloneBarDockControl
        // 
        standaloneBarDockControl.Appearance.BackColor = global::System.Drawing.Color.White;
        standaloneBarDockControl.Appearance.BorderColor = global::System.Drawing.Color.White;
        standaloneBarDockControl.Appearance.Options.UseBackColor = true;
        standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
        standaloneBarDockControl.Border = DevExpress.XtraBars.BarDockControlBorder.Bottom;
        standaloneBarDockControl.CausesValidation = false;
        resources.ApplyResources(standaloneBarDockControl, "standaloneBarDockControl");
        standaloneBarDockControl.Manager = barManager;
        standaloneBarDockControl.Name = "standaloneBarDockControl";
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        resources.ApplyResources(barDockControlTop, "barDockControlTop");
        barDockControlTop.Manager = barManager;
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
        barDockControlBottom.Manager = barManager;
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
        barDockControlLeft.Manager = barManager;
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        resources.ApplyResources(barDockControlRight, "barDockControlRight");
        barDockControlRight.Manager = barManager;
        // 
        // navFrame
        // 
        navFrame.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.False;
        navFrame.Appearance.BackColor = global::System.Drawing.Color.White;
        navFrame.Appearance.Options.UseBackColor = true;
        navFrame.Controls.Add(pageGenerate);
        navFrame.Controls.Add(pagePreview);
        resources.ApplyResources(navFrame, "navFrame");
        navFrame.Name = "navFrame";
        navFrame.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] { pageGenerate, pagePreview });
        navFrame.SelectedPage = pageGenerate;
        // 
        // pageGenerate
        // 
        resources.ApplyResources(pageGenerate, "pageGenerate");
        pageGenerate.Controls.Add(btnGenerateReport);
        pageGenerate.Name = "pageGenerate";
        // 
        // btnGenerateReport
        // 
        resources.ApplyResources(btnGenerateReport, "btnGenerateReport");
        btnGenerateReport.Appearance.Font = (global::System.Drawing.Font)resources.GetObject("btnGenerateReport.Appearance.Font");
        btnGenerateReport.Appearance.Options.UseFont = true;
        btnGenerateReport.Appearance.Options.UseTextOptions = true;
        btnGenerateReport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        btnGenerateReport.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        btnGenerateReport.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
        btnGenerateReport.ImageOptions.ImageToTextIndent = 15;
        btnGenerateReport.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnGenerateReport.ImageOptions.SvgImage");
        btnGenerateReport.ImageOptions.SvgImageSize = new global::System.Drawing.Size(128, 128);
        btnGenerateReport.Name = "btnGenerateReport";
        // 
        // pagePreview
        // 
        resources.ApplyResources(pagePreview, "pagePreview");
        pagePreview.Controls.Add(reportPreviewView);
        pagePreview.Name = "pagePreview";
        // 
        // reportPreviewView
        // 
        reportPreviewView.Appearance.BackColor = global::System.Drawing.Color.White;
        reportPreviewView.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(reportPreviewView, "reportPreviewView");
        reportPreviewView.Name = "reportPreviewView";
        // 
        // panelHotOptions
        // 
        panelHotOptions.Controls.Add(hotOptionsControl);
        resources.ApplyResources(panelHotOptions, "panelHotOptions");
        panelHotOptions.Name = "panelHotOptions";
        // 
        // hotOptionsControl
        // 
        hotOptionsControl.Appearance.BackColor = global::System.Drawing.Color.White;
        hotOptionsControl.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(hotOptionsControl, "hotOptionsControl");
        hotOptionsControl.Name = "hotOptionsControl";
        // 
        // sideSettingsView
        // 
        resources.ApplyResources(sideSettingsView, "sideSettingsView");
        sideSettingsView.Name = "sideSettingsView";
        sideSettingsView.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Right;
        sideSettingsView.Options.AnimationType = DevExpress.Utils.Win.PopupToolWindowAnimation.None;
        sideSettingsView.Options.CloseOnOuterClick = true;
        sideSettingsView.OwnerControl = this;
        sideSettingsView.Location = new global::System.Drawing.Point(0, 0);
        sideSettingsView.Size = new global::System.Drawing.Size(615, 600);
        // 
        // ReportConfigurePreviewView
        // 
        Appearance.BackColor = global::System.Drawing.Color.White;
        Appearance.Font = (global::System.Drawing.Font)resources.GetObject("ReportConfigurePreviewView.Appearance.Font");
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(sideSettingsView);
        Controls.Add(navFrame);
        Controls.Add(panelHotOptions);
        Controls.Add(standaloneBarDockControl);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "ReportConfigurePreviewView";
        ((global::System.ComponentModel.ISupportInitialize)(barAndDockingController)).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)(barManager)).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)(popupMenu)).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)(refreshPopupMenu)).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)(navFrame)).EndInit();
        navFrame.ResumeLayout(false);
        pageGenerate.ResumeLayout(false);
        pagePreview.ResumeLayout(false);
        panelHotOptions.ResumeLayout(false);
        ((global::System.ComponentModel.ISupportInitialize)sideSettingsView).EndInit();
        sideSettingsView.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();

    }
}

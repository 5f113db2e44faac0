/*
 * Shows report presets in a list and lets the user edit, delete, translate and confirm them
 * through a ReactiveUI view model. The constructor builds the designer layout. Outside design mode
 * it registers OnWhenActivated, which needs ViewModel to be set by then. That method binds the
 * commands, the enabled states, the preset list and the options overview, and all of these
 * bindings last only for the current activation. Selecting a row in the list writes
 * SelectedPresetId, and the double-click and translate-icon handlers read or set that id before
 * running view-model commands.
 */
using System.ComponentModel;
using System.Drawing.Text;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Runtime.Versioning;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Translate;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report.Presets;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Forms;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Common.Controls;

[SupportedOSPlatform("windows")]
public class ReportPresetsAdministrationView
    : XtraUserControl,
        IViewFor<ReportPresetsAdministrationViewModel>
{
    #region ViewModel

    /// <summary>
    /// The view model dependency property.
    /// </summary>

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
#pragma warning disable CS0618
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#pragma warning restore CS0618
    public ReportPresetsAdministrationViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // Assigning an object of any other type sets ViewModel to null rather than throwing.
        set => ViewModel = value as ReportPresetsAdministrationViewModel;
    }

    #endregion

    #region De-/Initialization

    /// <summary>
    /// Initializes a new instance of the <see cref="ReportPresetsAdministrationView"/> class.
    /// </summary>
    public ReportPresetsAdministrationView()
    {
        InitializeComponent();

        // In the designer the constructor stops after layout, so no bindings or activation handler
        // are registered.
        if (this.IsInDesignMode())
        {
            return;
        }

        // (Standard) initialize once
        this.WhenActivated(OnWhenActivated);
    }

    /// <summary>
    /// Sets the focus on the preset list control.
    /// </summary>
    /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        // Focus received by the control is passed on to the preset list, so keyboard input lands
        // on the presets.
        listBoxPresets.Focus();
    }

    /// <summary>
    /// Binds the <see cref="ViewModel"/> to the UI.
    /// </summary>
    /// <param name="disposables">The disposables to use.</param>
    protected void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposables)
    {
        #region Parameter check

        // Every binding below dereferences ViewModel, so activating the view before it is assigned
        // throws here instead of failing partway through binding.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        #endregion

        #region Initialize

        ControlHelper.SubscribeToInitialize(ViewModel, this);

        btn_OK.Appearance.BackColor = AppColors.BrandBackground.Color;
        // Besides running OkCommand through the binding below, the button carries DialogResult.OK,
        // so a hosting modal form closes with that result when it is clicked.
        btn_OK.DialogResult = DialogResult.OK;

        #endregion

        #region BindCommand

        // Each binding is added to the activation disposables, so it is released when the view
        // deactivates.
        this.BindCommand(
                ViewModel,
                x => x.OkCommand,
                x => x.btn_OK
            )
            .DisposeWith(disposables);

        this.BindCommand(
                ViewModel,
                x => x.EditPresetCommand,
                x => x.barItemEditPreset
            )
            .DisposeWith(disposables);

        this.BindCommand(
                ViewModel,
                x => x.DeletePresetCommand,
                x => x.barItemDeletePreset
            )
            .DisposeWith(disposables);

        this.BindCommand(
                ViewModel,
                x => x.CloseCommand,
                x => x.btn_Close
            )
            .DisposeWith(disposables);

        #endregion

        #region Bind

        // The edit and delete toolbar items are enabled only while CanEdit and CanDelete are true.
        this.OneWayBind(ViewModel, x => x.CanEdit, x => x.barItemEditPreset.Enabled)
            .DisposeWith(disposables);

        this.OneWayBind(
                ViewModel,
                x => x.CanDelete,
                x => x.barItemDeletePreset.Enabled
            )
            .DisposeWith(disposables);

        ViewModel
            .WhenAnyValue(x => x.Presets)
            .Subscribe(presets =>
            {
                // The handler is detached while the list is refilled and reset to no selection.
                // Without this, the change of data source would write SelectedPresetId. For
                // example, a new list of three presets shows no highlighted row, and the view
                // model keeps its previous id.
                listBoxPresets.SelectedIndexChanged -= listBoxPresets_SelectedIndexChanged;
                listBoxPresets.DataSource = presets;
                listBoxPresets.SelectedIndex = -1;
                listBoxPresets.SelectedIndexChanged += listBoxPresets_SelectedIndexChanged;
            })
            .DisposeWith(disposables);

        #endregion

        #region Sync

        // When the selected id changes, the list is redrawn on the UI thread so its rendered items
        // reflect the new value.
        ViewModel
            .WhenAnyValue(x => x.SelectedPresetId)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ => listBoxPresets.Invalidate())
            .DisposeWith(disposables);

        #endregion

        #region Keys

        // Escape runs the same CloseCommand that is bound to btn_Close.
        this.BindCommandToKey(Keys.Escape, ViewModel.CloseCommand, disposables);

        #endregion

        #region Sync

        // Only non-null overviews are passed to the child view, so a null value leaves the last
        // overview on screen.
        ViewModel
            .WhenAnyValue(x => x.ReportOptionsOverview)
            .WhereNotNull()
            .Subscribe(x => reportOptionOverviewView.ViewModel = x)
            .DisposeWith(disposables);

        #endregion
    }

    #endregion

    #region Eventhandling

    private void ListBoxPresets_DoubleClick(object? sender, EventArgs e)
    {
        // Guid.Empty means no preset is selected, so a double-click without a selection does
        // nothing.
        if (
            ViewModel != null
            && ViewModel.SelectedPresetId != Guid.Empty
        )
        {
            // This subscription is tied to the view model's own disposables, not to the
            // activation, so it can outlive the current activation.
            ViewModel
            .EditPresetCommand.Execute()
            .Subscribe()
            .DisposeWith(ViewModel.Disposables);
        }
    }

    private void listBoxPresets_SelectedIndexChanged(
        object? sender,
        EventArgs e
    )
    {
        // When SelectedItem is null, for example after the reset to index -1, or is not a
        // ReportPresetModel, the id is left unchanged, so clearing the list selection never clears
        // SelectedPresetId.
        var selectedPreset = listBoxPresets.SelectedItem as ReportPresetModel;

        if (ViewModel != null && selectedPreset != null)
        {
            ViewModel.SelectedPresetId = selectedPreset.Id;
        }
    }

    /// <summary>
    /// Because this is an async void event handler, an exception thrown after an await is raised on
    /// the UI synchronization context instead of being returned to a caller.
    /// </summary>
    private async void listBoxPresets_HtmlElementMouseClick(
        object sender,
        ListBoxHtmlElementMouseEventArgs e
    )
    {
        #region Parameter Check

        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        #endregion

        //Translate logic
        if (e.ElementId == "translate-icon-id")
        {
            // Clicks on other template elements, or on items that are not ReportPresetModel, fall
            // through and are ignored.
            if (
                e.Item is ReportPresetModel translatedItem
            )
            {
                //select current row to generate translateviewmodel for currently clicked row
                ViewModel.SelectedPresetId = translatedItem.Id;
                
                // The clicked row becomes the selected preset first, so the view model builds the
                // translation data for that row. The callback disables this control while the
                // modal dialog is open. When the control sits in a form with a parent, the dialog
                // is placed 10 pixels left of the cursor, so a cursor at (500, 300) gives (490,
                // 300); otherwise Point.Empty is passed.
                TranslateViewModel? translationVm = await ViewModel.GenerateTranslateViewModel(
                    viewModels =>
                    {
                        //translate column windows form
                        Enabled = false;

                        var alignLocation =
                            FindForm() != null && Parent != null
                            ? new Point(Cursor.Position.X - 10, Cursor.Position.Y)
                            : Point.Empty;

                        ViewModelXtraForm.ShowDialog(viewModels, alignLocation, FindForm(), null);
                        
                        Enabled = true;
                    }
                );

                // A null result means there is nothing to translate. Otherwise the handler waits
                // for TranslateCommand to finish.
                if (translationVm != null)
                {
                    _ = await translationVm.TranslateCommand.Execute().ToTask();
                }
            }
        }
    }

    #endregion

    #region Clean up

    /// <summary>
    /// Releases the unmanaged resources used by the Control and its child controls and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        // The components container is released only on explicit disposal, and only if the designer
        // created it.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// The designer fields below are created and wired in InitializeComponent.
    /// </summary>
    private ObbenixBarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private ObbenixSimpleButton btn_OK;
    private DevExpress.XtraBars.StandaloneBarDockControl presetsStandaloneBarDockControl;
    private DevExpress.XtraBars.Bar barManagePresets;
    private DevExpress.XtraBars.BarButtonItem barItemEditPreset;
    private DevExpress.XtraBars.BarButtonItem barItemDeletePreset;
    /// <summary>
    /// This list is filled from Presets, draws its items with htmlTemplate1 using the Translate and
    /// Settings images, and raises the selection, double-click and HTML element click events
    /// handled above.
    /// </summary>
    private DevExpress.XtraEditors.ListBoxControl listBoxPresets;
    private DevExpress.Utils.Html.HtmlTemplate htmlTemplate1;
    private DevExpress.XtraEditors.PanelControl bottomPanel;
    private DevExpress.XtraEditors.LabelControl horizontalLine;
    private DevExpress.Utils.SvgImageCollection svgImageCollection;
    private DevExpress.XtraEditors.PanelControl panelTop;
    private DevExpress.XtraEditors.LabelControl labelTitle;
    private ObbenixCloseButton btn_Close;
    private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
    /// <summary>
    /// This child view receives the view model's ReportOptionsOverview whenever that value is
    /// non-null.
    /// </summary>
    private Reporting.ReportOptions.OptionsOverview.ReportOptionOverviewView reportOptionOverviewView;
    private DevExpress.XtraEditors.PanelControl panelControl;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(ReportPresetsAdministrationView));
        barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(components);
        barManager = new ObbenixBarManager(components);
        barManagePresets = new DevExpress.XtraBars.Bar();
        barItemEditPreset = new DevExpress.XtraBars.BarButtonItem();
        barItemDeletePreset = new DevExpress.XtraBars.BarButtonItem();
        presetsStandaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        btn_OK = new ObbenixSimpleButton();
        listBoxPresets = new DevExpress.XtraEditors.ListBoxControl();
        svgImageCollection = new SvgImageCollection(components);
        htmlTemplate1 = new DevExpress.Utils.Html.HtmlTemplate();
        bottomPanel = new DevExpress.XtraEditors.PanelControl();
        horizontalLine = new DevExpress.XtraEditors.LabelControl();
        panelTop = new DevExpress.XtraEditors.PanelControl();
        btn_Close = new ObbenixCloseButton();
        labelTitle = new DevExpress.XtraEditors.LabelControl();
        panelControl = new DevExpress.XtraEditors.PanelControl();
        reportOptionOverviewView = new Reporting.ReportOptions.OptionsOverview.ReportOptionOverviewView();
        ((ISupportInitialize)barAndDockingController1).BeginInit();
        ((ISupportInitialize)barManager).BeginInit();
        ((ISupportInitialize)listBoxPresets).BeginInit();
        ((ISupportInitialize)svgImageCollection).BeginInit();
        ((ISupportInitialize)bottomPanel).BeginInit();
        bottomPanel.SuspendLayout();
        ((ISupportInitialize)panelTop).BeginInit();
        panelTop.SuspendLayout();
        ((ISupportInitialize)panelControl).BeginInit();
        panelControl.SuspendLayout();
        SuspendLayout();
        // 
        // barAndDockingController1
        // 
        barAndDockingController1.AppearancesBar.ItemsFont = new Font("Segoe UI", 10.5F);
        barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
        barAndDockingController1.PropertiesBar.BarItemHorzIndent = 6;
        // 
        // barManager
        // 
        barManager.AllowCustomization = false;
        barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { barManagePresets });
        barManager.Controller = barAndDockingController1;
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.DockControls.Add(presetsStandaloneBarDockControl);
        barManager.Form = this;
        barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barItemEditPreset, barItemDeletePreset });
        barManager.MaxItemId = 5;
        // 
        // barManagePresets
        // 
        barManagePresets.BarAppearance.Disabled.BackColor = Color.White;
        barManagePresets.BarAppearance.Disabled.BorderColor = Color.White;
        barManagePresets.BarAppearance.Disabled.Options.UseBackColor = true;
        barManagePresets.BarAppearance.Disabled.Options.UseBorderColor = true;
        barManagePresets.BarAppearance.Normal.BackColor = Color.White;
        barManagePresets.BarAppearance.Normal.BorderColor = Color.White;
        barManagePresets.BarAppearance.Normal.Font = ((Font)resources.GetObject("barManagePresets.BarAppearance.Normal.Font"));
        barManagePresets.BarAppearance.Normal.Options.UseBackColor = true;
        barManagePresets.BarAppearance.Normal.Options.UseBorderColor = true;
        barManagePresets.BarAppearance.Normal.Options.UseFont = true;
        barManagePresets.BarAppearance.Normal.Options.UseTextOptions = true;
        barManagePresets.BarAppearance.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        barManagePresets.BarItemVertIndent = 0;
        barManagePresets.BarName = "barManagePresets";
        barManagePresets.DockCol = 0;
        barManagePresets.DockRow = 0;
        barManagePresets.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
        barManagePresets.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barItemEditPreset, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barItemDeletePreset, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
        barManagePresets.OptionsBar.AllowQuickCustomization = false;
        barManagePresets.OptionsBar.DrawBorder = false;
        barManagePresets.OptionsBar.DrawDragBorder = false;
        barManagePresets.OptionsBar.MinHeight = 30;
        barManagePresets.StandaloneBarDockControl = presetsStandaloneBarDockControl;
        resources.ApplyResources(barManagePresets, "barManagePresets");
        // 
        // barItemEditPreset
        // 
        resources.ApplyResources(barItemEditPreset, "barItemEditPreset");
        barItemEditPreset.Id = 2;
        barItemEditPreset.ImageOptions.SvgImage = ((SvgImage)resources.GetObject("barItemEditPreset.ImageOptions.SvgImage"));
        barItemEditPreset.ImageOptions.SvgImageSize = new Size(16, 16);
        barItemEditPreset.ItemAppearance.Hovered.Font = ((Font)resources.GetObject("barItemEditPreset.ItemAppearance.Hovered.Font"));
        barItemEditPreset.ItemAppearance.Hovered.Options.UseFont = true;
        barItemEditPreset.Name = "barItemEditPreset";
        // 
        // barItemDeletePreset
        // 
        resources.ApplyResources(barItemDeletePreset, "barItemDeletePreset");
        barItemDeletePreset.Id = 3;
        barItemDeletePreset.ImageOptions.SvgImage = ((SvgImage)resources.GetObject("barItemDeletePreset.ImageOptions.SvgImage"));
        barItemDeletePreset.ImageOptions.SvgImageSize = new Size(16, 16);
        barItemDeletePreset.ItemAppearance.Hovered.Font = ((Font)resources.GetObject("barItemDeletePreset.ItemAppearance.Hovered.Font"));
        barItemDeletePreset.ItemAppearance.Hovered.Options.UseFont = true;
        barItemDeletePreset.Name = "barItemDeletePreset";
        // 
        // presetsStandaloneBarDockControl
        // 
        resources.ApplyResources(presetsStandaloneBarDockControl, "presetsStandaloneBarDockControl");
        presetsStandaloneBarDockControl.Appearance.BackColor = Color.White;
        presetsStandaloneBarDockControl.Appearance.BorderColor = Color.White;
        presetsStandaloneBarDockControl.Appearance.Font = ((Font)resources.GetObject("presetsStandaloneBarDockControl.Appearance.Font"));
        presetsStandaloneBarDockControl.Appearance.Options.UseBackColor = true;
        presetsStandaloneBarDockControl.Appearance.Options.UseBorderColor = true;
        presetsStandaloneBarDockControl.Appearance.Options.UseFont = true;
        presetsStandaloneBarDockControl.Border = DevExpress.XtraBars.BarDockControlBorder.Top;
        presetsStandaloneBarDockControl.CausesValidation = false;
        presetsStandaloneBarDockControl.Manager = barManager;
        presetsStandaloneBarDockControl.Name = "presetsStandaloneBarDockControl";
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
        // btn_OK
        // 
        btn_OK.Appearance.Font = ((Font)resources.GetObject("btn_OK.Appearance.Font"));
        btn_OK.Appearance.Options.UseBackColor = true;
        btn_OK.Appearance.Options.UseFont = true;
        resources.ApplyResources(btn_OK, "btn_OK");
        btn_OK.Name = "btn_OK";
        btn_OK.ShowFocusRectangle = DefaultBoolean.False;
        // 
        // listBoxPresets
        // 
        listBoxPresets.Appearance.BorderColor = Color.White;
        listBoxPresets.Appearance.Options.UseBorderColor = true;
        listBoxPresets.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        resources.ApplyResources(listBoxPresets, "listBoxPresets");
        listBoxPresets.HtmlImages = svgImageCollection;
        listBoxPresets.HtmlTemplates.AddRange(new DevExpress.Utils.Html.HtmlTemplate[] { htmlTemplate1 });
        listBoxPresets.ItemHeight = 44;
        listBoxPresets.Name = "listBoxPresets";
        listBoxPresets.SelectedIndexChanged += listBoxPresets_SelectedIndexChanged;
        listBoxPresets.HtmlElementMouseClick += listBoxPresets_HtmlElementMouseClick;
        listBoxPresets.DoubleClick += ListBoxPresets_DoubleClick;
        // 
        // svgImageCollection
        // 
        svgImageCollection.Add("Translate", ((SvgImage)resources.GetObject("svgImageCollection.Translate")));
        svgImageCollection.Add("Settings", ((SvgImage)resources.GetObject("svgImageCollection.Settings")));
        // 
        // htmlTemplate1
        // 
        htmlTemplate1.Name = "htmlTemplate1";
        resources.ApplyResources(htmlTemplate1, "htmlTemplate1");
        // 
        // bottomPanel
        // 
        resources.ApplyResources(bottomPanel, "bottomPanel");
        bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        bottomPanel.Controls.Add(btn_OK);
        bottomPanel.Name = "bottomPanel";
        // 
        // horizontalLine
        // 
        resources.ApplyResources(horizontalLine, "horizontalLine");
        horizontalLine.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        horizontalLine.LineVisible = true;
        horizontalLine.Name = "horizontalLine";
        // 
        // panelTop
        // 
        panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelTop.Controls.Add(btn_Close);
        panelTop.Controls.Add(labelTitle);
        resources.ApplyResources(panelTop, "panelTop");
        panelTop.Name = "panelTop";
        // 
        // btn_Close
        // 
        resources.ApplyResources(btn_Close, "btn_Close");
        btn_Close.Appearance.BackColor = Color.FromArgb(0, 0, 0);
        btn_Close.Appearance.ForeColor = Color.FromArgb(36, 36, 36);
        btn_Close.Appearance.Options.UseBackColor = true;
        btn_Close.Appearance.Options.UseForeColor = true;
        btn_Close.ImageOptions.SvgImage = ((SvgImage)resources.GetObject("btn_Close.ImageOptions.SvgImage"));
        btn_Close.Name = "btn_Close";
        btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        // 
        // labelTitle
        // 
        labelTitle.Appearance.Font = ((Font)resources.GetObject("labelTitle.Appearance.Font"));
        labelTitle.Appearance.Options.UseFont = true;
        resources.ApplyResources(labelTitle, "labelTitle");
        labelTitle.Name = "labelTitle";
        // 
        // panelControl
        // 
        resources.ApplyResources(panelControl, "panelControl");
        panelControl.Appearance.BackColor = Color.Transparent;
        panelControl.Appearance.Options.UseBackColor = true;
        panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelControl.Controls.Add(reportOptionOverviewView);
        panelControl.Controls.Add(listBoxPresets);
        panelControl.Name = "panelControl";
        // 
        // reportOptionOverviewView
        // 
        resources.ApplyResources(reportOptionOverviewView, "reportOptionOverviewView");
        reportOptionOverviewView.Name = "reportOptionOverviewView";
        // 
        // ReportPresetsAdministrationView
        // 
        Appearance.BackColor = Color.White;
        Appearance.Font = ((Font)resources.GetObject("ReportPresetsAdministrationView.Appearance.Font"));
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(panelControl);
        Controls.Add(panelTop);
        Controls.Add(horizontalLine);
        Controls.Add(bottomPanel);
        Controls.Add(presetsStandaloneBarDockControl);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "ReportPresetsAdministrationView";
        ((ISupportInitialize)barAndDockingController1).EndInit();
        ((ISupportInitialize)barManager).EndInit();
        ((ISupportInitialize)listBoxPresets).EndInit();
        ((ISupportInitialize)svgImageCollection).EndInit();
        ((ISupportInitialize)bottomPanel).EndInit();
        bottomPanel.ResumeLayout(false);
        ((ISupportInitialize)panelTop).EndInit();
        panelTop.ResumeLayout(false);
        panelTop.PerformLayout();
        ((ISupportInitialize)panelControl).EndInit();
        panelControl.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}

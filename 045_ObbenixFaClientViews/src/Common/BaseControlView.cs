/*
 * A DevExpress user control that serves as a base view: a standalone toolbar sits in a header
 * panel above a main panel, and the toolbar holds a back button. The view is bound to a
 * NavigatedViewModel through IViewFor. At runtime the constructor builds the layout, inserts the
 * back button link into the toolbar and hides it, then registers the activation callback. Once
 * loaded, every child control routes the first extended mouse button to a back-button click, and
 * F5 asks the view model to refresh.
 */
#pragma warning disable CA5394

namespace Obbenix.Fa.Client.Views.Common;

using System.ComponentModel;
using System.Reactive.Disposables;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Views.Common.Controls;

public class BaseControlView : XtraUserControl, IViewFor
{
    /// <summary>
    /// Owns the bar manager and the docking controller; Dispose releases it.
    /// </summary>
    private IContainer? components;
    protected Bar mainBar = null!;
    protected ObbenixBarManager barManager = null!;
    protected BarButtonItem btn_Back = null!;
    protected System.Windows.Forms.Panel panelMain = null!;
    protected System.Windows.Forms.Panel panelHeader = null!;
    protected StandaloneBarDockControl standaloneBarDockControl = null!;
    protected BarDockControl barDockControlTop = null!;
    protected BarDockControl barDockControlBottom = null!;
    protected BarDockControl barDockControlLeft = null!;
    protected BarDockControl barDockControlRight = null!;
    private BarAndDockingController barAndDockingController1 = null!;

    public BaseControlView()
    {
        this.InitializeComponent();

        // In the designer the constructor stops here, so the back link is not inserted and no
        // activation callback is registered.
        if (this.IsInDesignMode())
        {
            return;
        }

        // Index 0 puts the back button link ahead of every other link already on the main bar.
        this.mainBar.LinksPersistInfo.Insert(
            0,
            new LinkPersistInfo(
                BarLinkUserDefines.PaintStyle,
                this.btn_Back,
                BarItemPaintStyle.CaptionGlyph));

        // NavigateBack checks only Enabled, so a hidden but enabled button can still be clicked
        // through the mouse handlers.
        this.btn_Back.Visibility = BarItemVisibility.Never;

        this.WhenActivated(this.OnWhenActivated);
    }

    /// <summary>
    /// Gets or sets the view model associated with this view.
    /// IViewFor.ViewModel is implemented explicitly because its type is object.
    /// </summary>
    /// <value>
    /// The view model.
    /// </value>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public NavigatedViewModel? ViewModel { get; set; }

    /// <summary>
    /// Because of the `as` cast, assigning any object that is not a NavigatedViewModel stores null.
    /// </summary>
    object? IViewFor.ViewModel
    {
        get => this.ViewModel;
        set => this.ViewModel = value as NavigatedViewModel;
    }

    /// <summary>
    /// Throws ArgumentNullException if the view is activated before a view model is assigned.
    /// </summary>
    protected virtual void OnWhenActivated(CompositeDisposable disposables)
    {
        ArgumentNullException.ThrowIfNull(this.ViewModel);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Handlers are attached only to the controls that exist at load time.
        HookupNavigationButtons(this);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == Keys.F5)
        {
            // The key still goes on to the base handler, so F5 is not treated as consumed here.
            this.ViewModel?.Refresh();
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void HookupNavigationButtons(Control ctrl)
    {
        // The walk covers every descendant depth-first. Removing a handler before adding it keeps
        // a control that is hooked twice from getting duplicate handlers.
        for (var index = ctrl.Controls.Count - 1; index >= 0; index--)
        {
            var control = ctrl.Controls[index];
            control.PreviewKeyDown -= this.HandlePreviewKeyDown;
            control.PreviewKeyDown += this.HandlePreviewKeyDown;

            control.MouseDown -= this.HandleMouseDown;
            control.MouseDown += this.HandleMouseDown;
            this.HookupNavigationButtons(control);
        }
    }

    private void HandlePreviewKeyDown(object? sender, PreviewKeyDownEventArgs e)
    {
        if (e.KeyCode == Keys.XButton1)
        {
            this.NavigateBack(sender, e);
        }
    }

    private void HandleMouseDown(object? sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.XButton1)
        {
            this.NavigateBack(sender, e);
        }
    }

    private void NavigateBack(object? sender, EventArgs args)
    {
        // PerformClick raises the button's click event, so any handler bound to btn_Back performs
        // the actual navigation.
        if (this.btn_Back.Enabled)
        {
            this.btn_Back.PerformClick();
        }
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        var resources = new ComponentResourceManager(typeof(BaseControlView));
        this.barAndDockingController1 = new BarAndDockingController(this.components);
        this.barManager = new ObbenixBarManager(this.components);
        this.mainBar = new Bar();
        this.standaloneBarDockControl = new StandaloneBarDockControl();
        this.barDockControlTop = new BarDockControl();
        this.barDockControlBottom = new BarDockControl();
        this.barDockControlLeft = new BarDockControl();
        this.barDockControlRight = new BarDockControl();
        this.btn_Back = new BarButtonItem();
        this.panelMain = new System.Windows.Forms.Panel();
        this.panelHeader = new System.Windows.Forms.Panel();
        ((ISupportInitialize)this.barAndDockingController1).BeginInit();
        ((ISupportInitialize)this.barManager).BeginInit();
        this.panelHeader.SuspendLayout();
        this.SuspendLayout();
        //
        // barAndDockingController1
        //
        this.barAndDockingController1.AppearancesBar.ItemsFont = new System.Drawing.Font("Segoe UI", 10f);
        //
        // barManager
        //
        this.barManager.AllowCustomization = false;
        this.barManager.AllowQuickCustomization = false;
        this.barManager.Bars.AddRange(new Bar[] { this.mainBar });
        this.barManager.Controller = this.barAndDockingController1;
        this.barManager.DockControls.Add(this.standaloneBarDockControl);
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.Form = this;
        this.barManager.Items.AddRange(new BarItem[] { this.btn_Back });
        this.barManager.MaxItemId = 4;
        this.barManager.ShowCloseButton = true;
        //
        // mainBar
        //
        this.mainBar.BarAppearance.Normal.BackColor = System.Drawing.Color.White;
        this.mainBar.BarAppearance.Normal.BorderColor = System.Drawing.Color.White;
        this.mainBar.BarAppearance.Normal.Options.UseBackColor = true;
        this.mainBar.BarAppearance.Normal.Options.UseBorderColor = true;
        this.mainBar.BarName = "Main menu";
        this.mainBar.DockCol = 0;
        this.mainBar.DockRow = 0;
        this.mainBar.DockStyle = BarDockStyle.Standalone;
        this.mainBar.OptionsBar.DrawBorder = false;
        this.mainBar.OptionsBar.DrawDragBorder = false;
        this.mainBar.OptionsBar.MinHeight = 32;
        this.mainBar.StandaloneBarDockControl = this.standaloneBarDockControl;
        resources.ApplyResources(this.mainBar, "mainBar");
        //
        // standaloneBarDockControl
        //
        this.standaloneBarDockControl.Appearance.BackColor = System.Drawing.Color.White;
        this.standaloneBarDockControl.Appearance.BorderColor = System.Drawing.Color.White;
        this.standaloneBarDockControl.Appearance.Options.UseBackColor = true;
        this.standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
        this.standaloneBarDockControl.Border = BarDockControlBorder.Bottom;
        this.standaloneBarDockControl.CausesValidation = false;
        resources.ApplyResources(this.standaloneBarDockControl, "standaloneBarDockControl");
        this.standaloneBarDockControl.Manager = this.barManager;
        this.standaloneBarDockControl.Name = "standaloneBarDockControl";
        //
        // barDockControlTop
        //
        this.barDockControlTop.CausesValidation = false;
        resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
        this.barDockControlTop.Manager = this.barManager;
        //
        // barDockControlBottom
        //
        this.barDockControlBottom.CausesValidation = false;
        resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
        this.barDockControlBottom.Manager = this.barManager;
        //
        // barDockControlLeft
        //
        this.barDockControlLeft.CausesValidation = false;
        resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
        this.barDockControlLeft.Manager = this.barManager;
        //
        // barDockControlRight
        //
        this.barDockControlRight.CausesValidation = false;
        resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
        this.barDockControlRight.Manager = this.barManager;
        //
        // btn_Back
        //
        resources.ApplyResources(this.btn_Back, "btn_Back");
        this.btn_Back.Id = 1;
        this.btn_Back.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btn_Back.ImageOptions.SvgImage");
        this.btn_Back.Name = "btn_Back";
        //
        // panelMain
        //
        this.panelMain.BackColor = System.Drawing.Color.White;
        resources.ApplyResources(this.panelMain, "panelMain");
        this.panelMain.Name = "panelMain";
        //
        // panelHeader
        //
        this.panelHeader.BackColor = System.Drawing.Color.White;
        this.panelHeader.Controls.Add(this.standaloneBarDockControl);
        resources.ApplyResources(this.panelHeader, "panelHeader");
        this.panelHeader.Name = "panelHeader";
        //
        // BaseControlView
        //
        this.Appearance.Font = (System.Drawing.Font)resources.GetObject("BaseControlView.Appearance.Font");
        this.Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.panelMain);
        this.Controls.Add(this.panelHeader);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlTop);
        this.Name = "BaseControlView";
        ((ISupportInitialize)this.barAndDockingController1).EndInit();
        ((ISupportInitialize)this.barManager).EndInit();
        this.panelHeader.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}

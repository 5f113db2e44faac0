/*
 * Builds a module overview screen from three child views: the navigation tabs, the category list
 * and the tile list. When the view is activated, it hands each of them its sub-view-model from the
 * shared ModuleOverviewViewModel. Skin colors are applied once in the constructor and again on
 * each default look-and-feel style change, through a handler that is attached only while the view
 * is activated. Changing the selected tab or category clears the tile search text. Each value from
 * the tile view-model's MoreCommand opens the options menu with the shared popup menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Navigation;
using Obbenix.Fa.Client.Views.Common.Parts;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Shared.Dto.WebEnums;

namespace Obbenix.Fa.Client.Views.Module;

/// <summary>
///     <para>
///         Beinhaltet 1) eine horizontale mittige Kategorien-Liste
///                 2) Die Navigations-Tabs
///                 3) die Liste der Tabs (im TileControl)
///         Alle Infos kommen aus den Views.
///         </para>
/// </summary>
public class ModuleOverviewView : XtraUserControl, IViewFor<Framework.Presentation.BaseClasses.Module.ModuleOverviewViewModel>
{
    #region private Variables:

    private System.ComponentModel.IContainer components;
    private ObbenixPopupMenu popupMenu;
    /// <summary>
    /// Owns mainBar and popupMenu, and uses this control as its form, so bar dock controls are
    /// placed inside it.
    /// </summary>
    protected ObbenixBarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;

    #endregion

    #region protected Variables:

    protected DevExpress.Utils.SvgImageCollection svgImageCollection;
    protected TileControlView tileControl;
    protected NavigationCategoriesView navCategoriesViewControl;

    /// <summary>
    ///     Die Main-Area-Bar und die TopControl-Bar
    /// </summary>
    protected Bar mainBar;

    /// <summary>
    /// Hosts mainBar, because the bar is docked Standalone; its minimum and maximum height are both
    /// 32 pixels.
    /// </summary>
    protected StandaloneBarDockControl standaloneBarDockControl;

    // Derzeit immer and Haupt-Bar angedockt
    protected Panel panelMainBar;

    /// <summary>
    /// Starts hidden and takes 56 pixels at the bottom of panelAll once made visible.
    /// </summary>
    protected SidePanel bottomSidePanel;

    // Links, Oben, FlyOut
    protected DevExpress.Utils.FlyoutPanel flyoutPanel;
    protected DevExpress.Utils.FlyoutPanelControl flyoutPanelControl;
    protected Panel panelSearchForCategory;
    protected Panel panelCategoriesAndSearch;

    /// <summary>
    ///     Panel wo rechts die Suchfunktion reinkommt, wenn die mittlere Bar KOMPAKT ist!
    /// </summary>
    protected Panel panelSearchForBar;

    /// <summary>
    /// A 24-pixel strip docked right that keeps the content away from the right edge.
    /// </summary>
    private Panel panelEmptyRight;

    private Panel panelAll;

    protected NavigationTabsView navViewControl;

    /// <summary>
    /// Spacer panels; panelMainBarBottomLine is 1 pixel high and is the only one colored with the
    /// stroke color, so it draws a separator under the bar.
    /// </summary>
    private Panel panelMainBarTop;
    private Panel panelMainBarBottom;
    private Panel panelCatEmptyTop;
    private Panel panelCatEmptyBottom;
    private Panel panelMainBarBottomLine;

    #endregion

    #region INotifyPropertyChanges:

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Framework.Presentation.BaseClasses.Module.ModuleOverviewViewModel ViewModel
    {
        // The `as` cast returns null, rather than throwing, when the stored object is another
        // type.
        get { return ((IViewFor)this).ViewModel as Framework.Presentation.BaseClasses.Module.ModuleOverviewViewModel; }
        set { ((IViewFor)this).ViewModel = value; }
    }

    /// <summary>
    /// Single storage behind the typed ViewModel property and GetViewModel/SetViewModel.
    /// </summary>
    object IViewFor.ViewModel { get; set; }

    #endregion

    #region Constructors:

    public ModuleOverviewView()
    {
        InitializeComponent();
        // At design time the method returns before activation wiring and skin colors, so neither
        // the view model nor AppColors is touched.
        if (this.IsInDesignMode())
            return;

        // OnWhenActivated runs on each activation, and everything added to its disposables is
        // released on deactivation.
        this.WhenActivated(OnWhenActivated);


        // MainBar und Co. einfärben
        SetSkinColors();
    }

    #endregion

    #region View-Funktionen / Settings:

    private void OnPaletteChanged(object? sender, EventArgs e)
    {
        SetSkinColors();
    }


    /// <summary>
    /// Overwrites the White colors set in InitializeComponent with the current palette's
    /// NeutralBackground1, which keeps all panels in step with the skin.
    /// </summary>
    private void SetSkinColors()
    {
        Color bgColor = AppColors.NeutralBackground1.Color;
        this.BackColor = bgColor;
        this.flyoutPanel.BackColor = bgColor;
        this.panelAll.BackColor = bgColor;
        this.panelCategoriesAndSearch.BackColor = bgColor;
        this.panelSearchForCategory.BackColor = bgColor;
        this.panelCatEmptyTop.BackColor = bgColor;
        this.panelCatEmptyBottom.BackColor = bgColor;
        this.bottomSidePanel.BackColor = bgColor;
        this.flyoutPanelControl.BackColor = bgColor;
        this.panelMainBar.BackColor = bgColor;
        this.panelSearchForBar.BackColor = bgColor;
        this.panelMainBarTop.BackColor = bgColor;
        this.panelMainBarBottom.BackColor = bgColor;
        this.panelMainBarBottomLine.BackColor = AppColors.NeutralStroke2.Color;
        this.panelEmptyRight.BackColor = bgColor;
        this.standaloneBarDockControl.Appearance.BackColor = bgColor;
        this.standaloneBarDockControl.Appearance.BorderColor = bgColor;
        this.mainBar.BarAppearance.Normal.BackColor = bgColor;
        this.mainBar.BarAppearance.Normal.BorderColor = bgColor;
    }

    #endregion

    #region Methoden:

    /// <summary>
    /// A direct cast, so a mismatched type throws InvalidCastException, unlike the ViewModel
    /// property which yields null.
    /// </summary>
    public T GetViewModel<T>() => (T)((IViewFor)this).ViewModel;

    public void SetViewModel<T>(T value) => ((IViewFor)this).ViewModel = value;

    protected virtual void OnWhenActivated(CompositeDisposable disposables)
    {
        // Every step below dereferences ViewModel, so activation without one fails here at once.
        ArgumentNullException.ThrowIfNull(this.ViewModel, "ViewModel"); // Should never be null

        UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;
        // Pairing the subscription with a disposable removes the handler on deactivation; without
        // it each activation would add another copy.
        Disposable.Create(() => UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged)
            .DisposeWith(disposables);

        this.ViewModel.SubscribeToInitialize(this);

        // Child views get their view-models before the subscriptions below, which call into
        // tileControl.
        this.navViewControl.ViewModel = this.ViewModel.TabViewModel;
        this.navCategoriesViewControl.ViewModel = this.ViewModel.CategoriesViewModel;
        this.tileControl.ViewModel = this.ViewModel.TileControlViewModel;

        // Each value the command produces is forwarded as isClick together with the popup menu
        // owned by barManager.
        this.ViewModel.TileControlViewModel.MoreCommand
            .Subscribe(isClick => { this.tileControl.ShowOptionsMenu(isClick, this.popupMenu); })
            .DisposeWith(disposables);

        // WhenAnyValue also emits the current value on subscribe, so the search text is cleared at
        // activation too; ObserveOn moves the control update onto the UI thread.
        this.ViewModel.TabViewModel
            .WhenAnyValue(x => x.SelectedTab)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ => { this.tileControl.SearchText = string.Empty; })
            .DisposeWith(disposables);

        this.ViewModel.CategoriesViewModel
            .WhenAnyValue(x => x.SelectedCategory)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ => { this.tileControl.SearchText = string.Empty; })
            .DisposeWith(disposables);
    }

    #endregion

    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
        // Detaches the palette handler even if deactivation never ran; removing a handler that is
        // not attached is a no-op.
        if (disposing) UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged;
        if (disposing && (this.components != null)) this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new(typeof(ModuleOverviewView));
        this.popupMenu = new ObbenixPopupMenu(this.components);
        this.barManager = new ObbenixBarManager(this.components);
        this.mainBar = new Bar();
        this.standaloneBarDockControl = new StandaloneBarDockControl();
        this.barDockControlTop = new BarDockControl();
        this.barDockControlBottom = new BarDockControl();
        this.barDockControlLeft = new BarDockControl();
        this.barDockControlRight = new BarDockControl();
        this.svgImageCollection = new DevExpress.Utils.SvgImageCollection(this.components);
        this.tileControl = new TileControlView();
        this.navViewControl = new NavigationTabsView();
        this.navCategoriesViewControl = new NavigationCategoriesView();
        this.panelMainBar = new System.Windows.Forms.Panel();
        this.panelSearchForBar = new System.Windows.Forms.Panel();
        this.panelMainBarTop = new System.Windows.Forms.Panel();
        this.panelMainBarBottom = new System.Windows.Forms.Panel();
        this.panelMainBarBottomLine = new System.Windows.Forms.Panel();
        this.bottomSidePanel = new SidePanel();
        this.flyoutPanel = new DevExpress.Utils.FlyoutPanel();
        this.flyoutPanelControl = new DevExpress.Utils.FlyoutPanelControl();
        this.panelCategoriesAndSearch = new Panel();
        this.panelSearchForCategory = new System.Windows.Forms.Panel();
        this.panelCatEmptyTop = new System.Windows.Forms.Panel();
        this.panelCatEmptyBottom = new System.Windows.Forms.Panel();
        this.panelEmptyRight = new System.Windows.Forms.Panel();
        this.panelAll = new Panel();
        ((ISupportInitialize)(this.popupMenu)).BeginInit();
        ((ISupportInitialize)(this.barManager)).BeginInit();
        ((ISupportInitialize)(this.svgImageCollection)).BeginInit();
        ((ISupportInitialize)(this.tileControl)).BeginInit();
        this.panelMainBar.SuspendLayout();
        this.panelMainBarBottom.SuspendLayout();
        ((ISupportInitialize)(this.flyoutPanel)).BeginInit();
        this.flyoutPanel.SuspendLayout();
        ((ISupportInitialize)(this.flyoutPanelControl)).BeginInit();
        this.panelCategoriesAndSearch.SuspendLayout();
        this.panelAll.SuspendLayout();
        this.SuspendLayout();
        // 
        // popupMenu
        // 
        popupMenu.Manager = barManager;
        popupMenu.Name = "popupMenu";
        // 
        // barManager
        // 
        this.barManager.AllowQuickCustomization = false;
        this.barManager.Bars.AddRange(new Bar[] { this.mainBar });
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.DockControls.Add(this.standaloneBarDockControl);
        this.barManager.Form = this;
        this.barManager.MainMenu = this.mainBar;
        this.barManager.MaxItemId = 20;
        // 
        // mainBar
        // 
        this.mainBar.BarAppearance.Normal.BackColor = System.Drawing.Color.White;
        this.mainBar.BarAppearance.Normal.BorderColor = System.Drawing.Color.White;
        this.mainBar.BarAppearance.Normal.Options.UseBackColor = true;
        this.mainBar.BarAppearance.Normal.Options.UseBorderColor = true;
        this.mainBar.BarName = "Main";
        this.mainBar.DockCol = 0;
        this.mainBar.DockRow = 0;
        this.mainBar.DockStyle = BarDockStyle.Standalone;
        this.mainBar.Offset = 5;
        this.mainBar.OptionsBar.AllowQuickCustomization = false;
        this.mainBar.OptionsBar.DrawBorder = false;
        this.mainBar.OptionsBar.DrawDragBorder = false;
        this.mainBar.OptionsBar.MinHeight = 32;
        this.mainBar.StandaloneBarDockControl = this.standaloneBarDockControl;
        this.mainBar.Text = "Main";
        // 
        // standaloneBarDockControl
        // 
        this.standaloneBarDockControl.Appearance.BackColor = System.Drawing.Color.White;
        this.standaloneBarDockControl.Appearance.BorderColor = System.Drawing.Color.White;
        this.standaloneBarDockControl.Appearance.Options.UseBackColor = true;
        this.standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
        this.standaloneBarDockControl.CausesValidation = false;
        this.standaloneBarDockControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.standaloneBarDockControl.Location = new System.Drawing.Point(0, 8);
        this.standaloneBarDockControl.Manager = this.barManager;
        this.standaloneBarDockControl.Margin = new System.Windows.Forms.Padding(0);
        this.standaloneBarDockControl.MaximumSize = new System.Drawing.Size(0, 32);
        this.standaloneBarDockControl.MinimumSize = new System.Drawing.Size(0, 32);
        this.standaloneBarDockControl.Name = "standaloneBarDockControl";
        this.standaloneBarDockControl.Padding = new System.Windows.Forms.Padding(0, 0, 24, 0);
        this.standaloneBarDockControl.Size = new System.Drawing.Size(460, 32);
        this.standaloneBarDockControl.Text = "standaloneBarDockControl1";
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
        this.barDockControlTop.Manager = this.barManager;
        this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.barDockControlTop.Size = new System.Drawing.Size(724, 0);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControlBottom.Location = new System.Drawing.Point(0, 558);
        this.barDockControlBottom.Manager = this.barManager;
        this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.barDockControlBottom.Size = new System.Drawing.Size(724, 0);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
        this.barDockControlLeft.Manager = this.barManager;
        this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.barDockControlLeft.Size = new System.Drawing.Size(0, 558);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControlRight.Location = new System.Drawing.Point(724, 0);
        this.barDockControlRight.Manager = this.barManager;
        this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.barDockControlRight.Size = new System.Drawing.Size(0, 558);
        // 
        // svgImageCollection
        // 
        this.svgImageCollection.Add("Image", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.Image"));
        this.svgImageCollection.Add("FavoriteStar", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.FavoriteStar"));
        this.svgImageCollection.Add("FavoriteStarFill", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.FavoriteStarFill"));
        this.svgImageCollection.Add("ImageMore", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageMore"));
        this.svgImageCollection.Add("ImageRename", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.ImageRename"));
        // 
        // tileControl
        // 
        this.tileControl.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.tileControl.Appearance.Options.UseBackColor = true;
        this.tileControl.DisplayMode = TileDisplayMode.Overview;
        this.tileControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tileControl.Location = new System.Drawing.Point(0, 152);
        this.tileControl.Margin = new System.Windows.Forms.Padding(4);
        this.tileControl.Name = "tileControl";
        this.tileControl.ShowSearchControl = true;
        this.tileControl.Size = new System.Drawing.Size(700, 350);
        this.tileControl.TabIndex = 2;
        // 
        // navViewControl
        // 
        this.navViewControl.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.navViewControl.Appearance.Options.UseBackColor = true;
        this.navViewControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.navViewControl.Location = new System.Drawing.Point(0, 0);
        this.navViewControl.Margin = new System.Windows.Forms.Padding(0);
        this.navViewControl.Name = "navViewControl";
        this.navViewControl.Size = new System.Drawing.Size(700, 44);
        this.navViewControl.TabIndex = 3;
        // 
        // navCategoriesViewControl
        // 
        this.navCategoriesViewControl.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.navCategoriesViewControl.Appearance.Options.UseBackColor = true;
        this.navCategoriesViewControl.AutoSize = true;
        this.navCategoriesViewControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.navCategoriesViewControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.navCategoriesViewControl.IsSmall = false;
        this.navCategoriesViewControl.Location = new System.Drawing.Point(0, 16);
        this.navCategoriesViewControl.Margin = new System.Windows.Forms.Padding(0);
        this.navCategoriesViewControl.MaxRowCount = -1;
        this.navCategoriesViewControl.MinimumSize = new System.Drawing.Size(356, 32);
        this.navCategoriesViewControl.Name = "navCategoriesViewControl";
        this.navCategoriesViewControl.Size = new System.Drawing.Size(460, 32);
        this.navCategoriesViewControl.TabIndex = 4;
        // 
        // panelMainBar
        // 
        this.panelMainBar.BackColor = System.Drawing.Color.Transparent;
        this.panelMainBar.Controls.Add(this.standaloneBarDockControl);
        this.panelMainBar.Controls.Add(this.panelSearchForBar);
        this.panelMainBar.Controls.Add(this.panelMainBarTop);
        this.panelMainBar.Controls.Add(this.panelMainBarBottom);
        this.panelMainBar.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelMainBar.Location = new System.Drawing.Point(0, 44);
        this.panelMainBar.Margin = new System.Windows.Forms.Padding(0);
        this.panelMainBar.Name = "panelMainBar";
        this.panelMainBar.Size = new System.Drawing.Size(700, 44);
        this.panelMainBar.TabIndex = 10;
        this.panelMainBar.Visible = false;
        // 
        // panelSearchForBar
        // 
        this.panelSearchForBar.BackColor = System.Drawing.Color.Transparent;
        this.panelSearchForBar.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelSearchForBar.Location = new System.Drawing.Point(460, 8);
        this.panelSearchForBar.Margin = new System.Windows.Forms.Padding(0);
        this.panelSearchForBar.Name = "panelSearchForBar";
        this.panelSearchForBar.Size = new System.Drawing.Size(240, 32);
        this.panelSearchForBar.TabIndex = 2;
        // 
        // panelMainBarTop
        // 
        this.panelMainBarTop.BackColor = System.Drawing.Color.Transparent;
        this.panelMainBarTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelMainBarTop.Location = new System.Drawing.Point(0, 0);
        this.panelMainBarTop.Margin = new System.Windows.Forms.Padding(0);
        this.panelMainBarTop.Name = "panelMainBarTop";
        this.panelMainBarTop.Size = new System.Drawing.Size(700, 8);
        this.panelMainBarTop.TabIndex = 0;
        // 
        // panelMainBarBottom
        // 
        this.panelMainBarBottom.BackColor = System.Drawing.Color.Transparent;
        this.panelMainBarBottom.Controls.Add(this.panelMainBarBottomLine);
        this.panelMainBarBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelMainBarBottom.Location = new System.Drawing.Point(0, 40);
        this.panelMainBarBottom.Margin = new System.Windows.Forms.Padding(0);
        this.panelMainBarBottom.Name = "panelMainBarBottom";
        this.panelMainBarBottom.Size = new System.Drawing.Size(700, 4);
        this.panelMainBarBottom.TabIndex = 1;
        // 
        // panelMainBarBottomLine
        // 
        this.panelMainBarBottomLine.BackColor = System.Drawing.Color.Transparent;
        this.panelMainBarBottomLine.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelMainBarBottomLine.ForeColor = System.Drawing.Color.Transparent;
        this.panelMainBarBottomLine.Location = new System.Drawing.Point(0, 3);
        this.panelMainBarBottomLine.Margin = new System.Windows.Forms.Padding(0);
        this.panelMainBarBottomLine.Name = "panelMainBarBottomLine";
        this.panelMainBarBottomLine.Size = new System.Drawing.Size(700, 1);
        this.panelMainBarBottomLine.TabIndex = 0;
        // 
        // bottomSidePanel
        // 
        this.bottomSidePanel.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.bottomSidePanel.Appearance.Options.UseBackColor = true;
        this.bottomSidePanel.BorderThickness = 0;
        this.bottomSidePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.bottomSidePanel.Location = new System.Drawing.Point(0, 502);
        this.bottomSidePanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.bottomSidePanel.Name = "bottomSidePanel";
        this.bottomSidePanel.Size = new System.Drawing.Size(700, 56);
        this.bottomSidePanel.TabIndex = 15;
        this.bottomSidePanel.Text = "sidePanel";
        this.bottomSidePanel.Visible = false;
        // 
        // flyoutPanel
        // 
        this.flyoutPanel.Controls.Add(this.flyoutPanelControl);
        this.flyoutPanel.Location = new System.Drawing.Point(350, 364);
        this.flyoutPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.flyoutPanel.Name = "flyoutPanel";
        this.flyoutPanel.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Right;
        this.flyoutPanel.Options.CloseOnOuterClick = true;
        this.flyoutPanel.OwnerControl = this.tileControl;
        this.flyoutPanel.Size = new System.Drawing.Size(137, 138);
        this.flyoutPanel.TabIndex = 20;
        // 
        // flyoutPanelControl
        // 
        this.flyoutPanelControl.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.flyoutPanelControl.Appearance.Options.UseBackColor = true;
        this.flyoutPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.flyoutPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.flyoutPanelControl.FlyoutPanel = this.flyoutPanel;
        this.flyoutPanelControl.Location = new System.Drawing.Point(0, 0);
        this.flyoutPanelControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.flyoutPanelControl.Name = "flyoutPanelControl";
        this.flyoutPanelControl.Size = new System.Drawing.Size(137, 138);
        this.flyoutPanelControl.TabIndex = 0;
        // 
        // panelCategoriesAndSearch
        // 
        this.panelCategoriesAndSearch.AutoSize = true;
        this.panelCategoriesAndSearch.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.panelCategoriesAndSearch.Controls.Add(this.navCategoriesViewControl);
        this.panelCategoriesAndSearch.Controls.Add(this.panelSearchForCategory);
        this.panelCategoriesAndSearch.Controls.Add(this.panelCatEmptyTop);
        this.panelCategoriesAndSearch.Controls.Add(this.panelCatEmptyBottom);
        this.panelCategoriesAndSearch.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelCategoriesAndSearch.Location = new System.Drawing.Point(0, 88);
        this.panelCategoriesAndSearch.Margin = new System.Windows.Forms.Padding(0);
        this.panelCategoriesAndSearch.Name = "panelCategoriesAndSearch";
        this.panelCategoriesAndSearch.Size = new System.Drawing.Size(700, 64);
        this.panelCategoriesAndSearch.TabIndex = 25;
        // 
        // panelSearchForCategory
        // 
        this.panelSearchForCategory.BackColor = System.Drawing.Color.Transparent;
        this.panelSearchForCategory.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelSearchForCategory.Location = new System.Drawing.Point(460, 16);
        this.panelSearchForCategory.Margin = new System.Windows.Forms.Padding(0);
        this.panelSearchForCategory.MinimumSize = new System.Drawing.Size(100, 32);
        this.panelSearchForCategory.Name = "panelSearchForCategory";
        this.panelSearchForCategory.Size = new System.Drawing.Size(240, 32);
        this.panelSearchForCategory.TabIndex = 6;
        // 
        // panelCatEmptyTop
        // 
        this.panelCatEmptyTop.BackColor = System.Drawing.Color.Transparent;
        this.panelCatEmptyTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelCatEmptyTop.Location = new System.Drawing.Point(0, 0);
        this.panelCatEmptyTop.Margin = new System.Windows.Forms.Padding(0);
        this.panelCatEmptyTop.Name = "panelCatEmptyTop";
        this.panelCatEmptyTop.Size = new System.Drawing.Size(700, 16);
        this.panelCatEmptyTop.TabIndex = 7;
        // 
        // panelCatEmptyBottom
        // 
        this.panelCatEmptyBottom.BackColor = System.Drawing.Color.Transparent;
        this.panelCatEmptyBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelCatEmptyBottom.Location = new System.Drawing.Point(0, 48);
        this.panelCatEmptyBottom.Margin = new System.Windows.Forms.Padding(0);
        this.panelCatEmptyBottom.Name = "panelCatEmptyBottom";
        this.panelCatEmptyBottom.Size = new System.Drawing.Size(700, 16);
        this.panelCatEmptyBottom.TabIndex = 8;
        // 
        // panelEmptyRight
        // 
        this.panelEmptyRight.BackColor = System.Drawing.Color.Transparent;
        this.panelEmptyRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelEmptyRight.Location = new System.Drawing.Point(700, 0);
        this.panelEmptyRight.Margin = new System.Windows.Forms.Padding(0);
        this.panelEmptyRight.Name = "panelEmptyRight";
        this.panelEmptyRight.Size = new System.Drawing.Size(24, 558);
        this.panelEmptyRight.TabIndex = 7;
        // 
        // panelAll
        // 
        this.panelAll.BackColor = System.Drawing.Color.Transparent;
        this.panelAll.Controls.Add(this.tileControl);
        this.panelAll.Controls.Add(this.panelCategoriesAndSearch);
        this.panelAll.Controls.Add(this.bottomSidePanel);
        this.panelAll.Controls.Add(this.flyoutPanel);
        this.panelAll.Controls.Add(this.panelMainBar);
        this.panelAll.Controls.Add(this.navViewControl);
        this.panelAll.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelAll.Location = new System.Drawing.Point(0, 0);
        this.panelAll.Name = "panelAll";
        this.panelAll.Size = new System.Drawing.Size(700, 558);
        this.panelAll.TabIndex = 0;
        // 
        // ModuleOverviewView
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panelAll);
        this.Controls.Add(this.panelEmptyRight);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.Name = "ModuleOverviewView";
        this.Size = new System.Drawing.Size(724, 558);
        ((ISupportInitialize)(this.popupMenu)).EndInit();
        ((ISupportInitialize)(this.barManager)).EndInit();
        ((ISupportInitialize)(this.svgImageCollection)).EndInit();
        ((ISupportInitialize)(this.tileControl)).EndInit();
        this.panelMainBar.ResumeLayout(false);
        this.panelMainBarBottom.ResumeLayout(false);
        ((ISupportInitialize)(this.flyoutPanel)).EndInit();
        this.flyoutPanel.ResumeLayout(false);
        ((ISupportInitialize)(this.flyoutPanelControl)).EndInit();
        this.panelCategoriesAndSearch.ResumeLayout(false);
        this.panelCategoriesAndSearch.PerformLayout();
        this.panelAll.ResumeLayout(false);
        this.panelAll.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}

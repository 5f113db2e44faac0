/*
 * Shows a gallery of report tiles with a category filter, tabs, a search box, and add and close
 * buttons, as a ReactiveUI view. The constructor builds the controls, sets skin colors, subscribes
 * to look-and-feel style changes and registers the activation handler. Design mode stops before
 * any of that runtime setup. On each activation the handler passes sub-view-models to the child
 * views and binds the commands and keys. When the shared objects provide a behavior manager, it
 * attaches drag-only behavior to the tiles. It also moves focus to the search box after the item
 * list settles. Dispose removes the static style subscription.
 */
namespace Obbenix.Fa.Client.Views.Reporting.ReportJob;

using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;

using Common.Extensions;
using Common.Helpers;

using Framework.Presentation.Reporting.ReportJob;

using DevExpress.XtraEditors;

using ReactiveUI;

public class ReportGalleryView : XtraUserControl, IViewFor<ReportGalleryViewModel>
{
    private IContainer? components;
    private PanelControl panelTop;
    private Obbenix.Fa.Client.Views.Common.ObbenixCloseButton btn_Close;
    private LabelControl lbl_Title;
    private PanelControl bottomPanel;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton btn_Add;
    private LabelControl lbl_SubTitle;
    private Obbenix.Fa.Client.Views.Common.Controls.TileControlView tileControlViewGallery;
    private Obbenix.Fa.Client.Views.Common.Navigation.NavigationCategoriesView navigationCategoriesViewDetails;
    private Obbenix.Fa.Client.Views.Common.Controls.CustomScrollableControl customScrollableControlDetails;
    private Panel panelFind;
    protected Obbenix.Fa.Client.Views.Common.Navigation.NavigationTabsView navViewControl;
    private Panel panel2;
    private Panel panelDetailsTop1;
    private Panel panelDetailsTop2;
    private Panel panelDetailsTop3;
    private Panel panelDetailsTop4;
    private Panel panelFilters;
    private Panel panelMainBarBottom;
    private Panel panelMainBarBottomLine;
    private Panel panelTabs;
    private Panel panelTitles;
    private Panel paneldetailsTop4;

    /// <summary>
    /// The setter uses `as`, so assigning an object of another type sets ViewModel to null instead
    /// of throwing.
    /// </summary>
    object IViewFor.ViewModel { get => ViewModel; set => ViewModel = value as ReportGalleryViewModel; }

    #region IViewFor<ReportGalleryViewModel> Members

    /// <summary>
    /// Hidden from the designer and not serialized, so no view-model value is ever written into
    /// InitializeComponent.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ReportGalleryViewModel? ViewModel { get; set; }

    #endregion

    public ReportGalleryView()
    {
        this.InitializeComponent();

        // With mnemonics off, an ampersand in the subtitle text is drawn literally instead of
        // marking an access key.
        this.lbl_SubTitle.UseMnemonic = false;

        // In design mode the view stops here, so the designer gets no activation handler, style
        // subscription or runtime skin colors.
        if (this.IsInDesignMode())
        {
            return;
        }

        this.SuspendLayout();

        this.navigationCategoriesViewDetails.pillsControl.WrapPills = true;

        // OnWhenActivated runs on each activation. The CompositeDisposable it receives is disposed
        // on deactivation, which ends every binding registered with it.
        this.WhenActivated(this.OnWhenActivated);

        // The default look-and-feel object is static and holds this handler, which keeps the view
        // reachable until Dispose removes it.
        DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += this.OnPaletteChanged;
        this.SetSkinColors();

        this.tileControlViewGallery.TileView.OptionsTiles.AllowPressAnimation = false;
        this.tileControlViewGallery.MovePanelSearch(this.panelFind, true);

        this.ResumeLayout();
    }

    private void OnPaletteChanged(object? sender, EventArgs e)
    {
        this.SetSkinColors();
    }

    /// <summary>
    /// Reads the palette colors on every call, so running it again after a style change applies the
    /// new skin. It runs once at construction and again on each StyleChanged.
    /// </summary>
    private void SetSkinColors()
    {
        var backgroundColor = Common.Style.AppColors.NeutralBackground1.Color;
        var getMoreLineColor = Common.Style.AppColors.NeutralForeground3.Color;
        var titleColor = Common.Style.AppColors.NeutralForeground1.Color;

        this.BackColor = backgroundColor;
        this.panelMainBarBottom.BackColor = backgroundColor;
        this.panelMainBarBottomLine.BackColor = Common.Style.AppColors.NeutralStroke2.Color;
        this.panelFilters.BackColor = backgroundColor;
        this.panelDetailsTop1.BackColor = backgroundColor;
        this.panelDetailsTop2.BackColor = backgroundColor;
        this.panelDetailsTop3.BackColor = backgroundColor;
        this.paneldetailsTop4.BackColor = backgroundColor;
        this.panelFind.BackColor = backgroundColor;
        this.panelTabs.BackColor = backgroundColor;
        this.lbl_SubTitle.BackColor = backgroundColor;
        this.lbl_Title.BackColor = backgroundColor;
        this.lbl_SubTitle.ForeColor = getMoreLineColor;
        this.lbl_Title.ForeColor = titleColor;
    }

    private void OnWhenActivated(CompositeDisposable disposables)
    {
        // Activation requires a view model; without one it throws before any binding is made.
        ArgumentNullException.ThrowIfNull(this.ViewModel, nameof(this.ViewModel));

        this.ApplyResources(this.ViewModel, resources =>
        {
            // Uses "Filter reports" when the resource lookup returns null.
            this.tileControlViewGallery.SearchNullText = resources.GetString("tileControlViewGallery.SearchNullText") ?? "Filter reports";
        });

        var itemsViewModel = this.ViewModel.ItemsViewModel;

        this.tileControlViewGallery.ViewModel = itemsViewModel;
        this.navigationCategoriesViewDetails.ViewModel = this.ViewModel.CategoriesViewModel;
        this.navViewControl.ViewModel = this.ViewModel.TabViewModel;

        // Drag behavior is attached only when the shared objects hold a "BehaviorManager" entry of
        // the DevExpress type. Otherwise the tiles get none.
        if (this.ViewModel.ViewsSharedObjects.TryGetValue("BehaviorManager", out var behaviorManagerObj))
        {
            if (behaviorManagerObj is DevExpress.Utils.Behaviors.BehaviorManager behaviorManager)
            {
                // Tiles may be dragged out but nothing can be dropped onto the gallery, refused at
                // both the grid and the behavior level.
                this.tileControlViewGallery.GridControl.AllowDrop = false;
                _ = behaviorManager.Attach<DevExpress.Utils.DragDrop.DragDropBehavior>(this.tileControlViewGallery.TileView, behavior =>
                {
                    behavior.Properties.AllowDrop = false;
                    behavior.Properties.AllowDrag = true;
                    behavior.Properties.InsertIndicatorVisible = true;
                    behavior.Properties.PreviewVisible = true;
                });
            }
        }

        this.btn_Add.BindCommand(this.ViewModel.AddCommand)
                .DisposeWith(disposables);

        this.btn_Close.BindCommand(this.ViewModel.CloseCommand)
            .DisposeWith(disposables);

        // The grid's data source is the same items view model the gallery received as its view
        // model.
        this.tileControlViewGallery.GridControl.DataSource = itemsViewModel;

        // Every change of the selected category clears the search text on the UI thread, so text
        // typed under one category does not filter the next.
        this.ViewModel.CategoriesViewModel.WhenAnyValue(x => x.SelectedCategory)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ =>
            {
                this.tileControlViewGallery.SearchText = string.Empty;
            })
            .DisposeWith(disposables);

        // Escape runs the same CloseCommand as the close button.
        this.BindCommandToKey(Keys.Escape, this.ViewModel.CloseCommand, disposables);

        // Throttle emits only after Items has been quiet for 100 ms. For example, changes at 0, 50
        // and 120 ms produce a single emission at 220 ms.
        _ = this.ViewModel.ItemsViewModel.WhenAnyValue(x => x.Items)
            .Throttle(TimeSpan.FromMilliseconds(100), RxApp.MainThreadScheduler)
            .Subscribe(_ =>
            {
                // Declared before it is assigned so the lambda can refer to itself when
                // unsubscribing.
                EventHandler? handler = null;

                handler = (sender, args) =>
                {
                    // Removing itself first makes the handler run once, on the first idle after
                    // the items settle, so focus moves after pending messages are processed.
                    System.Windows.Forms.Application.Idle -= handler;

                    this.tileControlViewGallery.FocusSearchControl();
                };

                System.Windows.Forms.Application.Idle += handler;
            })
            .DisposeWith(disposables);
    }

    /// <summary>
    /// Releases the static StyleChanged subscription before the designer components are disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= this.OnPaletteChanged;
        }

        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree. panelTop holds the titles and a filter strip, bottomPanel holds the
    /// add button and a divider line, and the tile gallery sits inside a scrollable container.
    /// Texts, sizes and fonts come from the resource file.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportGalleryView));
        this.panelTop = new DevExpress.XtraEditors.PanelControl();
        this.panelFilters = new System.Windows.Forms.Panel();
        this.paneldetailsTop4 = new System.Windows.Forms.Panel();
        this.navigationCategoriesViewDetails = new Obbenix.Fa.Client.Views.Common.Navigation.NavigationCategoriesView();
        this.panelDetailsTop3 = new System.Windows.Forms.Panel();
        this.panelTabs = new System.Windows.Forms.Panel();
        this.navViewControl = new Obbenix.Fa.Client.Views.Common.Navigation.NavigationTabsView();
        this.panelDetailsTop2 = new System.Windows.Forms.Panel();
        this.panelFind = new System.Windows.Forms.Panel();
        this.panelDetailsTop1 = new System.Windows.Forms.Panel();
        this.panelTitles = new System.Windows.Forms.Panel();
        this.btn_Close = new Obbenix.Fa.Client.Views.Common.ObbenixCloseButton();
        this.lbl_Title = new DevExpress.XtraEditors.LabelControl();
        this.lbl_SubTitle = new DevExpress.XtraEditors.LabelControl();
        this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
        this.panelMainBarBottom = new System.Windows.Forms.Panel();
        this.panelMainBarBottomLine = new System.Windows.Forms.Panel();
        this.btn_Add = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
        this.tileControlViewGallery = new Obbenix.Fa.Client.Views.Common.Controls.TileControlView();
        this.customScrollableControlDetails = new Obbenix.Fa.Client.Views.Common.Controls.CustomScrollableControl();
        ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
        this.panelTop.SuspendLayout();
        this.panelFilters.SuspendLayout();
        this.panelTabs.SuspendLayout();
        this.panelTitles.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
        this.bottomPanel.SuspendLayout();
        this.panelMainBarBottom.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tileControlViewGallery)).BeginInit();
        this.customScrollableControlDetails.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelTop
        // 
        resources.ApplyResources(this.panelTop, "panelTop");
        this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelTop.Controls.Add(this.panelFilters);
        this.panelTop.Controls.Add(this.panelTitles);
        this.panelTop.Name = "panelTop";
        // 
        // panelFilters
        // 
        resources.ApplyResources(this.panelFilters, "panelFilters");
        this.panelFilters.Controls.Add(this.paneldetailsTop4);
        this.panelFilters.Controls.Add(this.navigationCategoriesViewDetails);
        this.panelFilters.Controls.Add(this.panelDetailsTop3);
        this.panelFilters.Controls.Add(this.panelTabs);
        this.panelFilters.Controls.Add(this.panelDetailsTop2);
        this.panelFilters.Controls.Add(this.panelFind);
        this.panelFilters.Controls.Add(this.panelDetailsTop1);
        this.panelFilters.Name = "panelFilters";
        // 
        // paneldetailsTop4
        // 
        resources.ApplyResources(this.paneldetailsTop4, "paneldetailsTop4");
        this.paneldetailsTop4.Name = "paneldetailsTop4";
        // 
        // navigationCategoriesViewDetails
        // 
        this.navigationCategoriesViewDetails.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("navigationCategoriesViewDetails.Appearance.Font")));
        this.navigationCategoriesViewDetails.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.navigationCategoriesViewDetails, "navigationCategoriesViewDetails");
        this.navigationCategoriesViewDetails.IsSmall = true;
        this.navigationCategoriesViewDetails.MaxRowCount = 3;
        this.navigationCategoriesViewDetails.Name = "navigationCategoriesViewDetails";
        // 
        // panelDetailsTop3
        // 
        resources.ApplyResources(this.panelDetailsTop3, "panelDetailsTop3");
        this.panelDetailsTop3.Name = "panelDetailsTop3";
        // 
        // panelTabs
        // 
        this.panelTabs.Controls.Add(this.navViewControl);
        resources.ApplyResources(this.panelTabs, "panelTabs");
        this.panelTabs.Name = "panelTabs";
        // 
        // navViewControl
        // 
        this.navViewControl.Appearance.BackColor = System.Drawing.Color.White;
        this.navViewControl.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(this.navViewControl, "navViewControl");
        this.navViewControl.Name = "navViewControl";
        // 
        // panelDetailsTop2
        // 
        resources.ApplyResources(this.panelDetailsTop2, "panelDetailsTop2");
        this.panelDetailsTop2.Name = "panelDetailsTop2";
        // 
        // panelFind
        // 
        resources.ApplyResources(this.panelFind, "panelFind");
        this.panelFind.Name = "panelFind";
        // 
        // panelDetailsTop1
        // 
        resources.ApplyResources(this.panelDetailsTop1, "panelDetailsTop1");
        this.panelDetailsTop1.Name = "panelDetailsTop1";
        // 
        // panelTitles
        // 
        this.panelTitles.Controls.Add(this.btn_Close);
        this.panelTitles.Controls.Add(this.lbl_Title);
        this.panelTitles.Controls.Add(this.lbl_SubTitle);
        resources.ApplyResources(this.panelTitles, "panelTitles");
        this.panelTitles.Name = "panelTitles";
        // 
        // btn_Close
        // 
        resources.ApplyResources(this.btn_Close, "btn_Close");
        this.btn_Close.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
        this.btn_Close.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
        this.btn_Close.Appearance.Options.UseBackColor = true;
        this.btn_Close.Appearance.Options.UseForeColor = true;
        this.btn_Close.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Close.ImageOptions.SvgImage")));
        this.btn_Close.Name = "btn_Close";
        this.btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        // 
        // lbl_Title
        // 
        this.lbl_Title.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_Title.Appearance.Font")));
        this.lbl_Title.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lbl_Title, "lbl_Title");
        this.lbl_Title.Name = "lbl_Title";
        // 
        // lbl_SubTitle
        // 
        this.lbl_SubTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_SubTitle.Appearance.Font")));
        this.lbl_SubTitle.Appearance.Options.UseFont = true;
        this.lbl_SubTitle.Appearance.Options.UseTextOptions = true;
        this.lbl_SubTitle.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        resources.ApplyResources(this.lbl_SubTitle, "lbl_SubTitle");
        this.lbl_SubTitle.Name = "lbl_SubTitle";
        // 
        // bottomPanel
        // 
        resources.ApplyResources(this.bottomPanel, "bottomPanel");
        this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.bottomPanel.Controls.Add(this.panelMainBarBottom);
        this.bottomPanel.Controls.Add(this.btn_Add);
        this.bottomPanel.Name = "bottomPanel";
        // 
        // panelMainBarBottom
        // 
        this.panelMainBarBottom.Controls.Add(this.panelMainBarBottomLine);
        resources.ApplyResources(this.panelMainBarBottom, "panelMainBarBottom");
        this.panelMainBarBottom.Name = "panelMainBarBottom";
        // 
        // panelMainBarBottomLine
        // 
        this.panelMainBarBottomLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        resources.ApplyResources(this.panelMainBarBottomLine, "panelMainBarBottomLine");
        this.panelMainBarBottomLine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.panelMainBarBottomLine.Name = "panelMainBarBottomLine";
        // 
        // btn_Add
        // 
        resources.ApplyResources(this.btn_Add, "btn_Add");
        this.btn_Add.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(108)))), ((int)(((byte)(189)))));
        this.btn_Add.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btn_Add.Appearance.Font")));
        this.btn_Add.Appearance.Options.UseBackColor = true;
        this.btn_Add.Appearance.Options.UseFont = true;
        this.btn_Add.Name = "btn_Add";
        this.btn_Add.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
        // 
        // tileControlViewGallery
        // 
        this.tileControlViewGallery.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(this.tileControlViewGallery, "tileControlViewGallery");
        this.tileControlViewGallery.DisplayMode = Obbenix.Fa.Client.Views.Common.Controls.TileDisplayMode.Overview;
        this.tileControlViewGallery.Name = "tileControlViewGallery";
        this.tileControlViewGallery.ShowSearchControl = true;
        // 
        // customScrollableControlDetails
        // 
        this.customScrollableControlDetails.Controls.Add(this.tileControlViewGallery);
        resources.ApplyResources(this.customScrollableControlDetails, "customScrollableControlDetails");
        this.customScrollableControlDetails.Name = "customScrollableControlDetails";
        // 
        // ReportGalleryView
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ReportGalleryView.Appearance.Font")));
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.customScrollableControlDetails);
        this.Controls.Add(this.panelTop);
        this.Controls.Add(this.bottomPanel);
        this.Name = "ReportGalleryView";
        ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
        this.panelTop.ResumeLayout(false);
        this.panelTop.PerformLayout();
        this.panelFilters.ResumeLayout(false);
        this.panelFilters.PerformLayout();
        this.panelTabs.ResumeLayout(false);
        this.panelTitles.ResumeLayout(false);
        this.panelTitles.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
        this.bottomPanel.ResumeLayout(false);
        this.panelMainBarBottom.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.tileControlViewGallery)).EndInit();
        this.customScrollableControlDetails.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}

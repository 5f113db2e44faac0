using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Tile;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatReport;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Vats.Controls;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// Represents the view for displaying a collection of VAT report tile items in a grid control.
/// </summary>
/// <remarks>The VatReportTileControlView class provides a user interface component that binds VAT report tile
/// item data to a grid control, enabling users to view, interact with, and manage tiles representing VAT reports. It
/// supports initialization, data binding, and disposal of resources. This control is typically used in applications
/// that require visual representation of VAT reports in a tiled layout.</remarks>
public class VatReportTileControlView : XtraUserControl, IViewFor<VatReportTileControlViewModel>, ISupportInitialize
{
    private System.ComponentModel.IContainer? components;
    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Tile.TileView tileView;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnTitle;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnReconciliationTitle;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnSubtitle;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnDescription;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnSubmitted;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnGroupName;
    private DevExpress.Utils.SvgImageCollection svgImageCollection;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnIsLocked;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnIsCustom;
    private DevExpress.XtraGrid.Columns.TileViewColumn tileViewColumnTopPanelStyle;

    #region [ Constructors ]

    /// <summary>
    /// Initializes a new instance of the VatReportTileControlView class and sets up the user interface components for
    /// VAT report display.
    /// </summary>
    /// <remarks>This constructor must be called to properly initialize the control before it is used in a
    /// form or other container. If the control is not being used at design time, activation subscriptions for the view
    /// model are established during construction.</remarks>
    public VatReportTileControlView()
    {
        InitializeComponent();

        // Do not remove this check, as it fixes issues in the designer
        if (this.IsInDesignMode()) {
            return;
        }

        this.WhenActivated(OnWhenActivated);
    }

    #endregion

    #region [ Properties ]

    /// <summary>
    /// Gets the tile view that displays the VAT report tiles.
    /// </summary>
    public TileView TileView => tileView;

    #endregion

    #region [ ISupportInitialize ]

    /// <summary>
    /// Initializes the underlying grid control and tile view for data binding and configuration. This method should be
    /// called before any operations that require the control to be initialized, such as loading data or applying
    /// settings.
    /// </summary>
    /// <remarks>Call this method before setting the data source or performing operations on the grid control
    /// or tile view. This ensures that all internal components are properly initialized to minimize layout
    /// thrashing.</remarks>
    public void BeginInit()
    {
        // The grid is opened before its view and closed before it in EndInit, matching the order
        // used in InitializeComponent.
        gridControl.BeginInit();
        tileView.BeginInit();
    }

    /// <summary>
    /// Completes the initialization of the grid control and tile view, making them ready for use.
    /// </summary>
    /// <remarks>Call this method after configuring the grid control's layout and before accessing or
    /// manipulating its data. This ensures that all pending initialization logic is completed, preventing layout
    /// thrashing.</remarks>
    public void EndInit()
    {
        gridControl.EndInit();
        tileView.EndInit();
    }

    #endregion

    #region [ Events ]

    /// <summary>
    /// Handles the CustomColumnSort event for the tile view, providing a custom sorting implementation for a specific
    /// column.
    /// </summary>
    /// <remarks>If the column being sorted matches the defined group name column, this method applies custom
    /// sorting logic to the 'Group Name' field. Otherwise, sorting is not handled by this method.</remarks>
    /// <param name="sender">The source of the event, typically the tile view control triggering the custom sort operation.</param>
    /// <param name="e">An object containing information about the column being sorted and the sorting event. The <see cref="CustomColumnSortEventArgs.Column"/> property determines if the event applies to the target column.</param>
    private void tileView_CustomColumnSort(object? sender, CustomColumnSortEventArgs e)
    {
        if (!ReferenceEquals(e.Column, tileViewColumnGroupName)) {
            return;
        }

        // If either row is not a VatReportTileItem, the event stays unhandled and the grid falls
        // back to its default ordering for that pair.
        if (e.RowObject1 is not VatReportTileItem a || e.RowObject2 is not VatReportTileItem b) {
            return;
        }

        // Standard reports sort ahead of custom ones because false compares below true. Only
        // reports of the same kind are then ordered by group name in the current culture. For
        // example, a custom "A" group still follows a standard "Z" group.
        var r = a.IsCustom.CompareTo(b.IsCustom);

        if (r != 0) {
            e.Result = r;
            e.Handled = true;
            return;
        }

        e.Result = string.Compare(a.GroupName, b.GroupName, StringComparison.CurrentCulture);
        e.Handled = true;
    }

    private async void tileView_HtmlElementMouseUp(object sender, TileViewHtmlElementHandledMouseEventArgs e)
    {
        // Clicks are ignored until a view model is assigned.
        if (ViewModel is not null) {
            if (tileView.GetRow(e.RowHandle) is VatReportTileItem item) {
                // The clicked tile is selected before any command runs, so both commands act on
                // that tile. A click outside a row leaves the previous selection in place.
                ViewModel.SelectedItem = item;
            }

            // Only the "more" elements in the HTML template open the menu. Any other element on a
            // tile opens the report.
            if (e.ElementId is "moreId" or "moreImageId") {
                await ViewModel.MoreCommand.Execute();
            }
            else {
                await ViewModel.OpenCommand.Execute();
            }
        }
    }

    #endregion

    #region [ IViewFor ]

    /// <summary>
    /// Gets the view model associated with this instance, or sets a new view model State.
    /// </summary>
    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set {
            ViewModel = value as VatReportTileControlViewModel;
        }
    }

    /// <summary>
    /// Gets or sets the view model used to supply data and commands for displaying VAT report tiles.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public VatReportTileControlViewModel? ViewModel
    {
        get => viewModelSubject.Value;
        set => viewModelSubject.OnNext(value);
    }

    private readonly BehaviorSubject<VatReportTileControlViewModel?> viewModelSubject = new(null);

    #endregion

    #region [ DevExpress ]

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VatReportTileControlView));
        this.gridControl = new DevExpress.XtraGrid.GridControl();
        this.tileView = new DevExpress.XtraGrid.Views.Tile.TileView();
        this.tileViewColumnTitle = new DevExpress.XtraGrid.Columns.TileViewColumn();
        this.tileViewColumnReconciliationTitle = new DevExpress.XtraGrid.Columns.TileViewColumn();
        this.tileViewColumnSubtitle = new DevExpress.XtraGrid.Columns.TileViewColumn();
        this.tileViewColumnDescription = new DevExpress.XtraGrid.Columns.TileViewColumn();
        this.tileViewColumnSubmitted = new DevExpress.XtraGrid.Columns.TileViewColumn();
        this.tileViewColumnIsCustom = new DevExpress.XtraGrid.Columns.TileViewColumn();
        this.tileViewColumnGroupName = new DevExpress.XtraGrid.Columns.TileViewColumn();
        this.tileViewColumnIsLocked = new DevExpress.XtraGrid.Columns.TileViewColumn();
        this.svgImageCollection = new DevExpress.Utils.SvgImageCollection(this.components);
        this.tileViewColumnTopPanelStyle = new DevExpress.XtraGrid.Columns.TileViewColumn();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tileView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).BeginInit();
        this.SuspendLayout();
        // 
        // gridControl
        // 
        this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridControl.Location = new System.Drawing.Point(0, 0);
        this.gridControl.MainView = this.tileView;
        this.gridControl.Name = "gridControl";
        this.gridControl.Size = new System.Drawing.Size(912, 445);
        this.gridControl.TabIndex = 1;
        this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.tileView});
        // 
        // tileView
        // 
        this.tileView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.tileViewColumnTitle,
        this.tileViewColumnReconciliationTitle,
        this.tileViewColumnSubtitle,
        this.tileViewColumnDescription,
        this.tileViewColumnSubmitted,
        this.tileViewColumnIsCustom,
        this.tileViewColumnGroupName,
        this.tileViewColumnIsLocked,
        this.tileViewColumnTopPanelStyle});
        this.tileView.ColumnSet.GroupColumn = this.tileViewColumnGroupName;
        this.tileView.GridControl = this.gridControl;
        this.tileView.HtmlImages = this.svgImageCollection;
        this.tileView.Name = "tileView";
        this.tileView.OptionsBehavior.AutoPopulateColumns = false;
        this.tileView.OptionsTiles.AllowPressAnimation = false;
        this.tileView.OptionsTiles.ColumnCount = 8;
        this.tileView.OptionsTiles.HighlightFocusedTileStyle = DevExpress.XtraGrid.Views.Tile.HighlightFocusedTileStyle.None;
        this.tileView.OptionsTiles.HorizontalContentAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.tileView.OptionsTiles.IndentBetweenGroups = 16;
        this.tileView.OptionsTiles.IndentBetweenItems = 12;
        this.tileView.OptionsTiles.ItemSize = new System.Drawing.Size(276, 252);
        this.tileView.OptionsTiles.Orientation = System.Windows.Forms.Orientation.Vertical;
        this.tileView.OptionsTiles.Padding = new System.Windows.Forms.Padding(0);
        this.tileView.OptionsTiles.RowCount = 0;
        this.tileView.OptionsTiles.VerticalContentAlignment = DevExpress.Utils.VertAlignment.Top;
        this.tileView.OptionsView.BackgroundColorMode = DevExpress.XtraGrid.Views.Tile.BackgroundColorMode.UseBackColor;
        this.tileView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.tileViewColumnGroupName, DevExpress.Data.ColumnSortOrder.Ascending)});
        this.tileView.TileHtmlTemplate.Styles = resources.GetString("tileView.TileHtmlTemplate.Styles");
        this.tileView.TileHtmlTemplate.Template = resources.GetString("tileView.TileHtmlTemplate.Template");
        this.tileView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.tileView_CustomColumnSort);
        this.tileView.HtmlElementMouseUp += new DevExpress.XtraGrid.Views.Tile.TileViewHtmlElementHandledMouseEventHandler(this.tileView_HtmlElementMouseUp);
        // 
        // tileViewColumnTitle
        // 
        this.tileViewColumnTitle.Caption = "tileViewColumnTitle";
        this.tileViewColumnTitle.FieldName = "Title";
        this.tileViewColumnTitle.Name = "tileViewColumnTitle";
        this.tileViewColumnTitle.Visible = true;
        this.tileViewColumnTitle.VisibleIndex = 0;
        // 
        // tileViewColumnReconciliationTitle
        // 
        this.tileViewColumnReconciliationTitle.Caption = "tileViewColumnReconciliationTitle";
        this.tileViewColumnReconciliationTitle.FieldName = "ReconciliationTitle";
        this.tileViewColumnReconciliationTitle.Name = "tileViewColumnReconciliationTitle";
        this.tileViewColumnReconciliationTitle.Visible = true;
        this.tileViewColumnReconciliationTitle.VisibleIndex = 1;
        // 
        // tileViewColumnSubtitle
        // 
        this.tileViewColumnSubtitle.Caption = "tileViewColumnSubtitle";
        this.tileViewColumnSubtitle.FieldName = "Subtitle";
        this.tileViewColumnSubtitle.Name = "tileViewColumnSubtitle";
        this.tileViewColumnSubtitle.Visible = true;
        this.tileViewColumnSubtitle.VisibleIndex = 2;
        // 
        // tileViewColumnDescription
        // 
        this.tileViewColumnDescription.Caption = "tileViewColumnDescription";
        this.tileViewColumnDescription.FieldName = "Description";
        this.tileViewColumnDescription.Name = "tileViewColumnDescription";
        this.tileViewColumnDescription.Visible = true;
        this.tileViewColumnDescription.VisibleIndex = 4;
        // 
        // tileViewColumnSubmitted
        // 
        this.tileViewColumnSubmitted.Caption = "tileViewColumnSubmitted";
        this.tileViewColumnSubmitted.FieldName = "Submitted";
        this.tileViewColumnSubmitted.Name = "tileViewColumnSubmitted";
        this.tileViewColumnSubmitted.Visible = true;
        this.tileViewColumnSubmitted.VisibleIndex = 3;
        // 
        // tileViewColumnIsCustom
        // 
        this.tileViewColumnIsCustom.Caption = "IsCustom";
        this.tileViewColumnIsCustom.FieldName = "IsCustom";
        this.tileViewColumnIsCustom.Name = "tileViewColumnIsCustom";
        this.tileViewColumnIsCustom.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
        this.tileViewColumnIsCustom.Visible = true;
        this.tileViewColumnIsCustom.VisibleIndex = 7;
        // 
        // tileViewColumnGroupName
        // 
        this.tileViewColumnGroupName.Caption = "tileViewColumnGroupName";
        this.tileViewColumnGroupName.FieldName = "GroupName";
        this.tileViewColumnGroupName.Name = "tileViewColumnGroupName";
        this.tileViewColumnGroupName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        this.tileViewColumnGroupName.Visible = true;
        this.tileViewColumnGroupName.VisibleIndex = 5;
        // 
        // tileViewColumnIsLocked
        // 
        this.tileViewColumnIsLocked.Caption = "tileViewColumnIsLocked";
        this.tileViewColumnIsLocked.FieldName = "IsLocked";
        this.tileViewColumnIsLocked.Name = "tileViewColumnIsLocked";
        this.tileViewColumnIsLocked.Visible = true;
        this.tileViewColumnIsLocked.VisibleIndex = 6;
        // 
        // svgImageCollection
        // 
        this.svgImageCollection.Add("More", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.More"))));
        this.svgImageCollection.Add("Lock", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Lock"))));
        this.svgImageCollection.Add("Unlock", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Unlock"))));
        this.svgImageCollection.Add("DiagonalLinesBackground", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.DiagonalLinesBackground"))));
        // 
        // tileViewColumnTopPanelStyle
        // 
        this.tileViewColumnTopPanelStyle.Caption = "tileViewColumnTopPanelStyle";
        this.tileViewColumnTopPanelStyle.FieldName = "TopPanelStyle";
        this.tileViewColumnTopPanelStyle.Name = "tileViewColumnTopPanelStyle";
        this.tileViewColumnTopPanelStyle.Visible = true;
        this.tileViewColumnTopPanelStyle.VisibleIndex = 8;
        // 
        // VatReportTileControlView
        // 
        this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.Appearance.Options.UseFont = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.gridControl);
        this.Name = "VatReportTileControlView";
        this.Size = new System.Drawing.Size(912, 445);
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tileView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    #region [ ReactiveUI ]

    /// <summary>
    /// Everything added to disposables is released when the view deactivates. Overrides should
    /// register their own subscriptions there as well.
    /// </summary>
    protected virtual void OnWhenActivated(CompositeDisposable disposables)
    {
        var itemSubscriptions = new SerialDisposable().DisposeWith(disposables);

        // On deactivation the grid is unbound before its items are disposed. This mirrors the
        // order used when the list is replaced.
        Disposable.Create(() => {
            var items = gridControl.DataSource as List<VatReportTileItem>;
            gridControl.DataSource = null;
            items?.ForEach(item => item.Dispose());
        }).DisposeWith(disposables);

        // Each new Items value replaces the whole tile list. Null values are skipped, and the work
        // is moved to the UI thread because it touches the grid.
        viewModelSubject
            .WhereNotNull()
            .Select(vm => vm.WhenAnyValue(m => m.Items))
            .Switch()
            .WhereNotNull()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(vatReports =>
            {
                var itemCompositeDisposable = new CompositeDisposable();
                // Setting the SerialDisposable disposes the previous batch's IsLocked
                // subscriptions, so reports from an earlier Items value stop refreshing the grid.
                itemSubscriptions.Disposable = itemCompositeDisposable;

                foreach (var v in vatReports) {
                    // A lock or unlock only triggers a repaint. The tiles are not rebuilt, so the
                    // lock state the tiles show follows the source report.
                    v.WhenAnyValue(x => x.IsLocked)
                        .DistinctUntilChanged()
                        .Subscribe(_ => gridControl.RefreshDataSource())
                        .DisposeWith(itemCompositeDisposable);
                }

                // Updates are batched between BeginInit and EndInit so the swap causes one layout
                // pass. The finally block ensures EndInit runs even if building the items throws.
                BeginInit();

                try {
                    var items = gridControl.DataSource as List<VatReportTileItem>;
                    // The old list is captured before the new one is bound, and its items are
                    // disposed only after the grid no longer references them. Disposing first
                    // could let the grid read disposed items.
                    gridControl.DataSource = vatReports.Select(v => new VatReportTileItem(v)).ToList();
                    items?.ForEach(item => item.Dispose());
                }
                finally {
                    EndInit();
                }
            })
            .DisposeWith(disposables);
    }

    #endregion
}

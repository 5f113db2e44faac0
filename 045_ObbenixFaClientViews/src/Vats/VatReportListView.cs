/*
 * Hosts a list of VAT report tiles and a links tile, bound to a ReactiveUI view model. On
 * activation it hands the tile model to the tile control and binds the items of the tile's "more"
 * popup menu to the tile model's commands. It also tracks the selected report and its flags to
 * show, hide, enable and relabel those menu items. Separately, it sizes the tile control to the
 * full height of its tiles so that the surrounding scroll panel does the scrolling; this runs
 * after the grid loads and on every resize.
 */
using System.ComponentModel;
using System.Reactive.Linq;
using DevExpress.XtraEditors;
using ReactiveUI;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatReport;
using Obbenix.Fa.Client.Views.Properties;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Client.Views.Services;

namespace Obbenix.Fa.Client.Views.Vats;

public partial class VatReportListView : XtraUserControl, IViewFor<Framework.Presentation.Vats.VatControl.VatReportListViewModel>
{
    /// <summary>
    /// The view model is stored only here; the typed ViewModel property below reads and writes
    /// through it.
    /// </summary>
    object? IViewFor.ViewModel { get; set; }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Framework.Presentation.Vats.VatControl.VatReportListViewModel? ViewModel
    {
        // The `as` cast yields null when the stored object is of another type.
        get => (this as IViewFor).ViewModel as Framework.Presentation.Vats.VatControl.VatReportListViewModel;
        set => (this as IViewFor).ViewModel = value;
    }

    public VatReportListView()
    {
        InitializeComponent();
        // In the designer, styling and activation wiring are skipped so the control can render
        // without a view model.
        if (this.IsInDesignMode())
        {
            return;
        }

        panelHeader.Visible = false;
        scrollPanel.RedirectMouseWheel = true;
        var tileGroupFont = new System.Drawing.Font("Segoe UI Semibold", 16F, System.Drawing.GraphicsUnit.Pixel);
        vatReportTileControlView.TileView.Appearance.GroupText.Font = tileGroupFont;
        vatReportTileControlView.TileView.Appearance.GroupText.Options.UseFont = true;
        vatReportTileControlView.TileView.Appearance.GroupText.ForeColor = AppColors.NeutralForeground2.Color;
        var indentBetweenGroups = vatReportTileControlView.TileView.OptionsTiles.IndentBetweenGroups;
        // Top padding plus the group indent totals 32 pixels above each group caption; with an
        // indent of 12 the top padding becomes 20.
        vatReportTileControlView.TileView.OptionsTiles.GroupTextPadding = new Padding(0, 32 - indentBetweenGroups, 0, 16);

        // OnWhenActivated runs on each activation, and everything added to its disposables is
        // undone on deactivation.
        this.WhenActivated(OnWhenActivated);
    }

    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        // ViewModel must already be assigned when the view activates.
        ArgumentNullException.ThrowIfNull(ViewModel);

        // For auto resizing tiles to fit container
        EventHandler afterLoadingHandler = tileView1_AfterLoading;
        vatReportTileControlView.TileView.GridControl.Load += afterLoadingHandler;
        // The Load handler is removed on deactivation, so a later activation does not attach it
        // twice.
        Disposable.Create(() => vatReportTileControlView.TileView.GridControl.Load -= afterLoadingHandler)
            .DisposeWith(disposables);

        vatReportTileControlView.ViewModel = ViewModel.TileModel;

        // The default links tile is added only when the collection is empty, so repeated
        // activations do not add duplicates.
        if (ViewModel.LinksTileModel.Tiles.Count == 0)
        {
            ViewModel.LinksTileModel.Tiles.Add(new LinksTile
            {
                Title = VatLocalization.VatReport_Links_Title,
                Logo = "Swiss",
                OpenIcon = "OpenIcon",
                Link = "https://eportal.admin.ch/start"
            });
        }

        linksTileControl.ModelView = ViewModel.LinksTileModel;

        // The popup opens at the current mouse position rather than next to a particular tile.
        ViewModel.TileModel.MoreCommand.Subscribe(_ => { popupTileMoreMenu.ShowPopup(Cursor.Position); }).DisposeWith(disposables);
        barButtonItemLock.BindCommand(ViewModel.TileModel.LockCommand).DisposeWith(disposables);
        barButtonItemUnlock.BindCommand(ViewModel.TileModel.UnlockCommand).DisposeWith(disposables);
        barButtonItemExport.BindCommand(ViewModel.TileModel.ExportCommand, () => new XmlFileDialogService(this)).DisposeWith(disposables);
        barButtonItemCompoundTransaction.BindCommand(ViewModel.TileModel.CreateCompoundTransactionCommand).DisposeWith(disposables);
        barButtonItemPayableInvoice.BindCommand(ViewModel.TileModel.CreatePayableInvoiceCommand).DisposeWith(disposables);
        barButtonItemDelete.BindCommand(ViewModel.TileModel.DeleteCommand).DisposeWith(disposables);

        // Each time SelectedItem changes, Switch drops the previous item's CanLock stream and
        // follows the new one; with no selection the item is disabled.
        ViewModel.TileModel
            .WhenAnyValue(x => x.SelectedItem)
            .Select(selected =>
            {
                if (selected == null)
                {
                    return Observable.Return(false);
                }

                return selected.WhenAnyValue(s => s.CanLock);
            })
            .Switch()
            .Subscribe(x => barButtonItemLock.Enabled = x)
            .DisposeWith(disposables);

        ViewModel.TileModel
            .WhenAnyValue(x => x.SelectedItem)
            .Select(selected =>
            {
                if (selected == null)
                {
                    return Observable.Return(false);
                }

                return selected.WhenAnyValue(s => s.CanUnlock);
            })
            .Switch()
            .Subscribe(x => barButtonItemUnlock.Enabled = x)
            .DisposeWith(disposables);

        ViewModel.TileModel
            .WhenAnyValue(x => x.SelectedItem)
            .Select(selected =>
            {
                if (selected == null)
                {
                    // A null selection yields all false, which falls into the non-custom branch:
                    // Lock and Export are shown, while Unlock, create-transaction and Delete are
                    // hidden.
                    return Observable.Return((isCustom: false, isLocked: false, showCreateTransaction: false, hasTransaction: false));
                }

                // CombineLatest emits after all four streams have produced a value; each
                // WhenAnyValue starts with the current value, so the menu updates immediately.
                return Observable.CombineLatest(
                    selected.WhenAnyValue(s => s.IsCustom),
                    selected.WhenAnyValue(s => s.IsLocked),
                    selected.WhenAnyValue(s => s.ShowCreateTransaction),
                    selected.WhenAnyValue(s => s.TransactionId).Select(id => id.HasValue),
                    (isCustom, isLocked, showCreateTransaction, hasTransaction) => (isCustom, isLocked, showCreateTransaction, hasTransaction));
            })
            .Switch()
            .Subscribe(state =>
            {
                // For custom reports, the Unlock item is relabelled as Delete and is the only item
                // left visible, but it is still bound to UnlockCommand.
                if (state.isCustom)
                {
                    barButtonItemUnlock.Caption = VatLocalization.Delete;
                    barButtonItemUnlock.ImageOptions.SvgImage = Resources.Delete;
                    barButtonItemLock.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItemUnlock.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barButtonItemExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barSubItemCreateTransaction.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItemDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                else
                {
                    barButtonItemUnlock.Caption = VatLocalization.Unlock;
                    barButtonItemUnlock.ImageOptions.SvgImage = Resources.Unlock;
                    // Lock and Unlock are mutually exclusive: a locked report shows only Unlock,
                    // and an unlocked one shows only Lock.
                    barButtonItemUnlock.Visibility = state.isLocked ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItemLock.Visibility = state.isLocked ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
                    barButtonItemExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barSubItemCreateTransaction.Visibility = state.showCreateTransaction ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                    // Delete appears only when the report has a TransactionId.
                    barButtonItemDelete.Visibility = state.hasTransaction ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                }
            })
            .DisposeWith(disposables);

        ViewModel.TileModel
            .WhenAnyValue(x => x.SelectedItem)
            .Select(selected =>
            {
                if (selected == null)
                {
                    return Observable.Return(false);
                }

                return selected.WhenAnyValue(s => s.CanExport);
            })
            .Switch()
            .Subscribe(x =>
            {
                // A single CanExport flag enables export and both transaction-creation items
                // together.
                barButtonItemExport.Enabled = x;
                barSubItemCreateTransaction.Enabled = x;
                barButtonItemPayableInvoice.Enabled = x;
                barButtonItemCompoundTransaction.Enabled = x;
            })
            .DisposeWith(disposables);

        ViewModel.TileModel
            .WhenAnyValue(x => x.SelectedItem)
            .Select(selected =>
            {
                if (selected == null)
                {
                    return Observable.Return(false);
                }

                return selected.WhenAnyValue(s => s.CanDelete);
            })
            .Switch()
            .Subscribe(x => barButtonItemDelete.Enabled = x)
            .DisposeWith(disposables);
    }

    /// <summary>
    /// Runs when the grid control loads, after tiles exist, so that the height calculation sees the
    /// real row count.
    /// </summary>
    private void tileView1_AfterLoading(object? sender, EventArgs e)
    {
        if (this.IsInDesignMode())
        {
            return;
        }

        AdjustTileControlHeight();

        Focus(); // Fix: Mouse handling
    }

    /// <summary>
    /// The column count depends on the available width, so the height must be recalculated whenever
    /// the control resizes.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);

        if (this.IsInDesignMode())
        {
            return;
        }

        AdjustTileControlHeight();
    }

    /// <summary>
    /// Sets the tile control's height to hold every tile without scrolling inside it.
    /// </summary>
    private void AdjustTileControlHeight()
    {
        var tileView = vatReportTileControlView.TileView;

        if (tileView.DataRowCount == 0)
        {
            // When no data rows are present, do not adjust the height
            return;
        }

        var options = tileView.OptionsTiles;
        var itemWidth = options.ItemSize.Width;
        var itemHeight = options.ItemSize.Height;
        var indentBetweenItems = options.IndentBetweenItems;
        var indentBetweenGroups = options.IndentBetweenGroups;
        // Header height is the caption font height rounded up, plus the caption-to-items indent
        // and the top and bottom padding.
        var groupHeaderHeight = (int)Math.Ceiling(tileView.Appearance.GroupText.Font.GetHeight())
                                + options.GroupTextToItemsIndent
                                + options.GroupTextPadding.Top
                                + options.GroupTextPadding.Bottom;

        var availableContentWidth = scrollPanel.ClientSize.Width - scrollPanel.Padding.Horizontal;
        // With integer division, a width of 1000, tiles 300 wide and a gap of 20 give
        // (1000+20)/(300+20) = 3 columns; the result is never below 1.
        var columns = Math.Max(1, (availableContentWidth + indentBetweenItems) / (itemWidth + indentBetweenItems));

        var itemsPerGroup = GetItemCountsPerGroup(tileView.GridControl.DataSource);
        var groupCount = itemsPerGroup.Count;
        // Each group occupies whole rows; for example, 7 items in 3 columns take 3 rows.
        var totalRows = itemsPerGroup.Sum(count => (int)Math.Ceiling(count / (double)columns));
        // This simplifies to groupCount*header − paddingTop − (groupCount−1)*indentBetweenItems;
        // for example, 2 groups with header 60, padding 20 and item gap 20 give 120 − 20 − 20 =
        // 80.
        var contentHeight = (groupCount * groupHeaderHeight)
                             + (Math.Max(0, groupCount - 1) * indentBetweenGroups)
                             - options.GroupTextPadding.Top
                             - (Math.Max(0, groupCount - 1) * (indentBetweenGroups + indentBetweenItems));
        // With 5 rows of 100 pixels and gaps of 20, this is 500 + 80 + 80 = 660. With no groups it
        // goes negative, so the floor of 50 applies.
        var fullHeight = (totalRows * itemHeight) + (Math.Max(0, totalRows - 1) * indentBetweenItems) + contentHeight;
        var desiredHeight = Math.Max(50, fullHeight);

        // The height is assigned only when it changes, which avoids a needless relayout.
        if (vatReportTileControlView.Height != desiredHeight)
        {
            vatReportTileControlView.Height = desiredHeight;
        }

        // Re-laying out the scroll panel lets its scroll range follow the new height.
        scrollPanel.PerformLayout();
    }

    /// <summary>
    /// Reads each item's GroupName property by reflection. Null items, items without that property,
    /// and blank names are all left out, and a data source that is not enumerable gives an empty
    /// list.
    /// </summary>
    private static List<int> GetItemCountsPerGroup(object? dataSource)
    {
        if (dataSource is not System.Collections.IEnumerable enumerable)
        {
            return [];
        }

        return enumerable.Cast<object>()
            .GroupBy(item => item?.GetType().GetProperty("GroupName")?.GetValue(item)?.ToString() ?? string.Empty)
            .Where(g => !string.IsNullOrWhiteSpace(g.Key))
            .Select(g => g.Count())
            .ToList();
    }
}

/*
 * Shows report job items as a one-column tile list, with a host frame beside it that holds one
 * page per item, and a compose or preview tab switch above. Activation wires everything: toolbar
 * and menu items bind to view model commands, and visibility follows the view model's capability
 * flags. Changes to the tile items and the active item are throttled into SyncPages, which keeps
 * one page per item and builds each item's view only when it is first selected. SyncPages also
 * merges that view's bar into the main bar. Deactivation clears both frames' pages and the host's
 * Tag, so the next activation rebuilds them.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DevExpress.Data.Extensions;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Common.Navigation;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Client.Views.Interfaces;

namespace Obbenix.Fa.Client.Views.Reporting.ReportJob;

public partial class ReportJobView : XtraUserControl, IViewFor<ReportJobViewModel>, IBarView, IBladeDropZoneHost
{
    #region IViewFor<ReportJobViewModel> Members

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ReportJobViewModel? ViewModel { get; set; }

    /// <summary>
    /// Only a ReportJobViewModel is kept: any other object is stored as null by the `as` cast, and
    /// the getter then returns null despite the null-forgiving operator.
    /// </summary>
    object IViewFor.ViewModel
    {
        get => ViewModel!;
        set => ViewModel = value as ReportJobViewModel;
    }

    #endregion

    #region Implementation of IBarView

    /// <summary>
    /// Exposed for bar merging: SyncPages passes this view as the merge target, and an item view
    /// that also implements IBarView supplies its own bar as the source.
    /// </summary>
    public StandaloneBarDockControl StandaloneBar => standaloneBarDockControl;
    public Bar Bar => mainBar;

    public event EventHandler? BarsMerged;

    /// <summary>
    /// Raising BarsMerged lets listeners redo a merge after this view's bars change, the same way
    /// SyncPages listens on each item view it hosts.
    /// </summary>
    void IBarView.OnMergeBars()
    {
        BarsMerged?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region Implementation of IBladeDropZoneHost

    /// <summary>
    /// Gets the control used to display tiles.
    /// </summary>
    Control IBladeDropZoneHost.BladeDropZone => tileControl;


    #endregion

    /// <summary>
    /// In design mode the constructor returns right after InitializeComponent, so the designer
    /// shows only the designer layout, with no tile settings, colours or activation hook.
    /// </summary>
    public ReportJobView()
    {
        InitializeComponent();
        if (this.IsInDesignMode())
        {
            return;
        }
        
        // Configure tile layout for vertical stacking
        tileControl.TileView.OptionsTiles.ColumnCount = 1;
        tileControl.TileView.OptionsTiles.RowCount = 0; // 0 = unlimited
        // With one column and vertical orientation, items stack downward in a single list.
        tileControl.TileView.OptionsTiles.Orientation = Orientation.Vertical;
        tileControl.TileView.OptionsTiles.Padding = new Padding(20);

        // Sets the starting colours; after activation, skin changes call SetSkinColors again
        // through OnPaletteChanged.
        SetSkinColors();

        this.WhenActivated(OnWhenActivated);
    }

    /// <summary>
    /// The tile width depends on the grid's height and the item count, so it is recomputed when the
    /// control loads and on every size change.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        HandleResize();
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
        HandleResize();
    }

    private void OnWhenActivated(CompositeDisposable disposables)
    {
        // Every binding below dereferences ViewModel, so activating without one fails here instead
        // of partway through the setup.
        ArgumentNullException.ThrowIfNull(ViewModel);

        // Subscribe to skin changes
        UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;
        // Removes the handler when the view deactivates; Dispose also removes it, for a view that
        // is disposed without deactivating.
        Disposable.Create(() => UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged)
            .DisposeWith(disposables);

        // Subscribe to size changed events
        tileControl.GridControl.SizeChanged += OnGridSizeChanged;
        Disposable.Create(() => tileControl.GridControl.SizeChanged -= OnGridSizeChanged)
            .DisposeWith(disposables);

        // Pages dropped on a previous deactivation are put back before the tab binding selects one.
        if (!mainNavigationFrame.Pages.Contains(navPageCompose)) mainNavigationFrame.Pages.Add(navPageCompose);
        if (!mainNavigationFrame.Pages.Contains(navPagePreview)) mainNavigationFrame.Pages.Add(navPagePreview);

        Obbenix.Fa.Client.Views.Common.Helpers.ControlHelper.SubscribeToInitialize(ViewModel, this);

        // One-way bind visibility based on CanPreview
        this.OneWayBind(ViewModel, x => x.CanPreview,
                x => x.bt_preview.Visibility,
                value => value ? BarItemVisibility.Always : BarItemVisibility.Never)
            .DisposeWith(disposables);

        //Commands
        bt_AddReport.BindCommand(ViewModel.AddReportCommand).DisposeWith(disposables);
        // bt_preview has the caption "Generate job" and runs GenerateCommand; the CanPreview
        // binding above shows or hides it.
        bt_preview.BindCommand(ViewModel.GenerateCommand).DisposeWith(disposables);
        bt_clear.BindCommand(ViewModel.ClearCommand).DisposeWith(disposables);
        bt_Duplicate.BindCommand(ViewModel.DuplicateCommand).DisposeWith(disposables);
        bt_delete.BindCommand(ViewModel.DeleteCommand).DisposeWith(disposables);
        bt_MoveUp.BindCommand(ViewModel.MoveUpCommand).DisposeWith(disposables);
        bt_MoveDown.BindCommand(ViewModel.MoveDownCommand).DisposeWith(disposables);
        bt_ReportJobProperties.BindCommand(ViewModel.ReportJobPropertiesCommand).DisposeWith(disposables);

        // Clicking the empty-state link runs the same AddReportCommand as the toolbar's Add report
        // button.
        this.BindCommand(ViewModel, vm => vm.AddReportCommand, v => v.linkAddReport, nameof(ObbenixLinkLabel.LinkClicked))
            .DisposeWith(disposables);

        // Bind Add Report visibility based on CanAddItem
        ViewModel.WhenAnyValue(x => x.CanAddItem)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(canAdd =>
            {
                bt_AddReport.Visibility = canAdd ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The empty-state subscription further down also sets linkAddReport.Visible, so
                // the value written last decides.
                linkAddReport.Visible = canAdd;
            })
            .DisposeWith(disposables);

        // Bind Properties visibility based on CanPropertyItem
        ViewModel.WhenAnyValue(x => x.CanPropertyItem)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(canShowProperty =>
            {
                bt_ReportJobProperties.Visibility = canShowProperty ? BarItemVisibility.Always : BarItemVisibility.Never;
            })
            .DisposeWith(disposables);

        // Emits a tuple each time any of the four flags changes, so all tile menu items are
        // refreshed together.
        ViewModel.WhenAnyValue(x => x.CanDuplicateItem, x => x.CanPropertyItem,
                x => x.CanMoveItem, x => x.CanDeleteItem)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(state =>
            {
                var (canDuplicate, canShowProperty, canMove, canDelete) = state;

                bt_Duplicate.Visibility = ToVisibility(canDuplicate);
                bt_Properties.Visibility = ToVisibility(canShowProperty);
                // Move up and Move down share a single flag and always appear or hide together.
                bt_MoveUp.Visibility = bt_MoveDown.Visibility = ToVisibility(canMove);

                bt_delete.Visibility = ToVisibility(canDelete);
                // In the designer, the Delete link in the tile menu starts a group. Tying
                // BeginGroup to canDelete means its separator shows only when Delete itself is
                // visible.
                foreach (BarItemLink link in _tileMoreMenu.ItemLinks)
                {
                    if (link.Item == bt_delete)
                    {
                        link.BeginGroup = canDelete;
                    }
                }
            })
            .DisposeWith(disposables);


        Obbenix.Fa.Client.Views.Common.Helpers.ControlHelper.ApplyResources(this, ViewModel,
            r => Obbenix.Fa.Client.Views.Common.Helpers.ControlHelper.ApplyResources(r, barManager));

        // The tile menu's Properties item runs the same command as the toolbar's Properties
        // button.
        bt_Properties.BindCommand(ViewModel.ReportJobPropertiesCommand).DisposeWith(disposables);

        tileControl.ViewModel = ViewModel.TileViewModel;
        navViewControl.ViewModel = ViewModel.TabViewModel;

        // Bind Compose vs Preview tab changes to mainNavigationFrame
        ViewModel.TabViewModel.WhenAnyValue(x => x.SelectedTab)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(tab =>
            {
                // The literal "preview" selects the preview page; any other value, null included,
                // shows the compose page.
                var isPreview = tab == "preview";
                mainNavigationFrame.SelectedPage = isPreview ? navPagePreview : navPageCompose;
            })
            .DisposeWith(disposables);

        ViewModel.WhenAnyValue(x => x.PreviewViewModel)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(previewVm =>
            {
                // 1) Remove any previous view
                foreach (var control in navPagePreview.Controls.Cast<Control>().ToArray())
                {
                    // The children are copied to an array first, because removing controls while
                    // enumerating the live collection would change it. Each removed view is
                    // disposed.
                    navPagePreview.Controls.Remove(control);
                    control.Dispose();
                }

                // 2) Create and host the new preview
                if (previewVm != null)
                {
                    var previewControl = ClientModule.CreateViewByModel(previewVm);
                    // The size is set before the Fill dock so the new view starts laid out at the
                    // frame's client size.
                    previewControl.Size = mainNavigationFrame.ClientSize;
                    previewControl.Dock = DockStyle.Fill;
                    previewControl.Padding = Padding.Empty; //Get rid of any stray padding.
                    navPagePreview.Controls.Add(previewControl);
                }
            })
            .DisposeWith(disposables);

        ViewModel.TileViewModel.UseSorting = false;
        // Bursts of changes to Items or ActiveItem within 100 ms collapse into one SyncPages call
        // with the latest pair. The call is delivered on the main thread scheduler.
        this.WhenAnyValue(v => v.ViewModel!.TileViewModel.Items, p => p.ViewModel!.TileViewModel.ActiveItem)
            .Throttle(TimeSpan.FromMilliseconds(100), RxApp.MainThreadScheduler).Subscribe(x =>
            {
                var (items, properties) = x;
                // An active item whose Object is not a ReportJobItem, or no active item, passes
                // null. SyncPages then clears the selection and unmerges the bars.
                SyncPages(items, properties?.Object as ReportJobItem);
            }).DisposeWith(disposables);

        var hasItems = ViewModel.TileViewModel.WhenAnyValue(v => v.Items)
            .Select((items) => items.Length > 0);
        // StartWith(false) lets CombineLatest emit as soon as Items has a value; otherwise the
        // empty-state labels would not update until the add command first ran.
        var isAdding = ViewModel.AddReportCommand.IsExecuting
            .StartWith(false);
        
        hasItems.CombineLatest(isAdding, (hasItems, isExecuting) => (hasItems, isExecuting))
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(state =>
            {
                var (hasItems, isExecuting) = state;
                // Example: with zero items and no add running, both labels show. While an add
                // executes, or once any item exists, both hide.
                linkAddReport.Visible = !hasItems && !isExecuting;
                labelAnyReports.Visible = !hasItems && !isExecuting;
            }).DisposeWith(disposables);

        // Customizing tile button onClick.
        tileControl.TileView.ContextButtonCustomize += HidePresetButtonOnTiles;
        Disposable.Create(() => tileControl.TileView.ContextButtonCustomize -= HidePresetButtonOnTiles)
            .DisposeWith(disposables);

        // Each tile's More command opens _tileMoreMenu; the emitted click value is passed to
        // ShowOptionsMenu.
        ViewModel.TileViewModel.MoreCommand.Subscribe((isClick) => tileControl.ShowOptionsMenu(isClick, _tileMoreMenu)).DisposeWith(disposables);

        // Listen for ReportPreviewMessage messages to show preview dialog
        MessageBus.Current.Listen<ReportPreviewMessage>()
            .Where(msg => msg.Sender.Equals(ViewModel))
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(msg =>
            {
                var vm = msg.ViewModel;
                this.GetRequiredService<IDialogService>()
                    .ShowDialog(vm, $"Report: '{vm.ReportOptionData.ReportName}'", string.Empty, new WindowsManagerOptions() { Buttons = DialogButtons.Cancel });
            })
            .DisposeWith(disposables);



        MessageBus.Current.Listen<RefreshReportPreviewMessage>()
            .Where(msg => msg.Sender == ViewModel)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ =>
            {
            })
            .DisposeWith(disposables);

        // Whether a scrollbar is needed depends on the item count, so a changed item list resizes
        // the tile column.
        ViewModel.TileViewModel.WhenAnyValue(v => v.Items)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ => HandleResize()).DisposeWith(disposables);

        // On deactivation both frames drop their pages. previewHost.Tag is reset so pages are rebuilt.
        Disposable.Create(() => mainNavigationFrame.Pages.Clear())
            .DisposeWith(disposables);
        Disposable.Create(() => { previewHost.Pages.Clear(); previewHost.Tag = null; })
            .DisposeWith(disposables);
    }

    private void OnPaletteChanged(object? sender, EventArgs e)
    {
        SetSkinColors();
    }

    private void OnGridSizeChanged(object? sender, EventArgs e)
    {
        HandleResize();
    }

    private void SetSkinColors()
    {
        // Most surfaces take this neutral background. The tile empty space and the empty-state
        // labels use a second shade so that they read as one area.
        Color skinColor = AppColors.NeutralBackground1.Color;

        // Apply skin color to the user control
        BackColor = skinColor;

        // Apply skin colors
        panelSplitter.BackColor = skinColor;
        panelSpaceTop.BackColor = skinColor;
        standaloneBarDockControl.BackColor = skinColor;
        standaloneBarDockControl.Appearance.BackColor = skinColor;

        // BarButtonItem color
        bt_AddReport.ItemAppearance.Normal.BackColor = skinColor;
        bt_ReportJobProperties.ItemAppearance.Normal.BackColor = skinColor;
        bt_preview.ItemAppearance.Normal.BackColor = skinColor;
        bt_clear.ItemAppearance.Normal.BackColor = skinColor;
        bt_delete.ItemAppearance.Normal.BackColor = skinColor;
        bt_Duplicate.ItemAppearance.Normal.BackColor = skinColor;
        bt_MoveUp.ItemAppearance.Normal.BackColor = skinColor;
        bt_MoveDown.ItemAppearance.Normal.BackColor = skinColor;
        bt_Properties.ItemAppearance.Normal.BackColor = skinColor;

        // Background color of JobTitle.
        tileControl.TileView.Appearance.EmptySpace.BackColor = AppColors.NeutralBackground4.Color;
        tileControl.TileView.Appearance.EmptySpace.Options.UseBackColor = true;
        labelAnyReports.BackColor = AppColors.NeutralBackground4.Color;
        linkAddReport.BackColor = AppColors.NeutralBackground4.Color;
        linkAddReport.LinkColor = AppColors.BrandForegroundLink.Color;
    }

    private void HandleResize()
    {
        // Adjust tileControl width for scrollbar
        int scrollbarWidth = NeedsVerticalScrollbar() ? SystemInformation.VerticalScrollBarWidth : 0;
        // The base width of 342 replaces the designer's 323 on the first resize. Example: a
        // 17-pixel scrollbar makes the column 359 wide, so tiles keep their width when the
        // scrollbar appears.
        tileControl.Width = 342 + scrollbarWidth;

        CenterLabels();
    }

    private void CenterLabels()
    {
        // Center the labels within the tileControl.
        int centerX = tileControl.ClientSize.Width / 2 + tileControl.Location.X;
        int centerY = tileControl.ClientSize.Height / 2 + tileControl.Location.Y;
        labelAnyReports.Left = centerX - (labelAnyReports.Width / 2);
        labelAnyReports.Top = centerY - labelAnyReports.Height - 5;
        linkAddReport.Left = centerX - (linkAddReport.Width / 2);
        linkAddReport.Top = centerY + 5;
    }

    private bool NeedsVerticalScrollbar()
    {
        // Scrolling is estimated from the item count, not read from the grid: each item takes its
        // tile height plus the indent between items.
        int availableHeight = tileControl.GridControl.ClientSize.Height;
        int tileHeight = tileControl.TileView.OptionsTiles.ItemSize.Height + tileControl.TileView.OptionsTiles.IndentBetweenItems;
        int itemCount = tileControl.ViewModel?.Items?.Length ?? 0;
        if (itemCount <= 0 || tileHeight <= 0 || availableHeight <= 0)
        {
            return false;
        }
        // Example: 6 items of 100 + 10 px need 660 px, which is more than 600 available, so the
        // result is true. The long cast keeps the product from overflowing int.
        return (long)itemCount * tileHeight > availableHeight;
    }

    private void SyncPages(TileControlItemViewModel[] items, ReportJobItem? rji)
    {
        // ----------- Routine 1: Ensure pages correspond to `items` ----------- //
        // Using 'previewHost.Tag' to track the current set of items.
        // This ensures we only update when the set of items changes.

        if (previewHost.Tag is not TileControlItemViewModel[] oldItems ||
            !items.SequenceEqual(oldItems))
        {
            // Update the Tag to reflect the new set of items
            previewHost.Tag = items;

            // Gather current pages tied to ReportJobItem
            var existingMap = previewHost.Pages
                .Select(x => (x.Tag as ReportJobItem))
                .Where(x => x is not null)
                .ToList()!;

            // Compare each desired item to existing pages
            foreach (var tileVm in items)
            {
                // This return ends the whole SyncPages call at the first item without a
                // ReportJobItem. The removal of old pages and the selection step are then skipped
                // for this call, although Tag was already updated.
                if (tileVm?.Object is not ReportJobItem tileItem) return;

                // If a page already exists for this ReportJobItem, remove it from 'existingMap'
                if (previewHost.Pages
                        .FirstOrDefault(x => Equals(x.Tag as ReportJobItem, tileItem)) is NavigationPage)
                {
                    // Entries still in existingMap after the loop have no matching tile, so their
                    // pages are removed below.
                    existingMap.Remove(tileItem);
                }
                else
                {
                    // Otherwise we create a page for this item.
                    var page = new NavigationPage
                    {
                        BackColor = System.Drawing.Color.White,
                        Tag = tileItem
                    };
                    // New pages start empty; the item's view is created only when the page is
                    // first selected.
                    previewHost.Pages.Add(page);
                }
            }

            // Any leftover items in `existingMap` no longer exist in `items`, so remove their pages.
            if (existingMap.Count > 0)
            {
                foreach (var item in existingMap)
                {
                    var removePage = previewHost.Pages.FirstOrDefault(x =>
                        Equals(x.Tag as ReportJobItem, item)) as NavigationPage;

                    // Each leftover item was taken from a page's Tag, so a matching page is always
                    // found here.
                    previewHost.Pages.Remove(removePage!);
                }
            }

            // Drop the current selection and child toolbar so the next step selects and merges afresh.
            mainBar.UnMerge();
            previewHost.SelectedPage = null;
        }


        // ----------- Routine 2: Navigate to the correct page for 'rji' ----------- //

        // Find and select the page that matches rji
        var newPage = previewHost.Pages.FirstOrDefault(x => Equals(x.Tag as ReportJobItem, rji)) as NavigationPage;

        // If Routine 1 changed pages or we need to switch to a new page
        if (!Equals(newPage, previewHost.SelectedPage))
        {
            // Nothing is active: clear the selection and unmerge the child
            // toolbar so no stale buttons from a removed item stay in the main bar.
            if (rji == null)
            {
                mainBar.UnMerge();
                previewHost.SelectedPage = null;
            }
            else
            {
                var page = previewHost.Pages.FirstOrDefault(x =>
                    Equals(x.Tag as ReportJobItem, rji)) as NavigationPage;

                if (page is not null)
                {
                    // Ensure the control is set up within the new page
                    if (page.Controls.Count == 0)
                    {
                        // The view is built once per page; later selections reuse the first child
                        // control.
                        var control = ClientModule.CreateViewByModel(rji.GetNavigatedViewModel());
                        control.Size = previewHost.ClientSize;
                        control.Dock = DockStyle.Fill;
                        page.Controls.Add(control);
                    }

                    // Set selected page & merge bars
                    var custom = page.Controls[0];

                    // Merge the main bars with child bars
                    var sourceView = custom as IBarView;
                    var targetView = this as IBarView;
                    // When the item view raises BarsMerged, its bar is merged into this view's
                    // main bar again. This handler is attached each time the page is selected.
                    sourceView.BarsMerged += (s, e) => targetView.MergeBars(sourceView, targetView);

                    // The bars are merged before the page becomes visible, so the item's buttons
                    // appear in the main bar together with its view.
                    targetView.MergeBars(sourceView, targetView);
                    previewHost.SelectedPage = page;
                }
                else
                {
                    // rji has no page, for example when it is not among the synced items. The
                    // selection is cleared and stale item buttons are removed from the main bar.
                    mainBar.UnMerge();
                    previewHost.SelectedPage = null;
                }
            }
        }
    }

    private static BarItemVisibility ToVisibility(bool visible) =>
        visible ? BarItemVisibility.Always : BarItemVisibility.Never;

    /// <summary>
    /// Runs for every context button on every tile. It hides the buttons named ctxKeyword and
    /// cbtn_Trash, which include the trash button added in the designer.
    /// </summary>
    private void HidePresetButtonOnTiles(object? sender, DevExpress.XtraGrid.Views.Tile.TileViewContextButtonCustomizeEventArgs e)
    {
        if (e.Item is ContextButton button)
        {
            if (button.Name == "ctxKeyword" || button.Name == "cbtn_Trash")
            {
                e.Item.Visibility = ContextItemVisibility.Hidden;
            }
        }
    }
}

/*
 * A project picker: a multi-select checkbox grid of projects, a side list of chosen items, a
 * search box, and OK and close buttons bound to the view model's commands. On activation it binds
 * the subtitle and the selected items, resets the grid and its IsActive filter whenever Items
 * changes, and redraws the grid on Refreshed. The callback passed to
 * ControlHelper.SubscribeToInitialize focuses the first selected row and then the search box. Grid
 * layout is restored from and saved to the state manager under one fixed key. Clicking an entry in
 * the side list focuses the matching grid row.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using ReactiveUI;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Common.Resources;
using Obbenix.Fa.Client.Framework.Framework.Extensions;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Client.Views.Common.StateManagement.Extensions;

namespace Obbenix.Fa.Client.Views.Common.Projects;

public partial class ProjectSelectionView : XtraUserControl, IViewFor<ProjectSelectionViewModel>
{
    /// <summary>
    /// The same key is used to restore the grid layout and to save it.
    /// </summary>
    private const string gridId = "project-selection-grid-reports";

    public ProjectSelectionView()
    {
        InitializeComponent();

        // At design time nothing past InitializeComponent runs, so no handlers are attached and no
        // services are looked up.
        if (this.IsInDesignMode())
        {
            return;
        }

        lbSelectedItems.MouseClick += lbSelectedItems_MouseClick;
        lbSelectedItems.Enter += lbSelectedItems_Enter;
        lbSelectedItems.Leave += lbSelectedItems_Leave;
        searchControl.TextChanged += searchControl_TextChanged;

        // The layout is restored before the Layout handler is attached, so restoring it cannot
        // trigger a save.
        ClientModule.GetRequiredService<IStateManager>().RestoreGridLayout(gridView, gridId);
        gridView.Layout += (_, _) => ClientModule.GetRequiredService<IStateManager>().SaveGridLayout(gridView, gridId);

        this.WhenActivated(disposables =>
        {
            // Activation without a view model throws here, because every binding below
            // dereferences it.
            ArgumentNullException.ThrowIfNull(ViewModel);
            this.ApplyResources(ViewModel);

            // FocusFirstSelectedItem only queues its work on the main scheduler, so the search box
            // gets focus first and the row focus follows.
            var postInitializeAction = () =>
            {
                FocusFirstSelectedItem();
                searchControl.Focus();
            };

            ControlHelper.SubscribeToInitialize(ViewModel, grid, null, callback: postInitializeAction);
            this.OneWayBind(ViewModel, x => x.SubTitle, x => x.lblSubTitle.Text)
                .DisposeWith(disposables);
            
            this.Bind(ViewModel, x => x.SelectedItems, x => x.lbSelectedItems.DataSource)
                .DisposeWith(disposables);
            
            ViewModel.WhenAnyValue(x => x.Items)
                .Subscribe(items =>
                {
                    // Each new Items array replaces the data source. The filter panel is hidden so
                    // the IsActive filter set below is neither shown nor removable by the user.
                    grid.DataSource = items;

                    gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;

                    // The IsActive filter is applied only when no selected item is inactive, so an
                    // inactive project that is already chosen stays visible in the grid; a later
                    // Items value that contains such an item clears it again.
                    if (!items.Any(x => !x.IsActive && x.Selected.GetValueOrDefault()))
                    {
                        gridView.Columns["IsActive"].FilterInfo = new ColumnFilterInfo("[IsActive] = True");
                    }
                    else
                    {
                        gridView.Columns["IsActive"].FilterInfo = new ColumnFilterInfo();
                    }
                })
                .DisposeWith(disposables);

            // The row count is shown only while SubTitle is empty, so the bound subtitle is not
            // replaced.
            ViewModel.WhenAnyValue(x => x.Items)
                .Where(_ => string.IsNullOrEmpty(ViewModel?.SubTitle))
                .Subscribe(x => { lblSubTitle.Text = string.Format(CommonLocalization.RowsCount, x.Length); })
                .DisposeWith(disposables);
            
            // This redraws the existing data source without replacing it or touching the IsActive
            // filter.
            ViewModel.Refreshed
                .Subscribe(x => { grid.RefreshDataSource(); })
                .DisposeWith(disposables);

            btn_OK.BindCommand(ViewModel.OkCommand)
                .DisposeWith(disposables);
            
            btn_Close.BindCommand(ViewModel.CancelCommand)
                .DisposeWith(disposables);
        });
    }

    /// <summary>
    /// The list box allows a single selection only while it has focus, so no entry stays
    /// highlighted after focus leaves.
    /// </summary>
    private void lbSelectedItems_Leave(object? sender, EventArgs e) => lbSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.None;
    private void lbSelectedItems_Enter(object? sender, EventArgs e) => lbSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
    /// <summary>
    /// With no selected items the focused row is left unchanged; otherwise only the first selected
    /// item is focused.
    /// </summary>
    private void FocusFirstSelectedItem()
    {
        Observable.Start(() =>
        {
            if (ViewModel != null && ViewModel.SelectedItems.Length > 0)
            {
                gridView.FocusedRowHandle = gridView.FindRow(ViewModel.SelectedItems.First());
            }
        }, RxApp.MainThreadScheduler);
    }
    
    /// <summary>
    /// Focus returns to the first selected row only when the search text becomes empty; typing
    /// leaves the focus alone.
    /// </summary>
    private void searchControl_TextChanged(object? sender, EventArgs e)
    {
        if (ViewModel == null || !string.IsNullOrEmpty(searchControl.Text))
        {
            return;
        }

        FocusFirstSelectedItem();
    }

    /// <summary>
    ///     ViewModel holding the projects to select from.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ProjectSelectionViewModel? ViewModel { get; set; }

    /// <summary>
    /// The non-generic setter casts, so assigning any other type throws InvalidCastException.
    /// </summary>
    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = (ProjectSelectionViewModel?)value;
    }
    
    /// <summary>
    /// The clicked index is used directly on ViewModel.SelectedItems, which relies on the bound
    /// list box showing that array in the same order. For example, a click on the third entry gives
    /// index 2 and focuses the grid row for SelectedItems[2]. A click off any entry gives -1 and is
    /// ignored.
    /// </summary>
    private void lbSelectedItems_MouseClick(object? sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (ViewModel == null)
        {
            return;
        }

        var index = lbSelectedItems.IndexFromPoint(e.Location);
        if(index > -1)
        {
            var selectedItem = ViewModel.SelectedItems[index];
            gridView.FocusedRowHandle = gridView.FindRow(selectedItem);
            searchControl.Focus();
        }
    }
}

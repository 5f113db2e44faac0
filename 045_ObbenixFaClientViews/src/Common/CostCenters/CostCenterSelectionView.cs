/*
 * Shows rows in a checkbox-selection grid with a search box, plus a side list of the chosen items,
 * and wires them to the view model once the view is activated. Activation binds the subtitle, the
 * grid rows and the chosen items, redraws the grid when the view model signals a refresh, and
 * binds OK and Close to its commands. Grid focus goes to the first chosen item after
 * initialization and whenever the search text is cleared. Clicking an entry in the side list
 * focuses that row in the grid.
 */
namespace Obbenix.Fa.Client.Views.Common.CostCenters
{
  using System;
  using System.ComponentModel;
  using System.Linq;
  using System.Reactive.Disposables;
  using System.Reactive.Linq;
  using System.Windows.Forms;
  using DevExpress.XtraEditors;
  using DevExpress.XtraGrid.Columns;
  using ReactiveUI;
  using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
  using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
  using Obbenix.Fa.Client.Views.Common.Helpers;
  using Obbenix.Fa.Client.Views.Common.Style;

  public partial class CostCenterSelectionView : XtraUserControl, IViewFor<CostCenterSelectionViewModel>
  {
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CostCenterSelectionViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
      get => this.ViewModel;
      // The as cast means assigning an object of another type sets ViewModel to null instead of
      // throwing.
      set => this.ViewModel = value as CostCenterSelectionViewModel;
    }

    public CostCenterSelectionView()
    {
      this.InitializeComponent();

      // In the designer, only the layout is built; no handlers or bindings are attached.
      if (this.IsInDesignMode())
      {
        return;
      }

      this.lbSelectedItems.MouseClick += this.LbSelectedItems_MouseClick;
      this.lbSelectedItems.Enter += this.LbSelectedItems_Enter;
      this.lbSelectedItems.Leave += this.LbSelectedItems_Leave;

      this.searchControl.TextChanged += this.SearchControl_TextChanged;

      this.WhenActivated(disposables =>
      {
        // A ViewModel must be assigned before activation, otherwise this throws.
        ArgumentNullException.ThrowIfNull(this.ViewModel, nameof(this.ViewModel));
        this.ApplyResources(this.ViewModel);
        // Passed to SubscribeToInitialize as its callback; it focuses the first chosen row, then
        // puts keyboard focus in the search box.
        Action initializedAction = () =>
        {
          this.FocusFirstSelectedItem();
          this.searchControl.Focus();
        };

        this.ViewModel.SubscribeToInitialize(this.grid, null, 0, -1, initializedAction);
        this.OneWayBind(this.ViewModel, vm => vm.SubTitle, v => v.lblSubTitle.Text)
          .DisposeWith(disposables);
        this.Bind(this.ViewModel, vm => vm.Items, v => v.grid.DataSource)
          .DisposeWith(disposables);
        this.Bind(this.ViewModel, vm => vm.SelectedItems, v => v.lbSelectedItems.DataSource)
          .DisposeWith(disposables);
        // This shows a row count in lblSubTitle on Items changes only while SubTitle is empty, so
        // the bound subtitle is not replaced.
        this.ViewModel.WhenAnyValue(x => x.Items).Where(_ => string.IsNullOrEmpty(this.ViewModel?.SubTitle)).Subscribe(x => this.lblSubTitle.Text = string.Format(CommonLocalization.RowsCount, x.Length)).DisposeWith(disposables);
        // Refreshed only redraws the grid from its current data source; it does not rebind Items.
        this.ViewModel.Refreshed.Subscribe(x => this.grid.RefreshDataSource()).DisposeWith(disposables);

        this.btn_OK.BindCommand(this.ViewModel.OkCommand).DisposeWith(disposables);
        this.btn_Close.BindCommand(this.ViewModel.CancelCommand).DisposeWith(disposables);
      });
    }

    /// <summary>
    /// The list shows no highlighted entry while unfocused; Enter switches to single selection.
    /// </summary>
    private void LbSelectedItems_Leave(object? sender, EventArgs e)
      => this.lbSelectedItems.SelectionMode = SelectionMode.None;

    private void LbSelectedItems_Enter(object? sender, EventArgs e)
      => this.lbSelectedItems.SelectionMode = SelectionMode.One;

    private void FocusFirstSelectedItem()
    {
      // The focus change is queued on RxApp.MainThreadScheduler. With no chosen items the focused
      // row is left unchanged.
      Observable.Start(
        () =>
        {
          if (this.ViewModel != null && this.ViewModel.SelectedItems.Length > 0)
          {
            this.gridView.FocusedRowHandle =
              this.gridView.FindRow(this.ViewModel.SelectedItems.First());
          }
        },
        RxApp.MainThreadScheduler);
    }

    private void SearchControl_TextChanged(object? sender, EventArgs e)
    {
      if (this.ViewModel == null)
      {
        return;
      }

      // Only clearing the search box refocuses; non-empty text leaves the focused row alone.
      if (!string.IsNullOrEmpty(this.searchControl.Text))
      {
        return;
      }

      this.FocusFirstSelectedItem();
    }

    private void LbSelectedItems_MouseClick(object? sender, MouseEventArgs e)
    {
      if (this.ViewModel == null)
      {
        return;
      }
      // IndexFromPoint returns -1 when the click misses every entry. Otherwise the index is used
      // directly in SelectedItems, which is the list box's bound source, so a click on the third
      // entry gives 2 and SelectedItems[2].
      int index = this.lbSelectedItems.IndexFromPoint(e.Location);
      if (index != -1)
      {
        var item = this.ViewModel.SelectedItems[index];
        this.gridView.FocusedRowHandle = this.gridView.FindRow(item);
        this.searchControl.Focus();
      }
    }
  }
}

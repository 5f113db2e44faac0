/*
 * Shows a list of amount view models in a grid, with a footer holding add and remove-all buttons
 * and a row context menu, and connects them to a BaseMultiAmountViewModel. Bind is where the work
 * happens. It sets the view model and fills the add drop-down from the view model's command infos.
 * It binds the commands and feeds AmountValues into the grid. It also attaches lambdas for
 * drag-and-drop reordering, context-menu state and Tab handling, and these share the local
 * downHitInfo. Every binding and handler attached in Bind is released when the supplied
 * CompositeDisposable is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components
{
    public partial class TableMultiAmountControl : SectionControl, IViewFor<BaseMultiAmountViewModel>
    {
        /// <summary>
        /// Hidden from the designer and from serialization. The getter returns null when the base
        /// view model is not a BaseMultiAmountViewModel.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new BaseMultiAmountViewModel? ViewModel
        {
            get => base.ViewModel as BaseMultiAmountViewModel;
            set => base.ViewModel = value;
        }

        public TableMultiAmountControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets Tab leave the grid at its edges. Shift+Tab on row 0 in the first visible column
        /// moves focus to the previous control on the form. Tab on the last row in the last visible
        /// column moves focus to the control after gridControl. In every other case the grid's own
        /// cell navigation runs.
        /// </summary>
        private void GridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Prüfung auf Tab-Taste
            if (e.KeyCode == Keys.Tab)
            {
                // Verhindere Focus-Wechsel innerhalb des DataGridViews, wenn es der erste oder letzte Tabstop ist
                if (e.Shift)
                {
                    // Tab + Shift = rückwärts navigieren
                    if (gridView.FocusedRowHandle == 0 && gridView.FocusedColumn == gridView.VisibleColumns[0])
                    {
                        e.SuppressKeyPress = true; // Verhindert das Standardverhalten
                        FindForm()?.SelectNextControl(this, false, true, true, false);
                    }
                }
                else
                {
                    // Tab vorwärts navigieren
                    if (gridView.FocusedRowHandle == gridView.RowCount - 1 && gridView.FocusedColumn == gridView.VisibleColumns[gridView.VisibleColumns.Count - 1])
                    {
                        e.SuppressKeyPress = true; // Verhindert das Standardverhalten
                        SelectNextControl(gridControl, true, true, true, false);
                    }
                }
            }
        }

        public void Bind(BaseMultiAmountViewModel? vm, CompositeDisposable disposables)
        {
            ViewModel = vm;
            ControlHelper.ApplyResources(this, vm);
            // Adds one BarButtonItem for each command info to popupMenu, which btnAddColumn opens
            // as its drop-down.
            foreach (AddColumnCommandInfo addColumnCommandInfo in vm.GetColumnCommandInfos())
            {
                var bar = new BarButtonItem(barManager, addColumnCommandInfo.Name);
                bar.BindCommand(addColumnCommandInfo.Command).DisposeWith(disposables);
                popupMenu.AddItem(bar);
            }

            removeAllButton.BindCommand(vm.RemoveAllCommand).DisposeWith(disposables);
            // The delete and edit commands receive the row that is focused when they run, not the
            // row that was focused at bind time.
            deleteMenuItem.BindCommand(vm.DeleteCommand, _ => (BaseAmountViewModel)gridView.FocusedRowObject).DisposeWith(disposables);
            editItemButtonEdit.Buttons[0].BindCommand(vm.EditCommand, _ => (BaseAmountViewModel)gridView.FocusedRowObject).DisposeWith(disposables);
            // btnAddColumn.Enabled follows CanAddedAmounts through a one-way binding.
            this.Bind(ViewModel,
                    x => x.CanAddedAmounts,
                    x => x.btnAddColumn.Enabled)
                .DisposeWith(disposables);
            btnAddColumn.Click += (s, e) => btnAddColumn.ShowDropDown();

            mi_Up.BindCommand(vm.MoveUpCommand, _ => gridView.GetRow(gridView.FocusedRowHandle) as BaseAmountViewModel).DisposeWith(disposables);
            mi_Down.BindCommand(vm.MoveDownCommand, _ => gridView.GetRow(gridView.FocusedRowHandle) as BaseAmountViewModel).DisposeWith(disposables);

            // Each new AmountValues collection replaces the grid's data source. TabStop is off
            // when the collection is null or empty, so Tab skips an empty grid.
            vm
                .WhenAnyValue(x => x.AmountValues)
                .Subscribe(x =>
                {
                    gridControl.DataSource = x;
                    gridControl.TabStop = x != null && x.Count > 0;
                })
                .DisposeWith(disposables);

            // Shared by the mouse-down and mouse-move handlers. It is cleared on every press, set
            // only by a single left click on a data row, and cleared again once a drag starts.
            GridHitInfo? downHitInfo = null;

            // The drag data is the GridHitInfo passed to DoDragDrop. Both row handles index
            // AmountValues directly. For example, dropping row 3 onto row 0 calls
            // MoveModels(AmountValues[3], AmountValues[0]). Dropping a row on itself, or below the
            // last row where the handle is negative, changes nothing.
            DragEventHandler dragDropHandler = (sender, e) =>
            {
                // Identify the dragged row
                var dragedInfo = e.Data?.GetData(typeof(GridHitInfo)) as GridHitInfo;
                if (dragedInfo is not null)
                {
                    // Compute the drop target
                    Point point = gridControl.PointToClient(new Point(e.X, e.Y));
                    GridHitInfo hitInfo = gridView.CalcHitInfo(point);

                    if (dragedInfo is not null && hitInfo.RowHandle >= 0 && ViewModel != null)
                    {
                        BaseAmountViewModel fromAmount = vm.AmountValues[dragedInfo.RowHandle];
                        BaseAmountViewModel toAmount = vm.AmountValues[hitInfo.RowHandle];
                        if (fromAmount != toAmount)
                        {
                            vm.MoveModels(fromAmount, toAmount);
                        }
                    }
                }
            };
            gridControl.DragDrop += dragDropHandler;

            gridControl.DragOver += GridControl_DragOver;

            MouseEventHandler mouseDownHandler = (sender, e) =>
            {
                downHitInfo = null;

                // Only allow drag with the left mouse button
                if (e.Button == MouseButtons.Left && e.Clicks == 1)
                {
                    GridHitInfo hitInfo = gridView.CalcHitInfo(new Point(e.X, e.Y));
                    if (hitInfo.InRow && hitInfo.RowHandle >= 0)
                    {
                        downHitInfo = hitInfo;
                    }
                }
            };
            gridView.MouseDown += mouseDownHandler;

            MouseEventHandler mouseMoveHandler = (sender, e) =>
            {
                if (e.Button == MouseButtons.Left && downHitInfo != null)
                {
                    Size dragSize = SystemInformation.DragSize;
                    // A box the size of the system drag size, centred on the press point. With a
                    // 4x4 drag size and a press at (50,20), the box starts at (48,18), and a drag
                    // begins once the pointer leaves it.
                    Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                    if (!dragRect.Contains(new Point(e.X, e.Y)))
                    {
                        // Initiate drag-and-drop
                        gridView.GridControl.DoDragDrop(downHitInfo, DragDropEffects.Move);
                        downHitInfo = null; // Reset after drag starts
                    }
                }
            };
            gridView.MouseMove += mouseMoveHandler;

            // Handles only the row context menu. Up and Down are enabled according to CanMoveUp
            // and CanMoveDown for the row under the cursor; on a non-row hit both are disabled.
            // The menu is shown at the screen position of the click.
            PopupMenuShowingEventHandler popupMenuShowingHandler = (sender, e) =>
            {
                if (e.MenuType == GridMenuType.Row && ViewModel != null)
                {
                    GridHitInfo hitInfo = gridView.CalcHitInfo(new Point(e.Point.X, e.Point.Y));
                    if (hitInfo.InRow && hitInfo.RowHandle >= 0)
                    {
                        mi_Up.Enabled = vm.CanMoveUp(hitInfo.RowHandle);
                        mi_Down.Enabled = vm.CanMoveDown(hitInfo.RowHandle);
                    }
                    else
                    {
                        mi_Up.Enabled = false;
                        mi_Down.Enabled = false;
                    }

                    gridPopupMenu.ShowPopup(gridControl.PointToScreen(e.Point));
                }
            };
            gridView.PopupMenuShowing += popupMenuShowingHandler;
            gridView.KeyDown += GridView_KeyDown;
            // The handlers are local lambdas that only this closure can reach, so removing them
            // here is the only way they get detached.
            Disposable.Create(() =>
            {
                gridControl.DragDrop -= dragDropHandler;
                gridControl.DragOver -= GridControl_DragOver;
                gridView.MouseDown -= mouseDownHandler;
                gridView.MouseMove -= mouseMoveHandler;
                gridView.PopupMenuShowing -= popupMenuShowingHandler;
                gridView.KeyDown -= GridView_KeyDown;
            }).DisposeWith(disposables);
        }

        /// <summary>
        /// Always reports Move, so a drop is accepted anywhere over the grid. The drop handler then
        /// ignores drops that miss a row.
        /// </summary>
        private static void GridControl_DragOver(object? sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
    }
}

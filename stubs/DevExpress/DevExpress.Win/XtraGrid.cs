// Stand-in for DevExpress.XtraGrid (grid control, grid view and columns): only what the desktop parts
// call. The grid control is a WinForms DataGridView (a row handle is a row index); its main view keeps the columns, creates them from
// the data source's item properties when none are defined, and passes their options to the grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView, XtraEditors.ISearchControlClient
    {
        /// <summary>Shows only the rows with a cell that contains the text (any case); empty shows all.</summary>
        public void ApplyFindFilter(string text)
        {
            var manager = _dataSource != null && BindingContext != null ? BindingContext[_dataSource] as CurrencyManager : null;
            manager?.SuspendBinding();
            foreach (DataGridViewRow row in Rows)
            {
                if (row.IsNewRow) continue;
                bool match = string.IsNullOrEmpty(text);
                foreach (DataGridViewCell cell in row.Cells)
                    if (!match && cell.FormattedValue?.ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0) match = true;
                row.Visible = match;
            }
            manager?.ResumeBinding();
        }

        private BaseView _mainView;
        private object _dataSource;

        public GridControl()
        {
            AutoGenerateColumns = false;
            ViewCollection = new ViewRepositoryCollection();
        }

        public ViewRepositoryCollection ViewCollection { get; }

        /// <summary>The editors that the grid's columns use.</summary>
        public XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new XtraEditors.Repository.RepositoryItemCollection();

        /// <summary>The view that shows the grid's rows (the main view).</summary>
        public BaseView DefaultView => MainView;

        public BaseView MainView
        {
            get => _mainView;
            set { _mainView = value; if (value != null) value.GridControl = this; }
        }

        /// <summary>The rows' list; the main view lays out its columns before the grid binds it.</summary>
        public new object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                (MainView as GridView)?.PopulateColumns(value);
                base.DataSource = value;
            }
        }

        public void RefreshDataSource()
        {
            if (_dataSource != null && BindingContext != null && BindingContext[_dataSource] is CurrencyManager manager)
                manager.Refresh();
            Refresh();
        }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (var view in views) Add(view);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => _gridControl;
            set { if (_gridControl == value) return; _gridControl = value; OnGridControlChanged(); }
        }

        protected virtual void OnGridControlChanged() { }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType { User, Column, Group, Row, Footer, Summary }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, ViewInfo.GridHitInfo hitInfo)
        {
            MenuType = menuType;
            HitInfo = hitInfo;
        }

        public GridMenuType MenuType { get; }
        public ViewInfo.GridHitInfo HitInfo { get; }
        public bool Allow { get; set; } = true;
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
    }

    public class GridOptionsSelection
    {
        private readonly GridView _view;
        private bool _multiSelect;

        internal GridOptionsSelection(GridView view) { _view = view; }

        public bool MultiSelect
        {
            get => _multiSelect;
            set { _multiSelect = value; if (_view.GridControl != null) _view.GridControl.MultiSelect = value; }
        }
    }

    /// <summary>The grid's columns and row operations over the WinForms grid it is the main view of.</summary>
    public class GridView : BaseView
    {
        private bool _currentRowWasDirty;
        private int _focusedRowHandle = -1;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsSelection = new GridOptionsSelection(this);
        }

        public event EventHandler InitNewRow;
        public event EventHandler RowDeleted;
        public event EventHandler RowUpdated;
        public event EventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event KeyEventHandler KeyDown;

        public GridColumnCollection Columns { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; }

        protected override void OnGridControlChanged()
        {
            var grid = GridControl;
            if (grid == null) return;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.UserAddedRow += (s, e) => InitNewRow?.Invoke(this, EventArgs.Empty);
            grid.UserDeletedRow += (s, e) => RowDeleted?.Invoke(this, EventArgs.Empty);
            grid.CellValueChanged += (s, e) => CellValueChanged?.Invoke(this, EventArgs.Empty);
            grid.RowValidating += (s, e) => _currentRowWasDirty = grid.IsCurrentRowDirty;
            grid.RowValidated += (s, e) => { if (_currentRowWasDirty) RowUpdated?.Invoke(this, EventArgs.Empty); _currentRowWasDirty = false; };
            grid.CurrentCellChanged += (s, e) => UpdateFocusedRow();
            grid.DataBindingComplete += (s, e) => UpdateFocusedRow();
            grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            grid.CellMouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                    PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(e.RowIndex >= 0 ? GridMenuType.Row : GridMenuType.Column, new ViewInfo.GridHitInfo { RowHandle = e.RowIndex }));
            };
            SyncColumns();
        }

        /// <summary>The focused row (the current cell's row); -1 when the grid has no current row. Setting it
        /// moves the current cell to that row.</summary>
        public int FocusedRowHandle
        {
            get => _focusedRowHandle;
            set
            {
                var grid = GridControl;
                if (grid == null || !IsValidRowHandle(value)) return;
                var column = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                if (column != null) grid.CurrentCell = grid.Rows[value].Cells[column.Index];
                UpdateFocusedRow();
            }
        }

        private void UpdateFocusedRow()
        {
            int handle = GridControl?.CurrentCell?.RowIndex ?? -1;
            if (handle == _focusedRowHandle) return;
            int previous = _focusedRowHandle;
            _focusedRowHandle = handle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, handle));
        }

        public bool IsValidRowHandle(int rowHandle) => GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count && !GridControl.Rows[rowHandle].IsNewRow;

        /// <summary>The list item shown in the row, or null for an invalid handle.</summary>
        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? GridControl.Rows[rowHandle].DataBoundItem : null;

        public void ClearSelection() => GridControl?.ClearSelection();

        /// <summary>Writes the value being edited to the row.</summary>
        public bool PostEditor() => GridControl == null || GridControl.EndEdit();

        /// <summary>Ends the edit of the current row.</summary>
        public bool UpdateCurrentRow()
        {
            if (GridControl?.DataSource != null && GridControl.BindingContext?[GridControl.DataSource] is CurrencyManager manager) manager.EndCurrentEdit();
            return true;
        }

        public void SelectRow(int rowHandle) => SetRowSelected(rowHandle, true);

        public void UnselectRow(int rowHandle) => SetRowSelected(rowHandle, false);

        /// <summary>Selects or unselects every cell of the row (a row is selected when any of its cells is).</summary>
        private void SetRowSelected(int rowHandle, bool selected)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            var row = GridControl.Rows[rowHandle];
            foreach (DataGridViewCell cell in row.Cells) cell.Selected = selected;
            if (GridControl.SelectionMode == DataGridViewSelectionMode.FullRowSelect || GridControl.SelectionMode == DataGridViewSelectionMode.RowHeaderSelect)
                row.Selected = selected;
        }

        /// <summary>The indexes of the selected rows (the rows of the selected cells), in ascending order.</summary>
        public int[] GetSelectedRows()
        {
            if (GridControl == null) return new int[0];
            var rows = GridControl.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)
                .Concat(GridControl.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex));
            return rows.Where(i => i >= 0 && !GridControl.Rows[i].IsNewRow).Distinct().OrderBy(i => i).ToArray();
        }

        /// <summary>Removes the row from the bound list (or from the grid when nothing is bound).</summary>
        public void DeleteRow(int rowHandle)
        {
            if (GridControl == null || rowHandle < 0) return;
            if (GridControl.DataSource is IList list && !list.IsReadOnly && !list.IsFixedSize)
                list.RemoveAt(rowHandle);
            else
                GridControl.Rows.RemoveAt(rowHandle);
            RowDeleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>With no columns defined, one visible column per property of the list's items.</summary>
        internal void PopulateColumns(object dataSource)
        {
            if (Columns.Count == 0 && dataSource != null)
            {
                int index = 0;
                foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(dataSource))
                    Columns.Add(new GridColumn { FieldName = property.Name, Caption = property.DisplayName, Visible = true, VisibleIndex = index++ });
            }
            SyncColumns();
        }

        /// <summary>Rebuilds the grid's columns from this view's columns.</summary>
        internal void SyncColumns()
        {
            var grid = GridControl;
            if (grid == null) return;
            grid.Columns.Clear();
            foreach (var column in Columns)
            {
                var gridColumn = new DataGridViewTextBoxColumn { Name = column.FieldName, DataPropertyName = column.FieldName };
                grid.Columns.Add(gridColumn);
                column.Bind(gridColumn);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>Hit-test results of a grid view; the namespace is imported by forms.</summary>
    public class GridHitInfo
    {
        public int RowHandle { get; set; } = -1;
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private readonly Action _changed;
        private bool _allowEdit = true, _readOnly, _fixedWidth;

        internal OptionsColumn(Action changed) { _changed = changed; }

        public bool AllowEdit { get => _allowEdit; set { _allowEdit = value; _changed(); } }
        public bool ReadOnly { get => _readOnly; set { _readOnly = value; _changed(); } }
        public bool FixedWidth { get => _fixedWidth; set { _fixedWidth = value; _changed(); } }
    }

    /// <summary>A column of a grid view; once bound it passes its settings to the grid's column.</summary>
    public class GridColumn : Component
    {
        private DataGridViewColumn _bound;
        private string _caption;
        private int _width, _minWidth, _visibleIndex = -1;
        private bool _visible;

        /// <summary>The editor the column's cells are edited with.</summary>
        public XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(Apply);
            AppearanceCell.Changed += (s, e) => Apply();
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get => _visible; set { _visible = value; Apply(); } }
        public int VisibleIndex { get => _visibleIndex; set { _visibleIndex = value; Apply(); } }
        public OptionsColumn OptionsColumn { get; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public string Caption { get => _caption; set { _caption = value; Apply(); } }
        public int Width { get => _width; set { _width = value; Apply(); } }
        public int MinWidth { get => _minWidth; set { _minWidth = value; Apply(); } }

        /// <summary>Sizes the column to its content.</summary>
        public void BestFit()
        {
            if (_bound?.DataGridView != null)
                _bound.DataGridView.AutoResizeColumn(_bound.Index, DataGridViewAutoSizeColumnMode.AllCells);
        }

        internal void Bind(DataGridViewColumn column)
        {
            _bound = column;
            Apply();
        }

        private void Apply()
        {
            if (_bound == null) return;
            _bound.HeaderText = _caption ?? FieldName;
            _bound.Visible = _visible;
            if (_visibleIndex >= 0 && _bound.DataGridView != null && _visibleIndex < _bound.DataGridView.Columns.Count)
                _bound.DisplayIndex = _visibleIndex;
            if (_minWidth >= 2) _bound.MinimumWidth = _minWidth;
            if (_width > 0) _bound.Width = Math.Max(_width, _bound.MinimumWidth);
            _bound.ReadOnly = !OptionsColumn.AllowEdit || OptionsColumn.ReadOnly;
            _bound.Resizable = OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True;
            var style = _bound.DefaultCellStyle;
            if (!AppearanceCell.BackColor.IsEmpty) style.BackColor = AppearanceCell.BackColor;
            if (!AppearanceCell.ForeColor.IsEmpty) style.ForeColor = AppearanceCell.ForeColor;
            var alignment = AppearanceCell.TextOptions.HAlignment;
            style.Alignment = alignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
                : alignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView _view;

        internal GridColumnCollection(GridView view) { _view = view; }

        /// <summary>The column bound to the field, or null.</summary>
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns) Add(column);
            _view.SyncColumns();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _view.SyncColumns();
        }
    }
}

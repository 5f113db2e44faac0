// Stand-in for DevExpress.XtraGrid (grid control, grid view and columns): only what the desktop parts
// call. The grid control is a WinForms DataGridView (a row handle is a row index); its main view keeps the columns, creates them from
// the data source's item properties when none are defined, and passes their options to the grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class GridControl : DataGridView, XtraEditors.ISearchControlClient
    {
        /// <summary>The handle of no row.</summary>
        public const int InvalidRowHandle = int.MinValue;

        public DevExpress.Utils.DefaultBoolean AllowRestoreSelectionAndFocusedRow { get; set; }

        public event EventHandler Load;

        protected override void OnCreateControl() { base.OnCreateControl(); Load?.Invoke(this, EventArgs.Empty); }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public object MenuManager { get; set; }
        public bool UseEmbeddedNavigator { get; set; }
        public new BorderStyles BorderStyle { get; set; }
        public ToolTipController ToolTipController { get; set; }

        /// <summary>Shows only the rows with a cell that contains the text (any case); empty shows all.</summary>
        public void ApplyFindFilter(string text)
        {
            var manager = _dataSource != null && BindingContext != null ? BindingContext[_dataSource] as CurrencyManager : null;
            manager?.SuspendBinding();
            var fields = (MainView as ColumnView)?.OptionsFind.FindFilterColumns ?? "*";
            foreach (DataGridViewRow row in Rows)
            {
                if (row.IsNewRow) continue;
                bool match = string.IsNullOrEmpty(text);
                foreach (DataGridViewCell cell in row.Cells)
                    if (!match && (fields == "*" || fields.Split(';').Contains(cell.OwningColumn.DataPropertyName))
                        && cell.FormattedValue?.ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0) match = true;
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

        public void BeginUpdate() => SuspendLayout();

        public void EndUpdate() { ResumeLayout(); Refresh(); }

        public void BeginInit() { }

        public void EndInit() { }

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
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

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
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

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
        public Point Point => HitInfo?.HitPoint ?? Point.Empty;
        public bool Allow { get; set; } = true;
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }

        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : RowStyleEventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) : base(rowHandle, appearance) { Column = column; }

        public GridColumn Column { get; }
        public object CellValue { get; set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GridColumn column, AppearanceObject appearance)
        {
            Cache = new Utils.Drawing.GraphicsCache(graphics); Bounds = bounds; Column = column; Appearance = appearance;
            Info = new Utils.Drawing.HeaderObjectInfoArgs { Bounds = bounds, Cache = Cache, Caption = column?.Caption };
        }

        /// <summary>The header's layout: its caption and inner elements.</summary>
        public Utils.Drawing.HeaderObjectInfoArgs Info { get; }
        public Utils.Drawing.HeaderObjectPainter Painter { get; } = new Utils.Drawing.HeaderObjectPainter();

        public Utils.Drawing.GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }

        /// <summary>
        /// This stub draws nothing, unlike DevExpress, where DefaultDraw paints the header with its
        /// default look before a handler draws over it.
        /// </summary>
        public void DefaultDraw() { }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public DefaultBoolean ShowVerticalLines { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowPreview { get; set; }
    }

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
        public DefaultBoolean AlignGroupSummaryInGroupRow { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
    }

    public class GridOptionsSelection : ColumnViewOptionsSelection
    {
        private readonly GridView _view;
        private bool _multiSelect;

        internal GridOptionsSelection(GridView view) { _view = view; }

        public GridMultiSelectMode MultiSelectMode { get; set; }
        public string CheckBoxSelectorField { get; set; }
        public bool UseIndicatorForSelection { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public bool EnableAppearanceHideSelection { get; set; } = true;

        public new bool MultiSelect
        {
            get => _multiSelect;
            set { _multiSelect = value; if (_view.GridControl != null) _view.GridControl.MultiSelect = value; }
        }
    }

    /// <summary>A grid view: the column view with the grid's own options.</summary>
    public class GridView : ColumnView
    {
        public GridView() { OptionsSelection = new GridOptionsSelection(this); }

        public GridView(GridControl grid) : this() { GridControl = grid; }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public new GridOptionsSelection OptionsSelection { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        /// <summary>
        /// This stub never raises CustomDrawCell, unlike DevExpress, which raises it for each cell
        /// it paints.
        /// </summary>
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        /// <summary>
        /// This stub never raises CustomDrawColumnHeader, unlike DevExpress, which raises it for
        /// each column header it paints.
        /// </summary>
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event CancelEventHandler ShowingEditor;

        public int ColumnPanelRowHeight { get; set; } = -1;
        public int FooterPanelHeight { get; set; } = -1;
        public int RowHeight { get; set; } = -1;
        public Rectangle CustomizationFormBounds { get; set; }
        public ViewInfo.GridHitInfo CalcHitInfo(Point point) => new ViewInfo.GridHitInfo { RowHandle = CalcRowHandle(point), HitPoint = point };
        public ViewInfo.GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));

        internal override void OnRightMouseDown(int rowIndex) =>
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(rowIndex >= 0 ? GridMenuType.Row : GridMenuType.Column, new ViewInfo.GridHitInfo { RowHandle = rowIndex, HitPoint = GridControl?.PointToClient(Control.MousePosition) ?? Point.Empty }));

        protected override void OnGridControlChanged()
        {
            base.OnGridControlChanged();
            var grid = GridControl;
            if (grid == null) return;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.CellFormatting += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                var appearance = new AppearanceObject();
                RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, appearance));
                var column = e.ColumnIndex >= 0 && e.ColumnIndex < Columns.Count ? Columns[e.ColumnIndex] : null;
                if (column != null) RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, column, appearance));
                if (!appearance.BackColor.IsEmpty) e.CellStyle.BackColor = appearance.BackColor;
                if (!appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = appearance.ForeColor;
                if (appearance.Font != null) e.CellStyle.Font = appearance.Font;
            };
            grid.CellBeginEdit += (s, e) =>
            {
                var args = new CancelEventArgs();
                ShowingEditor?.Invoke(this, args);
                e.Cancel = args.Cancel || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            };
            grid.AllowUserToAddRows = OptionsBehavior.AllowAddRows == DefaultBoolean.True;
            grid.AllowUserToDeleteRows = OptionsBehavior.AllowDeleteRows != DefaultBoolean.False;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    using DevExpress.XtraGrid.Views.Grid;

    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public enum ScrollVisibility { Never, Always, Auto }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public DefaultBoolean EnableAppearanceHotTrackedRow { get; set; }
    }

    public class ColumnViewOptionsPrint
    {
        public bool PrintSelectedRowsOnly { get; set; }
    }

    public class ColumnViewOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class ColumnViewOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableGroupRowMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    /// <summary>Options of a view that the stand-in keeps but does not act on (navigation, detail views, scroll annotations, find panel).</summary>
    public class ColumnViewOptionsMisc
    {
        public bool AutoMoveRowFocus { get; set; } = true;
        public bool EnableMasterViewMode { get; set; } = true;
        public DefaultBoolean ShowFocusedRow { get; set; }
        public bool AlwaysVisible { get; set; }
        public bool AllowFindPanel { get; set; } = true;
        public int FindDelay { get; set; }
        /// <summary>The fields the find filter searches, separated by ";"; "*" searches all.</summary>
        public string FindFilterColumns { get; set; } = "*";
    }

    /// <summary>The appearances of a view's parts.</summary>
    public class ViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject HotTrackedRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EmptySpace { get; } = new AppearanceObject();
        public AppearanceObject Group { get; } = new AppearanceObject();
        public AppearanceObject GroupText { get; } = new AppearanceObject();
        public AppearanceObject ItemNormal { get; } = new AppearanceObject();
        public AppearanceObject ItemFocused { get; } = new AppearanceObject();
        public AppearanceObject ItemHovered { get; } = new AppearanceObject();
        public AppearanceObject ItemSelected { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();

        /// <summary>
        /// This stub keeps every appearance as it is, unlike DevExpress, where Reset restores the
        /// default appearance settings.
        /// </summary>
        public void Reset() { }
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int listSourceRowIndex1, int listSourceRowIndex2)
        {
            Column = column; Value1 = value1; Value2 = value2; ListSourceRowIndex1 = listSourceRowIndex1; ListSourceRowIndex2 = listSourceRowIndex2;
        }

        public GridColumn Column { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        public int ListSourceRowIndex1 { get; }
        public int ListSourceRowIndex2 { get; }
        public Data.ColumnSortOrder SortOrder => Column?.SortOrder ?? Data.ColumnSortOrder.None;
        public int Result { get; set; }
        public bool Handled { get; set; }
        public object RowObject1 { get; set; }
        public object RowObject2 { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, int listSourceRowIndex) { Column = column; Value = value; ListSourceRowIndex = listSourceRowIndex; }

        public GridColumn Column { get; }
        public object Value { get; }
        public int ListSourceRowIndex { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow) { ListSourceRow = listSourceRow; }

        public int ListSourceRow { get; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; }
    }

    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
        {
            Cache = new Utils.Drawing.GraphicsCache(graphics); Bounds = bounds; RowHandle = rowHandle; Column = column; CellValue = cellValue; Appearance = appearance;
            DisplayText = cellValue?.ToString() ?? "";
        }

        public Utils.Drawing.GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }

        /// <summary>
        /// This stub draws nothing, unlike DevExpress, where DefaultDraw paints the cell with its
        /// default look before a handler draws over it.
        /// </summary>
        public void DefaultDraw() { }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
    {
        public GridColumnReadOnlyCollection(IList<GridColumn> columns) : base(columns) { }
    }

    /// <summary>The columns and row operations of a view, over the WinForms grid it is the main view of (a row handle is a row index).</summary>
    public class ColumnView : BaseView
    {
        private bool _currentRowWasDirty;
        private int _focusedRowHandle = -1;

        private int _updateCount;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
        }

        public event EventHandler InitNewRow;
        public event EventHandler RowDeleted;
        public event EventHandler RowUpdated;
        public event EventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler DoubleClick;
        public event EventHandler Click;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        /// <summary>
        /// This stub never raises CustomRowFilter, unlike DevExpress, which raises it for each row
        /// while filtering.
        /// </summary>
        public event RowFilterEventHandler CustomRowFilter;
        public event EventHandler Layout;

        public GridColumnCollection Columns { get; }
        public ColumnViewOptionsSelection OptionsSelection { get; protected set; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsPrint OptionsPrint { get; } = new ColumnViewOptionsPrint();
        public ColumnViewOptionsCustomization OptionsCustomization { get; } = new ColumnViewOptionsCustomization();
        public ColumnViewOptionsMenu OptionsMenu { get; } = new ColumnViewOptionsMenu();
        public ColumnViewOptionsMisc OptionsNavigation { get; } = new ColumnViewOptionsMisc();
        public ColumnViewOptionsMisc OptionsDetail { get; } = new ColumnViewOptionsMisc();
        public ColumnViewOptionsMisc OptionsScrollAnnotations { get; } = new ColumnViewOptionsMisc();
        public ColumnViewOptionsMisc OptionsFind { get; } = new ColumnViewOptionsMisc();
        public ViewAppearances Appearance { get; } = new ViewAppearances();
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public GridColumn FocusedColumn { get; set; }
        public int RowCount => GridControl?.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow) ?? 0;
        public int DataRowCount => RowCount;
        public object FocusedRowObject => GetRow(FocusedRowHandle);
        public IEnumerable<GridColumn> VisibleColumnsList => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);
        public GridColumnReadOnlyCollection VisibleColumns => new GridColumnReadOnlyCollection(VisibleColumnsList.ToList());
        public bool IsUpdateLocked => _updateCount > 0;

        protected override void OnGridControlChanged()
        {
            var grid = GridControl;
            if (grid == null) return;
            grid.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            grid.MouseUp += (s, e) => MouseUp?.Invoke(this, e);
            grid.MouseMove += (s, e) => MouseMove?.Invoke(this, e);
            grid.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            grid.Click += (s, e) => Click?.Invoke(this, e);
            grid.Layout += (s, e) => Layout?.Invoke(this, e);
            grid.CellFormatting += (s, e) =>
            {
                if (CustomColumnDisplayText == null || e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count) return;
                var args = new CustomColumnDisplayTextEventArgs(Columns[e.ColumnIndex], e.Value, e.RowIndex);
                CustomColumnDisplayText(this, args);
                if (args.DisplayText != null) { e.Value = args.DisplayText; e.FormattingApplied = true; }
            };
            grid.SortCompare += (s, e) =>
            {
                if (CustomColumnSort == null || e.Column.Index >= Columns.Count) return;
                var args = new CustomColumnSortEventArgs(Columns[e.Column.Index], e.CellValue1, e.CellValue2, e.RowIndex1, e.RowIndex2);
                CustomColumnSort(this, args);
                if (args.Handled) { e.SortResult = args.Result; e.Handled = true; }
            };
            grid.UserAddedRow += (s, e) => InitNewRow?.Invoke(this, EventArgs.Empty);
            grid.UserDeletedRow += (s, e) => RowDeleted?.Invoke(this, EventArgs.Empty);
            grid.CellValueChanged += (s, e) => CellValueChanged?.Invoke(this, EventArgs.Empty);
            grid.RowValidating += (s, e) => _currentRowWasDirty = grid.IsCurrentRowDirty;
            grid.RowValidated += (s, e) => { if (_currentRowWasDirty) RowUpdated?.Invoke(this, EventArgs.Empty); _currentRowWasDirty = false; };
            grid.CurrentCellChanged += (s, e) => UpdateFocusedRow();
            grid.DataBindingComplete += (s, e) => UpdateFocusedRow();
            grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            grid.CellMouseDown += (s, e) => { if (e.Button == MouseButtons.Right) OnRightMouseDown(e.RowIndex); };
            SyncColumns();
        }

        internal virtual void OnRightMouseDown(int rowIndex) { }

        /// <summary>The row under a point of the grid, or -1.</summary>
        protected int CalcRowHandle(Point point) => GridControl?.HitTest(point.X, point.Y).RowIndex ?? -1;

        public void BeginUpdate() { _updateCount++; GridControl?.SuspendLayout(); }

        public void EndUpdate() { if (_updateCount > 0) _updateCount--; GridControl?.ResumeLayout(); if (_updateCount == 0) GridControl?.Refresh(); }

        public void BeginDataUpdate() => BeginUpdate();

        public void EndDataUpdate() => EndUpdate();

        public void LayoutChanged() => GridControl?.Invalidate();

        public void RefreshData() => GridControl?.RefreshDataSource();

        public void RefreshRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) GridControl.InvalidateRow(rowHandle); }

        public void Focus() => GridControl?.Focus();

        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        public void MakeRowVisible(int rowHandle) { if (IsValidRowHandle(rowHandle)) GridControl.FirstDisplayedScrollingRowIndex = rowHandle; }

        /// <summary>The value of the row's field (the bound item's property of that name).</summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var row = GetRow(rowHandle);
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            return TypeDescriptor.GetProperties(row).Find(fieldName, true)?.GetValue(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) => GetRowCellValue(rowHandle, column?.FieldName);

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            var column = Columns[fieldName];
            var value = GetRowCellValue(rowHandle, fieldName);
            return column != null ? column.DisplayFormat.GetDisplayText(value) : value?.ToString() ?? "";
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column) => GetRowCellDisplayText(rowHandle, column?.FieldName);

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var row = GetRow(rowHandle);
            var property = row == null ? null : TypeDescriptor.GetProperties(row).Find(fieldName, true);
            if (property == null || property.IsReadOnly) return;
            property.SetValue(row, value);
            RefreshRow(rowHandle);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value) => SetRowCellValue(rowHandle, column?.FieldName, value);

        /// <summary>The handle of the first row whose field equals the value, or int.MinValue (as DevExpress's invalid handle).</summary>
        public int LocateByValue(string fieldName, object value)
        {
            for (int i = 0; i < RowCount; i++)
            {
                var cell = GetRowCellValue(i, fieldName);
                if (Equals(cell, value) || (cell != null && value != null && cell.ToString() == value.ToString())) return i;
            }
            return GridControl.InvalidRowHandle;
        }

        /// <summary>
        /// startRowHandle is ignored in this stub and the search always begins at row 0, unlike
        /// DevExpress, which starts searching from the given row handle.
        /// </summary>
        public int LocateByValue(int startRowHandle, GridColumn column, object value) => LocateByValue(column?.FieldName, value);

        /// <summary>The handle of the row showing this item, or int.MinValue.</summary>
        public int FindRow(object row)
        {
            for (int i = 0; i < RowCount; i++) if (Equals(GetRow(i), row)) return i;
            return GridControl.InvalidRowHandle;
        }

        /// <summary>
        /// This stub returns the data source index unchanged, unlike DevExpress, where row handles
        /// and data source indexes differ once rows are sorted, grouped or filtered.
        /// </summary>
        public int GetRowHandle(int dataSourceIndex) => dataSourceIndex;

        /// <summary>
        /// This stub returns the handle unchanged as the data source index, unlike DevExpress,
        /// which maps the handle back to the item's position in the bound list.
        /// </summary>
        public int GetDataSourceRowIndex(int rowHandle) => rowHandle;

        public void ClearSorting() { SortInfo.Clear(); GridControl?.Refresh(); }

        /// <summary>
        /// This stub does nothing, unlike DevExpress, which removes the filters set on the view's
        /// columns.
        /// </summary>
        public void ClearColumnsFilter() { }

        /// <summary>
        /// This stub does nothing, since it has no group rows, unlike DevExpress, which expands
        /// every group row.
        /// </summary>
        public void ExpandAllGroups() { }

        /// <summary>
        /// This stub does nothing, since it has no group rows, unlike DevExpress, which collapses
        /// every group row.
        /// </summary>
        public void CollapseAllGroups() { }

        public void PopulateColumns() => PopulateColumns(GridControl?.DataSource);

        public void BestFitColumns() { foreach (var column in Columns) column.BestFit(); }

        public void CloseEditor() => GridControl?.EndEdit();

        public void ShowEditor() => GridControl?.BeginEdit(true);

        public void HideEditor() => GridControl?.CancelEdit();

        public void SelectAll() => GridControl?.SelectAll();

        /// <summary>Writes the rows to a comma-separated file: the visible columns' captions, then their display texts.</summary>
        public void ExportToCsv(string path)
        {
            var columns = VisibleColumnsList.ToList();
            var lines = new List<string> { string.Join(",", columns.Select(c => Csv(c.Caption ?? c.FieldName))) };
            for (int i = 0; i < RowCount; i++) lines.Add(string.Join(",", columns.Select(c => Csv(GetRowCellDisplayText(i, c)))));
            System.IO.File.WriteAllLines(path, lines);
        }

        /// <summary>No spreadsheet writer is at hand: the rows are written as the comma-separated text that spreadsheets open.</summary>
        public void ExportToXlsx(string path) => ExportToCsv(path);

        private static string Csv(string value) => value != null && (value.Contains(",") || value.Contains("\"") || value.Contains("\n")) ? "\"" + value.Replace("\"", "\"\"") + "\"" : value ?? "";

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
            // This stub always returns true, unlike DevExpress, which returns false when the
            // current row could not be posted, for example when validation fails.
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

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>Layout values of a view; the namespace is imported by views.</summary>
    public class BaseViewInfo
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>Hit-test results of a grid view; the namespace is imported by forms.</summary>
    public class GridHitInfo
    {
        public int RowHandle { get; set; } = -1;
        public bool InRow => RowHandle >= 0;
        public bool InRowCell => RowHandle >= 0 && Column != null;
        public Columns.GridColumn Column { get; set; }
        public Point HitPoint { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private readonly Action _changed;
        private bool _allowEdit = true, _readOnly, _fixedWidth;

        internal OptionsColumn(Action changed) { _changed = changed; }

        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowFocus { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;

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
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FixedStyle Fixed { get; set; }
        public Views.Base.ShowButtonModeEnum ShowButtonMode { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public Data.ColumnSortOrder SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
        public Data.UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; }
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int MaxWidth { get; set; }
        public ColumnFilterInfo FilterInfo { get; set; } = new ColumnFilterInfo();
        public int AbsoluteIndex { get; internal set; }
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

    /// <summary>A column's filter: the criteria text (empty for none).</summary>
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo() { }

        public ColumnFilterInfo(string filterString) { FilterString = filterString; }

        public ColumnFilterInfo(string filterString, string displayText) { FilterString = filterString; DisplayText = displayText; }

        public string FilterString { get; } = "";
        public string DisplayText { get; } = "";
    }

    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith }

    public enum FixedStyle { None, Left, Right }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, Data.ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }

        public GridColumn Column { get; }
        public Data.ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] infos) { foreach (var info in infos) Add(info); }

        public void ClearAndAddRange(GridColumnSortInfo[] infos) { Clear(); AddRange(infos); }

        /// <summary>
        /// In this stub, adding a sort info only marks the column's sort order and index and leaves
        /// the rows in their order, unlike DevExpress, which sorts the view by the added column.
        /// </summary>
        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            base.InsertItem(index, item);
            item.Column.SortOrder = item.SortOrder;
            item.Column.SortIndex = index;
        }

        protected override void ClearItems()
        {
            foreach (var info in this) { info.Column.SortOrder = Data.ColumnSortOrder.None; info.Column.SortIndex = -1; }
            base.ClearItems();
        }
    }

    /// <summary>A column of a tile view: a field that the tile template shows.</summary>
    public class TileViewColumn : GridColumn
    {
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView _view;

        internal GridColumnCollection(ColumnView view) { _view = view; }

        /// <summary>The column bound to the field, or null.</summary>
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);

        public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);

        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName, Caption = fieldName, Name = "col" + fieldName };
            Add(column);
            _view.SyncColumns();
            return column;
        }

        public GridColumn AddVisible(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName, Caption = fieldName, Name = "col" + fieldName, Visible = true, VisibleIndex = this.Count(c => c.Visible) };
            Add(column);
            _view.SyncColumns();
            return column;
        }

        public GridColumn AddVisible(string fieldName, string caption)
        {
            var column = AddVisible(fieldName);
            column.Caption = caption;
            return column;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            for (int i = 0; i < Count; i++) this[i].AbsoluteIndex = i;
        }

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

namespace DevExpress.XtraGrid.Views.Tile
{
    using DevExpress.Utils.Html;

    public enum TileViewOrientation { Horizontal, Vertical }

    public enum HighlightFocusedTileStyle { Default, None, Border, UseBackColor }

    public enum BackgroundColorMode { Default, UseBackColor, Tile }

    public class TileViewOptionsTiles
    {
        public int GroupTextToItemsIndent { get; set; }
        public XtraEditors.TileItemBorderVisibility ItemBorderVisibility { get; set; }
        public Size ItemSize { get; set; } = new Size(248, 120);
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public int IndentBetweenItems { get; set; } = 8;
        public int IndentBetweenGroups { get; set; } = 16;
        public Padding Padding { get; set; }
        public Padding ItemPadding { get; set; }
        public Padding GroupTextPadding { get; set; }
        public bool AllowPressAnimation { get; set; } = true;
        public HighlightFocusedTileStyle HighlightFocusedTileStyle { get; set; }
        public HorzAlignment HorizontalContentAlignment { get; set; }
        public VertAlignment VerticalContentAlignment { get; set; }
        public TileItemLayoutMode LayoutMode { get; set; }
        public bool ShowGroupText { get; set; } = true;
        public bool StretchItems { get; set; }
    }

    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Near = TopLeft, Center = MiddleCenter, Far = BottomRight }

    public enum TileItemLayoutMode { Default, List, Kanban }

    public class TileViewOptionsView
    {
        public BackgroundColorMode BackgroundColorMode { get; set; }
    }

    public class TileViewOptionsBehavior
    {
        public bool AutoPopulateColumns { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool Editable { get; set; } = true;
        public bool AllowSmoothScrolling { get; set; }
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
    }

    public class TileViewOptionsDragDrop
    {
        public bool AllowDrag { get; set; }
    }

    /// <summary>The columns that a tile view groups and checks by.</summary>
    public class TileViewColumnSet
    {
        public GridColumn GroupColumn { get; set; }
        public GridColumn CheckedColumn { get; set; }
        public GridColumn BackgroundImageColumn { get; set; }
    }

    public class TileViewHtmlElementMouseEventArgs : DxHtmlElementMouseEventArgs
    {
        public TileViewHtmlElementMouseEventArgs(int rowHandle, DxHtmlElement element, MouseEventArgs mouse) : base(element, mouse) { RowHandle = rowHandle; }

        public int RowHandle { get; }
        public MouseButtons Button => MouseButton;
    }

    public delegate void TileViewHtmlElementMouseEventHandler(object sender, TileViewHtmlElementMouseEventArgs e);

    public class TileViewHtmlElementHandledMouseEventArgs : TileViewHtmlElementMouseEventArgs
    {
        public TileViewHtmlElementHandledMouseEventArgs(int rowHandle, DxHtmlElement element, MouseEventArgs mouse) : base(rowHandle, element, mouse) { }
    }

    public delegate void TileViewHtmlElementHandledMouseEventHandler(object sender, TileViewHtmlElementHandledMouseEventArgs e);

    public class TileViewContextButtonCustomizeEventArgs : EventArgs
    {
        public TileViewContextButtonCustomizeEventArgs(int rowHandle, ContextItem item) { RowHandle = rowHandle; Item = item; }

        public int RowHandle { get; }
        public ContextItem Item { get; }
    }

    public delegate void TileViewContextButtonCustomizeEventHandler(object sender, TileViewContextButtonCustomizeEventArgs e);

    public class TileViewItemClickEventArgs : EventArgs
    {
        public TileViewItemClickEventArgs(int rowHandle) { RowHandle = rowHandle; }

        public int RowHandle { get; }
    }

    public delegate void TileViewItemClickEventHandler(object sender, TileViewItemClickEventArgs e);

    public enum TileControlHitTest { None, Item, Group, GroupCaption, Control }

    public class TileViewHitInfo
    {
        public TileControlHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public bool InItem => RowHandle >= 0;
        public ViewInfo.TileItemViewInfo ItemInfo { get; internal set; }
        public DxHtmlElement HtmlElement { get; internal set; }
    }

    /// <summary>Rows as tiles of an HTML template. The stand-in shows the rows in the grid (one line each), with the
    /// template's text as the row's tile.</summary>
    public class TileView : ColumnView
    {
        public TileView() { }

        public TileView(GridControl grid) : this() { GridControl = grid; }

        public TileViewOptionsTiles OptionsTiles { get; } = new TileViewOptionsTiles();
        public new TileViewOptionsView OptionsView { get; } = new TileViewOptionsView();
        public TileViewOptionsBehavior OptionsBehavior { get; } = new TileViewOptionsBehavior();
        public TileViewOptionsDragDrop OptionsDragDrop { get; } = new TileViewOptionsDragDrop();
        public TileViewColumnSet ColumnSet { get; } = new TileViewColumnSet();
        public HtmlTemplate TileHtmlTemplate { get; } = new HtmlTemplate();
        public HtmlTemplateCollection HtmlTemplates { get; } = new HtmlTemplateCollection();
        public SvgImageCollection HtmlImages { get; set; }
        public ContextItemCollection ContextButtons { get; } = new ContextItemCollection();
        public ContextItemCollectionOptions ContextButtonOptions { get; } = new ContextItemCollectionOptions();
        public bool AnimateArrival { get; set; }
        public int DetailHeight { get; set; }

        public event TileViewHtmlElementMouseEventHandler HtmlElementMouseClick;
        public event TileViewHtmlElementMouseEventHandler HtmlElementMouseDown;
        public event TileViewHtmlElementHandledMouseEventHandler HtmlElementMouseUp;
        public event TileViewContextButtonCustomizeEventHandler ContextButtonCustomize;
        public event TileViewItemClickEventHandler ItemClick;
        public event TileViewItemClickEventHandler ItemDoubleClick;

        public TileViewHitInfo CalcHitInfo(Point point)
        {
            int row = CalcRowHandle(point);
            return new TileViewHitInfo { RowHandle = row >= 0 ? row : GridControl.InvalidRowHandle, ItemInfo = row >= 0 ? new ViewInfo.TileViewItemInfo(row, TileHtmlTemplate) : null, HitTest = row >= 0 ? TileControlHitTest.Item : TileControlHitTest.None };
        }

        public ViewInfo.TileViewInfo GetViewInfo() => new ViewInfo.TileViewInfo(this);

        /// <summary>The first element of the tile template that has an id, as the element a click on a tile hits.</summary>
        private DxHtmlElement HitElement() => TileHtmlTemplate.ParseElements().FirstOrDefault(e => e.Id != null);

        protected override void OnGridControlChanged()
        {
            base.OnGridControlChanged();
            var grid = GridControl;
            if (grid == null) return;
            grid.ReadOnly = true;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.RowHeadersVisible = false;
            grid.CellMouseDown += (s, e) => { if (e.RowIndex >= 0) HtmlElementMouseDown?.Invoke(this, new TileViewHtmlElementMouseEventArgs(e.RowIndex, HitElement(), new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta))); };
            grid.CellMouseUp += (s, e) => { if (e.RowIndex >= 0) HtmlElementMouseUp?.Invoke(this, new TileViewHtmlElementHandledMouseEventArgs(e.RowIndex, HitElement(), new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta))); };
            grid.CellMouseClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                HtmlElementMouseClick?.Invoke(this, new TileViewHtmlElementMouseEventArgs(e.RowIndex, HitElement(), new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta)));
                ItemClick?.Invoke(this, new TileViewItemClickEventArgs(e.RowIndex));
            };
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) ItemDoubleClick?.Invoke(this, new TileViewItemClickEventArgs(e.RowIndex)); };
            grid.RowPrePaint += (s, e) =>
            {
                foreach (var item in ContextButtons) ContextButtonCustomize?.Invoke(this, new TileViewContextButtonCustomizeEventArgs(e.RowIndex, item));
            };
        }
    }
}

namespace DevExpress.XtraGrid.Views.Tile.ViewInfo
{
    using DevExpress.Utils.Html;

    /// <summary>A tile: the row it shows.</summary>
    public class TileViewItem
    {
        public TileViewItem(int rowHandle) { RowHandle = rowHandle; }

        public int RowHandle { get; }
        public string Name => "Item" + RowHandle;
    }

    /// <summary>Where a tile is and the elements of its template.</summary>
    public class TileItemViewInfo
    {
        public TileItemViewInfo(int rowHandle) { RowHandle = rowHandle; Item = new TileViewItem(rowHandle); }

        public int RowHandle { get; }
        public TileViewItem Item { get; }
        public Rectangle Bounds { get; internal set; }
    }

    /// <summary>A tile of a tile view with its template's root element.</summary>
    public class TileViewItemInfo : TileItemViewInfo
    {
        public TileViewItemInfo(int rowHandle, HtmlTemplate template) : base(rowHandle) { HtmlElement = new DxHtmlRootElement(template); }

        public DxHtmlElement HtmlElement { get; }
    }

    public class TileGroupViewInfo
    {
        public List<TileItemViewInfo> Items { get; } = new List<TileItemViewInfo>();
    }

    public class TileControlViewInfo
    {
        public List<TileGroupViewInfo> Groups { get; } = new List<TileGroupViewInfo>();
    }

    /// <summary>What lays out tiles.</summary>
    public interface ITileControl
    {
        TileControlViewInfo ViewInfo { get; }
    }

    /// <summary>The tiles of a view: one group with a tile per row, at the row's place in the grid.</summary>
    public class TileViewInfo : ITileControl
    {
        public TileViewInfo(TileView view)
        {
            View = view;
            var group = new TileGroupViewInfo();
            var grid = view.GridControl;
            for (int i = 0; i < view.RowCount; i++)
                group.Items.Add(new TileViewItemInfo(i, view.TileHtmlTemplate) { Bounds = grid.GetRowDisplayRectangle(i, false) });
            ViewInfo.Groups.Add(group);
        }

        public TileView View { get; }
        public TileControlViewInfo ViewInfo { get; } = new TileControlViewInfo();
    }
}

/*
 * Owner-drawn grid control: Draw paints the header, optional filter row, optional new-row line and
 * visible data rows into the bitmap t_bitmap, OnPaintBackground copies it to the window, and one
 * hosted edit control at a time edits the active cell. Changes are bracketed by
 * BeginUpdate/EndUpdate, and only an EndUpdate that finds updateLock unlocked draws;
 * BeginRefresh/EndRefresh likewise hold back layout. Column positions in ht_ColumnsLeft and
 * on-screen rows in visibleRows must be rebuilt before drawing or hit testing. Filtering refills
 * Rows from allRows through FilterRow, virtual mode shows a buffered window and requests data
 * through OnDataNeedRequest, and layouts persist through TzConfigManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using ObbenixControls = IxtaVik;
using Obbenix.Fa.Legacy.Types.Windows;
using ReaderWriterLock = System.Threading.ReaderWriterLock;
using IxtaVik;
using TelbeNix.Controls.Accessibility.TzGrids;

namespace PelriDor
{
	/// <summary>
	/// The grid owns three kinds of rows: data rows in Rows, plus rowNew and rowSearch, which are
	/// built by the same RowBuilder but never added to Rows. Many methods branch on
	/// Rows.Contains(row), row == rowNew and row == rowSearch to tell them apart, so code that adds
	/// another special row must handle each of those branches.
	/// </summary>
	[TzCustomConfigClass()]
	public class TzGrid : UserControl, ISupportInitialize
	{
		/// <summary>
		/// Static, so one handler serves every grid. FilterRow calls it for each DateBoxValue cell
		/// to get the date bounds handed to TzDateTimeJockerManager; with no handler those bounds
		/// stay DateTime.MinValue and DateTime.MaxValue.
		/// </summary>
		public static FillDatesNeededEventHandler FillDatesNeeded = null;
		/// <summary>
		/// ProcessCmdKey sets this to true on every Enter and resets it to false only when Enter
		/// neither closed an open editor nor created a new row, so after Enter it tells listeners
		/// whether the key committed an edit or a row.
		/// </summary>
		private bool editedAfterPressEnter = false;
		public bool EditedAfterPressEnter
		{
			get { return editedAfterPressEnter; }
		}
		#region Event Handlers
		[CategoryAttribute("Editing grid"),
		DescriptionAttribute("Occurs when user press 'Enter' in new row")]
        public event RowBeforeEventHandler BeforeRowCreated;
		/// <summary>
		/// RaiseNewRow reads args.Cancel after this call and creates no row when a handler set it.
		/// The row passed is rowNew itself, so handlers may still change its values before they are
		/// copied.
		/// </summary>
		protected virtual void OnBeforeRowCreated(ref GridEventArgs args, TzRow row)
		{
			if (BeforeRowCreated != null)
				BeforeRowCreated(args,row);
		}
		protected virtual void OnAfterRowCreated(TzRow row)
		{
			if (AfterRowCreated != null)
				AfterRowCreated(row);
		}
		[CategoryAttribute("Editing grid"),
		DescriptionAttribute("Occurs when user try to delete rows")]
        public event RowsBeforeEventHandler BeforeRowsDeleted;
		/// <summary>
		/// RemoveRows reads args.Cancel and then deletes args.Rows, not the rows array, so a
		/// handler can veto the deletion or replace the list of rows to delete.
		/// </summary>
		protected virtual void OnBeforeRowsDeleted(GridRowsEventArgs args, TzRow[] rows)
		{
			if (BeforeRowsDeleted != null)
				BeforeRowsDeleted(args, rows);
		}
		[CategoryAttribute("Editing grid"),
		DescriptionAttribute("Raised if editing was cancelled in RowBeforeEditedEventHandler")]
		public event RowAfterEditedEventHandler CancelledRowEdited;
		/// <summary>
		/// Raised by info_ValueChanged after a BeforeNewRowEdited or BeforeRowEdited handler
		/// cancelled and the cell was put back to the value it held when the editor opened.
		/// </summary>
		protected virtual void OnCancelledRowEdited(TzRow row, string columnName)
		{
			if (CancelledRowEdited != null)
				CancelledRowEdited(row, columnName);
		}
		public event RowBeforeEditedEventHandler BeforeNewRowEdited;

		public event MouseEventHandler BeforeMouseRightButtonDown;

        public event RowBeforeEditingEventHandler BeforeRowEditing;
		/// <summary>
		/// Called by SetActiveControl before the editor receives the cell value. The Cancel flag in
		/// args is not read afterwards, so handlers here can only observe or prepare.
		/// </summary>
		protected virtual void OnBeforeRowEditing(GridEventArgs args, TzRow row, string columnName)
		{
			if (BeforeRowEditing != null)
				BeforeRowEditing(args, row, columnName);
		}
		[CategoryAttribute("Editing grid"),
		DescriptionAttribute("Raised after row edited,before data changed")]
		public event RowBeforeEditedEventHandler BeforeRowEdited;
		protected virtual void OnBeforeNewRowEdited(GridEventArgs args, TzRow row, string columnName)
		{
			if (BeforeNewRowEdited != null)
				BeforeNewRowEdited(args, row, columnName);
		}
		/// <summary>
		/// Runs after the new value is already in the cell. When the edited column is the
		/// select-all column, the header checkbox is recomputed: it ends checked only if every row
		/// in Rows holds true, so rows true, true, false give false, and an empty Rows also gives
		/// false.
		/// </summary>
		protected virtual void OnBeforeRowEdited(GridEventArgs args, TzRow row, string columnName)
		{
			if (BeforeRowEdited != null)
				BeforeRowEdited(args, row, columnName);
			// Skipped when a handler cancelled, because info_ValueChanged then restores the old
			// value and the checkbox must not follow the rejected one.
			if (!args.Cancel && selectAllColumn != null && columnName == selectAllColumn.Name)
			{
				bool selCheck = false;
				foreach (TzRow r in this.Rows)
				{
					if (!r[columnName].BoolValue)
					{
						selCheck = false;
						break;
					}
					else selCheck = true;
				}
				if (this.chbSelectAll.Checked != selCheck)
				{
					// Clearing selectAllColumn for the assignment makes
					// chbSelectAll_CheckedChanged return at once, so changing the checkbox here
					// does not write the new state back into every row.
					TzColumn col = this.selectAllColumn;
					this.selectAllColumn = null;
					this.chbSelectAll.Checked = selCheck;
					this.selectAllColumn = col;
				}
			}
		}
		/// <summary>
		/// Raised by info_ValueChanged only when a value change survived all Before handlers and
		/// the cell has been queued for redraw.
		/// </summary>
		protected virtual void OnAfterRowEdited(TzRow row, string columnName)
		{
			if (AfterRowEdited != null)
				AfterRowEdited(row, columnName);
		}
		/// <summary>
		/// ControlLostFocus raises this for every editor it closes, whether or not the value
		/// changed.
		/// </summary>
		protected virtual void OnCellEndEdit(TzRow row, string columnName)
		{
			if (CellEndEdit != null)
				CellEndEdit(row, columnName);
		}
		[CategoryAttribute("Editing grid"),
		DescriptionAttribute("Raised when rows count is changed")]
        public event EventHandler RowsCountChanged;
		/// <summary>
		/// Rows_CountChanged raises this only outside virtual mode.
		/// </summary>
		protected virtual void OnRowsCountChanged(object sender, EventArgs args)
		{
			if (RowsCountChanged != null)
				RowsCountChanged(sender, args);
		}
		[CategoryAttribute("Editing grid"),
		DescriptionAttribute("Raised after row edited")]
		public event RowAfterEditedEventHandler AfterRowEdited;

		/// <summary>
		/// Вызывается для проверки состояния всех строк на предмет пометки на удаление
		/// </summary>
		internal void SelectAllCheck()
		{
			// Если флага выбора нет - нечего делать.
			if (this.selectAllColumn == null) return;

			// Подсчитываем число размеченных строк.
			int checkedRows = 0, editedRows = 0;
			// Only editable cells count, so rows whose check cell is locked neither need to be
			// checked nor block the header. With 4 rows of which 3 are editable and 2 of those
			// checked, checkAll is false; with all 3 checked it is true; with no editable row it
			// stays false.
			foreach (TzRow row in this.Rows)
			{
				if ((row[this.selectAllColumn].BoolValue == true) &&
					(row[this.selectAllColumn].Editable == true))
					checkedRows++;
				
				if (row[this.selectAllColumn].Editable)
					editedRows++;
			}

			// На основании полученных значений переключаем состояние.
			bool checkAll = ((checkedRows == editedRows) && (checkedRows > 0));
			// Если состояние совпадает - выходим для избежания рекурсии.
			if (this.chbSelectAll.Checked == checkAll) return;
			// Same guard as in OnBeforeRowEdited: while selectAllColumn is null the CheckedChanged
			// handler returns before touching rows.
			TzColumn col = this.selectAllColumn;
			this.selectAllColumn = null;
			this.chbSelectAll.Checked = checkAll;
			this.selectAllColumn = col;
		}

		[CategoryAttribute("Editing grid"),
		DescriptionAttribute("Raised after deleting rows")]
		public event RowsEventHandler AfterRowsDeleted;
		[CategoryAttribute("Editing grid"),
		DescriptionAttribute("Raised after creating new row")]
		public event RowEventHandler AfterRowCreated;
		[CategoryAttribute("Editing grid"),
		DescriptionAttribute("Raised after editing cell control becomes inactive")]
		public event RowAfterEditedEventHandler CellEndEdit;
		[CategoryAttribute("Action"),
		DescriptionAttribute("Raised after double click")]
		public event EventHandler MouseDoubleClicked;
		/// <summary>
		/// OnMouseDown raises this for a left double click below RowsTop, that is on the data rows.
		/// </summary>
		protected virtual void OnMouseDoubleClicked(object sender, EventArgs args)
		{
			if (MouseDoubleClicked != null)
				MouseDoubleClicked(sender, args);
		}
		[CategoryAttribute("Action"),
		DescriptionAttribute("Occurs when user press button 'Filter' in search row and before filter form is shown")]
		public event ColumnCancelEventHandler SearchClicked;
		/// <summary>
		/// searchControl_SearchClick calls this before opening the filter form and opens the form
		/// only when its cancel is still false afterwards.
		/// </summary>
		protected virtual void OnSearchClicked(TzColumn column, ref bool cancel)
		{
			if (SearchClicked != null)
				SearchClicked(column, cancel);
		}
		[CategoryAttribute("Action"),
		DescriptionAttribute("Raised when rows count is changed or data is edited")]
		public event EventHandler DataChanged;
		/// <summary>
		/// Raised after RemoveRows deletes rows, after RaiseNewRow adds a row and after
		/// info_ValueChanged stores an edited value.
		/// </summary>
		protected virtual void OnDataChanged(object sender, EventArgs args)
		{
			if (DataChanged != null)
				DataChanged(sender,args);
		}
		[CategoryAttribute("Action"),
		DescriptionAttribute("Raised when column.Width, column.Visible or column index is changed ")]
		public event ColumnChangedEventHandler ColumnChanged;
		/// <summary>
		/// Raised by Columns_ChangedPlaces, Grid_ColumnWidthChanged and Grid_ColumnVisibleChanged
		/// after the layout has been rebuilt.
		/// </summary>
		protected virtual void OnColumnChanged(TzColumn column, TzColumnEventType eventType)
		{
			if (ColumnChanged != null)
				ColumnChanged(column, eventType);
		}
		[CategoryAttribute("Action"),
		DescriptionAttribute("Occurs when user select some row and before it comes selected")]
		public event RowBeforeEditedEventHandler BeforeSelectedIndexChanged;
		[CategoryAttribute("Action"),
		DescriptionAttribute("Raised when selected row is changed")]
		public event RowEventHandler SelectedIndexChanged;
		/// <summary>
		/// Fires on a plain single left click on any row, even when BeforeSelectedIndexChanged
		/// cancelled the selection change.
		/// </summary>
		public event RowEventHandler DataClicked;
		/// <summary>
		/// Forwarded from cm_Columns.Opening by OnContextMenuOpening, so handlers can cancel the
		/// menu after GetContextMenu has filled it.
		/// </summary>
		public event CancelEventHandler ContextMenuOpening;
		/// <summary>
		/// chbSelectAll_CheckedChanged calls this before touching rows; a false return flips the
		/// checkbox back and leaves the rows alone. With several handlers only the last return
		/// value counts, as with any multicast delegate that returns a value.
		/// </summary>
		public event Func<bool> BeforeSelectAllClicked;
		/// <summary>
		/// Receives the new checkbox state after every editable row has been set to it.
		/// </summary>
		public event Action<bool> SelectAllClicked;
		/// <summary>
		/// Raised by OnShowDeleteMessage before the confirmation box, so handlers may change what
		/// args carries into the box.
		/// </summary>
		public event Action<GridDeleteMessageEventArgs> DeleteMessageShowed;
		/// <summary>
		/// GetCSVExportValue and GetExcelExportValue raise this for each exported cell and return
		/// whatever arg.Value holds afterwards, so a handler can replace the exported value.
		/// </summary>
		public event Action<ExportValueEventArgs> CellValueExported;
		#endregion

		#region Private Objects
		/// <summary>
		/// Off-screen buffer for the client area: Draw paints into it through t_graphics,
		/// OnPaintBackground copies it to the window, and OnResizeCore replaces both whenever the
		/// client size changes.
		/// </summary>
		private Bitmap t_bitmap;
		private Graphics t_graphics;
		private BorderStyle borderStyle;
		/// <summary>
		/// Snapshot of t_bitmap taken when a column border drag starts; DrawLines copies it back on
		/// each move so the previous guide line disappears without a full redraw.
		/// </summary>
		private Bitmap t_saveBitmap;
		/// <summary>
		/// Graphics on the window handle, used only by DrawLines to draw the resize guide straight
		/// on screen.
		/// </summary>
		private Graphics t_control_graphics;
		/// <summary>
		/// Column definitions; InitControl gives the collection a reference back to this grid.
		/// </summary>
		private TzColumnCollection columnCollection;
		/// <summary>
		/// rows is the normal row list and rowsBuffered the window of rows held in virtual mode;
		/// code reads them through the Rows property, which picks one by VirtualMode.
		/// </summary>
		private TzRowCollection rows;
		private TzRowCollection rowsBuffered;
		private TzRow selectedRow;
		/// <summary>
		/// Holds the values typed into the new-row line; RaiseNewRow copies them into a fresh row.
		/// </summary>
		private TzRow rowNew;
		/// <summary>
		/// Cells of the filter row hold TzSearchInfo objects describing each column's filter rather
		/// than data values.
		/// </summary>
		private TzRow rowSearch;
		private TzRowBuilder rowBuilder;
		/// <summary>
		/// Last cell or column a tooltip was worked out for, so moving within the same cell does
		/// not measure the text again.
		/// </summary>
		private object toolTipObject;
		/// <summary>
		/// Column and row of the editor currently open; ControlLostFocus clears both together.
		/// </summary>
		private TzColumn _EditingColumn;
		private TzRow _EditingRow;
		/// <summary>
		/// Set on a left press in the header (resize or drag source) and on a right press (target
		/// of the sort and remove-column menu items), so the context menu actions act on the column
		/// under the last right click.
		/// </summary>
		private TzColumn _ResizingColumn;
		/// <summary>
		/// Cell value captured when the editor opened; info_ValueChanged writes it back when an
		/// edit is cancelled or a filter fails to parse.
		/// </summary>
		private object temp_cancel;
		/// <summary>
		/// New width of the column being resized: first the distance from the press to the column's
		/// left edge, then updated by OnMouseMove and applied in OnMouseUp.
		/// </summary>
		private int _SplitterSize;
		/// <summary>
		/// Previous and current vertical scroll values; CheckVisibleRows uses their difference to
		/// move firstVisibleRowNumber in virtual mode and to tell the scroll direction.
		/// </summary>
		private int int_vs_oldPosition;
		private int int_vs_newPosition;
		/// <summary>
		/// Index in the buffered rows of the first row shown in virtual mode; outside virtual mode
		/// the property setter ignores writes.
		/// </summary>
		private int firstVisibleRowNumber;
		/// <summary>
		/// In virtual mode set to the last visible slot after scrolling down and to 0 after
		/// scrolling up; exposed through OrientedSelectedRowIndex.
		/// </summary>
		private int orientedSelectedRowIndex;
		/// <summary>
		/// X of the first column relative to the client area, equal to minus the horizontal scroll
		/// value, so it is 0 or negative.
		/// </summary>
		private int columnsLeft;
		private TzMouseState _MState;
		/// <summary>
		/// The edit control currently shown over a cell; non-null means an edit is in progress,
		/// which many key and mouse paths test before acting.
		/// </summary>
		private Control workControl;
		private TzLocalizationString t_DeleteCaption;
		private TzLocalizationString t_DeleteMessage;
		/// <summary>
		/// Set by Escape so the next ControlLostFocus skips its value commit once; ControlLostFocus
		/// clears it again.
		/// </summary>
		private bool isEscapeClicked;
		private bool isCtrlPressed;
		private bool isShiftPressed;
		/// <summary>
		/// True only during SetVScrollValue, telling vScrollBar_ValueChanged and CheckVisibleRows
		/// not to redraw or request data for that move.
		/// </summary>
		private bool isMethodSetVScrollValueCalled;
		/// <summary>
		/// Held while Filter writes the filter row cell; FilterColumn returns false while it is
		/// set, so that write does not apply the filter a second time.
		/// </summary>
		private bool lockFiltering;
		/// <summary>
		/// isDisposing stops drawing once DoneControl starts; isDisposed makes DoneControl and
		/// SaveConfig do nothing later and lets callers detect that an event handler disposed the
		/// grid.
		/// </summary>
		private bool isDisposing;
		private bool isDisposed;
		/// <summary>
		/// The checkbox column whose header shows chbSelectAll; several methods set it to null for
		/// a moment as a guard, so that changing the checkbox does not rewrite the rows.
		/// </summary>
		private TzColumn selectAllColumn;
		private bool isLoaded;
		/// <summary>
		/// Header cell area of the select-all column, recomputed by SetSelectAllLocation.
		/// </summary>
		private Rectangle selectAllBounds;
		/// <summary>
		/// Form whose LocationChanged is tracked by form_LocationChanged; found through
		/// Parent_ParentChanged.
		/// </summary>
		private Form parentForm;
		/// <summary>
		/// Created on first use by the GridDraw property; it holds the floating column and arrow
		/// forms used while dragging a column.
		/// </summary>
		private TzGridDraw _gridDraw;
		private TzFieldChooser FieldChooser;
		private TzMenuItem itemDelete;
		private TzMenuItem itemRemove;
		private TzMenuItem itemFieldChooser;
		private TzMenuItem itemCopyCellValue;
		private TzMenuItem itemExportExcel;
		private TzMenuItem itemExportExcel_All;
		private TzMenuItem itemExportExcel_Selected;
		private TzMenuItem itemExportCSV;
		private TzMenuItem itemExportCSV_All;
		private TzMenuItem itemExportCSV_Selected;
		private TzMenuItem itemSortUp;
		private TzMenuItem itemSortDown;
		private TzCell _activeCell;
		/// <summary>
		/// Checked in CheckVisibleRows; while true no data request is sent in virtual mode.
		/// </summary>
		private bool lockVirtualRequest;
		private bool doNotShowCaptionCreateNewRow;
		private bool copyCellVisibleWhenCreateNewRow;
		/// <summary>
		/// The menu actually shown; GetContextMenu refills it from MenuItems each time, so it only
		/// holds the items that apply to the current click.
		/// </summary>
		private TzContextMenuStrip cm_Columns;
		/// <summary>
		/// True when the last mouse press hit the header band; GetContextMenu uses it to decide
		/// which column items to show.
		/// </summary>
		private bool onColumns;
		/// <summary>
		/// Column under the last mouse press, or null between columns; read by GetContextMenu and
		/// the copy-cell menu item.
		/// </summary>
		private TzColumn columnCurrentActive;
		/// <summary>
		/// When a picture editor shows the cell's image, the editor's own image is kept here and
		/// ControlLostFocus puts it back.
		/// </summary>
		private bool _restoreImage;
		private Image _savedImage;

		private ToolTip _selectAllTooltip = new ToolTip();
		/// <summary>
		/// Brushes and pens are looked up by color (pens also by dash style) from these collections
		/// instead of being created for each draw; DoneControl disposes them.
		/// </summary>
		private TzGridBrushCollection Brushes = new TzGridBrushCollection();
		private TzGridPenCollection Pens = new TzGridPenCollection();
		private Rectangle t_rect = Rectangle.Empty;
		/// <summary>
		/// One StringFormat shared by DrawColumn, DrawText and ShowToolTip; each caller sets
		/// Alignment before use because the last caller's setting stays in place. InitControl makes
		/// it single-line with ellipsis trimming.
		/// </summary>
		private StringFormat t_StrFormat = StringFormat.GenericTypographic;
		private Color unFocusedSelectedColor = Color.WhiteSmoke;
		private Color lineColor = Color.LightGray;
		private Color borderColor = Color.DarkGray;
		private Color columnBackColor = Color.LightGray;
		private Color defSelectedRowColor = Color.Blue;
		private Color selectedRowColor = Color.Blue;
		private DashStyle dashStyle = DashStyle.Dot;
		/// <summary>
		/// The drawable area inside the border and scrollbars: OnResizeCore sets X, Y and Width,
		/// hScrollBar_VisibleChanged sets Height. The ClientRectangle property below hides the base
		/// one for all code in this class.
		/// </summary>
		private Rectangle clientRectangle = Rectangle.Empty;
		/// <summary>
		/// Data rows currently on screen in display order; rebuilt by CheckVisibleRows and used for
		/// drawing, hit testing and scrolling.
		/// </summary>
		private TzRows visibleRows = new TzRows();
		private Point _movingPoint = Point.Empty;
		private ToolTip toolTip = new ToolTip();
		/// <summary>
		/// Objects queued for a partial redraw; the Row and Cell cases of Draw use only the last
		/// entry, and Draw clears the list afterwards.
		/// </summary>
		private ArrayList _RedrawList = new ArrayList();
		/// <summary>
		/// Insertion index worked out by OnDragOver for a dragged column; Columns.Count means after
		/// the last column.
		/// </summary>
		private int _NDDEndColumn = -1;
		/// <summary>
		/// Left x of every column keyed by column name, rebuilt by CheckColumnsLeftRight. Hidden
		/// columns add no width, so a hidden column shares its left with the next one.
		/// </summary>
		private Dictionary<string, int> ht_ColumnsLeft = new Dictionary<string, int>();
		/// <summary>
		/// Visibility rule for each menu item registered through AddMenuItem or
		/// AddMenuItemToBottom; GetContextMenu looks every TzMenuItem up here, and the Dictionary
		/// indexer throws for an item that was never registered.
		/// </summary>
		private Dictionary<ToolStripItem, TzContextMenuItemEnabled> ht_ContextMenu = new Dictionary<ToolStripItem, TzContextMenuItemEnabled>();
		/// <summary>
		/// updateLock gates Draw in EndUpdate; refreshLock makes OnResize, ResizeVert, ResizeHor
		/// and CheckVisibleRows return early until EndRefresh releases it.
		/// </summary>
		private TzEventLocker updateLock = new TzEventLocker(true, null);
		private TzEventLocker refreshLock = new TzEventLocker(true, null);

		private bool virtualMode = false;
		/// <summary>
		/// Distance in rows from either end of the buffer at which CheckVisibleRows asks for more
		/// data in virtual mode.
		/// </summary>
		private int rowsCountToSendRequest = 5;
		/// <summary>
		/// Total row count reported in virtual mode, which may exceed the buffered rows; it sets
		/// the vertical scroll range.
		/// </summary>
		private int rowsCount = 5;
		/// <summary>
		/// Every vertical measure is a multiple of this: header, filter row, new row and each data
		/// row are one row height high.
		/// </summary>
		protected int defaultRowHeight	= 17;//font height
		private bool activateFirstCellOnEnter = true;
		private bool allowFiltering = true;
		private bool canAddNewRow = true;
		private bool canSearch = false;
		private bool virtualSorting = false;
		private bool sortable = true;
		private bool readOnly = false;
		private bool allowDelete = true;
		private bool confirmDelete = true;
		private bool isUserMenu = true;
		private bool allowMultiSelect = true;
		/// <summary>
		/// Backing fields of public flags; some are read only at construction, for example
		/// showExportExcel decides in InitControl whether the export items are registered at all.
		/// </summary>
		bool m_configActive = true;
		private bool showExportExcel = true;
		public bool m_SelectRowOnFocus = true;
        /// <summary>
        /// Header checkbox that checks or clears the select-all column in every editable row;
        /// visible only while SelectAllColumn is set and the box fits its column.
        /// </summary>
        protected CheckBox chbSelectAll = new CheckBox();
        /// <summary>
		/// Обработчик события нажатия на флаг выбора всех строк
		/// </summary>
		protected virtual void OnSelectAllClicked()
		{
			if (this.SelectAllClicked != null)
				this.SelectAllClicked(this.chbSelectAll.Checked);
		}

        /// <summary>
        /// Handles both user clicks and code that sets Checked; code that must change the checkbox
        /// without touching rows clears selectAllColumn first, which makes this return here.
        /// </summary>
        private void chbSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			if (this.selectAllColumn == null) return;

			// Commits and closes any open editor before rows are rewritten, so the pending edit is
			// stored before the rows change.
			this.ControlLostFocus(false, true);

			if (this.BeforeSelectAllClicked != null)
				if (!this.BeforeSelectAllClicked())
				{
					// Vetoed: the checkbox is flipped back with the guard in place, so this
					// handler does not run again for the reverting change.
					TzColumn col = this.selectAllColumn;
					this.selectAllColumn = null;
					this.chbSelectAll.Checked = !this.chbSelectAll.Checked;
					this.selectAllColumn = col;
					return;
				}

            // One update bracket around the loop, so setting many cells leads to one redraw at
            // EndUpdate instead of one per cell.
            this.BeginUpdate();
            try
            {
                foreach (TzRow row in this.Rows)
                {
                    if (row[this.SelectAllColumn].Editable)
                        row[this.SelectAllColumn].Value = this.chbSelectAll.Checked;
                }
            }
            finally
            {
                this.EndUpdate();
            }
			this.OnSelectAllClicked();
        }
        #endregion

        #region Memebers variables
        /// <summary>
        /// Host panel for the active editor; SetActiveControl puts the editor inside it and
        /// ControlLostFocus hides it.
        /// </summary>
        Panel _panelWorkControl = new Panel();//Хост для контролов - для дополнительных функций
		protected TzSearchControl searchControl = new TzSearchControl();
		/// <summary>
		/// When true, OnSetFilter records filters in dictColumnFilters and FilterRows refills Rows
		/// from allRows; the field is protected, so subclasses can change it.
		/// </summary>
		protected bool isUsualFiltering = true;
		/// <summary>
		/// Held by FilterRows while it refills Rows; OnAddRow, OnAddRows, OnRemoveRows and
		/// OnClearRows return at once while it is held.
		/// </summary>
		protected TzEventLocker lockFilter = new TzEventLocker(true, null);
		/// <summary>
		/// Every row known to the grid while usual filtering is on; Rows holds only those FilterRow
		/// accepts, so it is a subset of this list.
		/// </summary>
		protected List<TzRow> allRows = new List<TzRow>();
		/// <summary>
		/// Active filters keyed by column name; OnSetFilter adds or removes entries, and FilterRow
		/// requires a row to pass every entry.
		/// </summary>
		protected Dictionary<string, TzSearchInfo> dictColumnFilters = new Dictionary<string, TzSearchInfo>();
        /// <summary>
        /// Held while OnMouseDown focuses the grid, so OnEnter does not select the first row just
        /// before the click selects the clicked one.
        /// </summary>
        IxtaVik.TzEventLocker lockSelectFirstRow = new IxtaVik.TzEventLocker(true, null);
		/// <summary>
		/// Part of the control that was on screen at the last form move; starts as the primary
		/// screen bounds.
		/// </summary>
		private Rectangle intersectRect = Screen.PrimaryScreen.Bounds;
		/// <summary>
		/// Row background that DrawRow treats like LightGray, drawing white column separators on
		/// it.
		/// </summary>
		private static Color color235 = Color.FromArgb(235, 235, 235);
		#endregion

		#region Nested Classes
		/// <summary>
		/// Mouse gesture state: DownColumn after a press on a header cell (sort on release or drag
		/// after movement), DownBorder after a press on a column border, Move while resizing, and
		/// OnBorder while hovering over the header.
		/// </summary>
		private enum TzMouseState
		{
			None,
			DownColumn,
			DownBorder,
			DD,
			OnBorder,
			Move
		}
		#endregion

		#region Properties
		/// <summary>
		/// Moves the VisibleEditableChanged subscription from the old active cell to the new one,
		/// so only the cell being edited can close the editor by turning hidden or read-only.
		/// </summary>
		private TzCell activeCell
		{
			get { return _activeCell; }
			set
			{
				if (_activeCell != null)
					_activeCell.VisibleEditableChanged -= new EventHandler(_activeCell_VisibleEditableChanged);
				_activeCell = value;
				if (_activeCell != null)
					_activeCell.VisibleEditableChanged += new EventHandler(_activeCell_VisibleEditableChanged);
			}
		}
		/// <summary>
		/// Writes are ignored outside virtual mode.
		/// </summary>
		[DefaultValue(false)]
		[Browsable(false)]
		public bool LockVirtualRequest
		{
			get { return lockVirtualRequest; }
			set
			{
				if (VirtualMode && value != lockVirtualRequest)
					lockVirtualRequest = value;
			}
		}
		/// <summary>
		/// Stored in vScrollBar.Locked; true after a data request was taken and until
		/// Rows_CountChanged clears it, which blocks further requests meanwhile.
		/// </summary>
		private bool ProcessedVirtualRequest
		{
			get { return vScrollBar.Locked; }
			set { vScrollBar.Locked = value; }
		}
		/// <summary>
		/// Built on first use with the form found at that moment.
		/// </summary>
		private TzGridDraw GridDraw
		{
			get
			{
				if (_gridDraw == null)
					_gridDraw = new TzGridDraw(this.FindForm(), this);
				return _gridDraw;
			}
		}
		internal TzRowBuilder RowBuilder
		{
			get { return rowBuilder; }
		}
		private new Rectangle ClientRectangle
		{
			get { return clientRectangle; }
		}
		/// <summary>
		/// Top of the first data row. With a row height of 17: filter and new row give 3*17+6 = 57,
		/// new row only 2*17+6 = 40, filter only 34, neither 17. The extra 6 pixels are the band
		/// between the new row and the data rows drawn in DrawColumns and DrawRows.
		/// </summary>
		private int RowsTop
		{
			get
			{
				if (CanAddNewRow && CanSearch)
					return 3 * DefaultRowHeight + 6;
				if (CanAddNewRow)
					return 2 * DefaultRowHeight + 6;
				if (CanSearch)
					return 2 * DefaultRowHeight;
				return DefaultRowHeight;
			}
		}
		protected Control WorkControl
		{
			get { return workControl; }
			set
			{
				if (value != workControl)
					workControl = value;
			}
		}
		[Browsable(false)]
		private int ColumnsLeft
		{
			get { return columnsLeft; }
		}
		/// <summary>
		/// Sum of visible column widths; compared with the client width to decide whether the
		/// horizontal scrollbar is needed.
		/// </summary>
		private int ColumnsWidth
		{
			get
			{
				int width = 0;
				foreach (TzColumn column in Columns)
				{
					if (column.Visible)
						width += column.Width;
				}
				return width;
			}
		}
		/// <summary>
		/// Top of the new-row line, directly under the header: 34 with the filter row at height 17,
		/// otherwise 17.
		/// </summary>
		private int RowNewTop
		{
			get
			{
				if (CanSearch)
					return DefaultRowHeight * 2;
				return DefaultRowHeight;
			}
		}
		protected Control SearchControl
		{
			get { return searchControl; }
		}
		/// <summary>
		/// Draw treats Rows and All alike, so either value leads to a full repaint.
		/// </summary>
		private Color SelectedRowColor
		{
			get { return selectedRowColor; }
			set
			{
				if (value != selectedRowColor)
				{
					TzGridRedrawObjectType redrawType = SelectedRow == null ? TzGridRedrawObjectType.All : TzGridRedrawObjectType.Rows;
					BeginUpdate();
					selectedRowColor = value;
					EndUpdate(redrawType);
				}
			}
		}
		/// <summary>
		/// Usual filtering applies only when it is enabled, the filter row is shown and filtering
		/// is allowed; InsertRow and the OnAddRow family check this.
		/// </summary>
		private bool WithUsualFiltering
		{
			get { return isUsualFiltering && CanSearch && allowFiltering; }
		}
		private bool IsFiltered
		{
			get
			{
				foreach (TzColumn column in Columns)
				{
					if (column.Filtered)
						return true;
				}
				return false;
			}
		}
		[Description("Color of selected row, when grid is not active")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color UnFocusedSelectedColor
		{
			get { return unFocusedSelectedColor; }
			set
			{
				if (value != unFocusedSelectedColor)
					unFocusedSelectedColor = value;
			}
		}
		[Description("Get or set border color")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BorderColor
		{
			get { return borderColor; }
			set
			{
				if (value != borderColor)
				{
					BeginUpdate();
					borderColor = value;
					EndUpdate(TzGridRedrawObjectType.All);
				}
			}
		}
		[Description("Get or set color of lines between rows")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color LineColor
		{
			get { return lineColor; }
			set
			{
				if (value != lineColor)
				{
					BeginUpdate();
					lineColor = value;
					EndUpdate(TzGridRedrawObjectType.All);
				}
			}
		}
		[Description("Get or set backColor of column headers")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color ColumnBackColor
		{
			get { return columnBackColor; }
			set
			{
				if (value != columnBackColor)
				{
					BeginUpdate();
					columnBackColor = value;
					EndUpdate(TzGridRedrawObjectType.Columns);
				}
			}
		}
		[Description("Get or set DashStyle of lines between rows")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DashStyle DashStyle
		{
			get { return dashStyle; }
			set
			{
				if (value != dashStyle)
				{
					BeginUpdate();
					dashStyle = value;
					EndUpdate(TzGridRedrawObjectType.All);
				}
			}
		}
		/// <summary>
		/// Calls OnResize because the border width (0 or 1) shifts the client area and the
		/// scrollbars.
		/// </summary>
		[Description("Get or set border of control")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				if (value != borderStyle)
				{
					borderStyle = value;
					OnResize(EventArgs.Empty);
				}
			}
		}
		[Browsable(false)]
		[Description("Height of rows")]
		[Category("Appearance")]
		private int DefaultRowHeight
		{
			get { return defaultRowHeight; }
		}
		/// <summary>
		/// Whole rows that fit below RowsTop: for a client height of 200 and RowsTop 57 it is
		/// (200-57)/17 = 8, the partial ninth row being dropped by integer division.
		/// </summary>
		[Description("Get maximum visiblerows count according to grid height")]
		[Category("Appearance")]
		[Browsable(false)]
		public int VisibleRowsCount
		{
			get { return (ClientRectangle.Height - RowsTop) / DefaultRowHeight; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool DoNotShowCaptionCreateNewRow
		{
			get { return doNotShowCaptionCreateNewRow; }
			set { doNotShowCaptionCreateNewRow = value; }
		}
		/// <summary>
		/// Turning virtual mode on also hides the export items, since GetContextMenu drops them
		/// while ShowExportExcel is false.
		/// </summary>
		[Description("Set grid to virtual mode")]
		[Category("VirtualMode")]
		[DefaultValue(false)]
		public bool VirtualMode
		{
			get { return virtualMode; }
			set
			{
				if (value != virtualMode)
				{
					virtualMode = value;
					if (value)
						ShowExportExcel = false;
				}
			}
		}
		/// <summary>
		/// Outside virtual mode the getter returns Rows.Count, so the stored value is not read
		/// there. The setter sets the scroll maximum to value - 1 because scroll values index rows:
		/// 100 rows give Maximum 99. Values of 0 or 1 leave the scrollbar unchanged.
		/// </summary>
		[Description("Get or set 'virtual' rows count in grid")]
		[Category("VirtualMode")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int RowsCount
		{
			get
			{
				if (VirtualMode)
					return rowsCount;
				return Rows.Count;
			}
			set
			{
				if (rowsCount != value)
				{
					rowsCount = value;
					if (vScrollBar.Maximum != value - 1 && value > 1)
					{
						vScrollBar.Maximum = value - 1;
						vScrollBar.Enabled = true;
					}
				}
			}
		}
		[Description("Have grid to sort itself, or sorting is virtual")]
		[Category("VirtualMode")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool VirtualSorting
		{
			get { return virtualSorting; }
			set
			{
				if (value != virtualSorting)
					virtualSorting = value;
			}
		}
		[Description("If data,which is shown in grid, close to end of real data less then this property, DataNeed event raised ")]
		[Category("VirtualMode")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int RowsCountToSendRequest
		{
			get { return rowsCountToSendRequest; }
			set
			{
				if (rowsCountToSendRequest != value)
					rowsCountToSendRequest = value;
			}
		}
		/// <summary>
		/// Negative values and writes outside virtual mode are ignored.
		/// </summary>
		[Description("Get or set first visible row from existing")]
		[Category("VirtualMode")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int FirstVisibleRowNumber
		{
			get { return firstVisibleRowNumber; }
			set
			{
				if (VirtualMode && value >= 0)
					firstVisibleRowNumber = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CopyCellVisibleWhenCreateNewRow
		{
			get { return copyCellVisibleWhenCreateNewRow; }
			set { copyCellVisibleWhenCreateNewRow = value; }
		}
		/// <summary>
		/// When true, OnParentChanged loads the saved layout when the grid gets a parent and saves
		/// it when the parent is removed, and RestoreColumns reloads the default layout.
		/// </summary>
		[Description("Ask Sam what does it mean")]
		[Category("Misc")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ConfigActive
		{
			get { return m_configActive; }
			set { m_configActive = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowExportExcel
		{
			get { return showExportExcel; }
			set { showExportExcel = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool SelectRowOnFocus
		{
			get { return m_SelectRowOnFocus; }
			set { m_SelectRowOnFocus = value; }
		}
		/// <summary>
		/// Rejects columns not in Columns or whose edit control is not a grid checkbox, since
		/// SelectAllCheck and the header checkbox treat the cells as booleans. Setting null hides
		/// the checkbox.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public TzColumn SelectAllColumn
		{
			get { return selectAllColumn; }
			set
			{
				if (value != null)
				{
					if (Columns.IndexOf(value) == -1)
						throw new Exception("Invalid column");
					if (!(value.EditControl is TzGridCheckBox) && !(value.EditControl is TzGridCheckBoxControl))
						throw new Exception("Invalid column edit control. Type must be TzGridCheckBox");
				}
				selectAllColumn = value;
				chbSelectAll.Visible = value != null;
				SetSelectAllLocation();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CheckBox SelectAllCheckBox
		{
			get { return chbSelectAll; }
		}
		/// <summary>
		/// Content serialization makes the designer write the columns themselves into generated
		/// code.
		/// </summary>
		[TzConfigItem]
		[Editor(typeof(TzColumnCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Get column collection")]
		[Category("Data")]
		public virtual TzColumnCollection Columns
		{
			get { return columnCollection; }
		}
		[Browsable(false)]
		public TzRow RowNew
		{
			get { return rowNew; }
		}
		[Browsable(false)]
		public TzRow RowSearch
		{
			get { return rowSearch; }
		}
		[Description("To activate first cell of selected row on 'Enter' pressed")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ActivateFirstCellOnEnter
		{
			get { return activateFirstCellOnEnter; }
			set
			{
				if (value != activateFirstCellOnEnter)
					activateFirstCellOnEnter = value;
			}
		}
		[Description("Get or set can user filter grid data")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowFiltering
		{
			get { return allowFiltering; }
			set
			{
				if (value != allowFiltering)
				{
					allowFiltering = value;
					if (!value)
					{
						foreach (TzColumn column in Columns)
							FilterDisable(column);
						ResizeVert();
					}
				}
			}
		}
		[Description("Get or set can user add new rows")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CanAddNewRow
		{
			get { return canAddNewRow; }
			set
			{
				if (value != canAddNewRow)
				{
					BeginUpdate();
					canAddNewRow = value;
					EndUpdate(TzGridRedrawObjectType.All);
				}
			}
		}
		[Description("Is filter row visible")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CanSearch
		{
			get { return canSearch; }
			set
			{
				if (value != canSearch)
				{
					BeginUpdate();
					canSearch = value;
					EndUpdate(TzGridRedrawObjectType.All);
				}
			}
		}
		[Description("Get or set if user can edit grid")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ReadOnly
		{
			get { return readOnly; }
			set
			{
				if (value != readOnly)
					readOnly = value;
			}
		}
		[Description("Get or set if user can delete rows")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowDelete
		{
			get { return allowDelete; }
			set { allowDelete = value; }
		}
		[Description("If set to true, messageBox will be shown to confirm deleting")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ConfirmDelete
		{
			get { return confirmDelete; }
			set { confirmDelete = value; }
		}
		[Description("Get or set user can sort columns")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Sortable
		{
			get { return sortable; }
			set
			{
				sortable = value;
				foreach (TzColumn column in Columns)
				{
					if (!value && column.SortType != SortOrder.None)
						column.SortType = SortOrder.None;
					column.AllowSort = value;
				}
			}
		}
		[Description("Get or set to allow user select more then one row")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowMultiSelect
		{
			get { return allowMultiSelect; }
			set { allowMultiSelect = value; }
		}
		public HScrollBar hScrollBar { get; private set; }
		public TzVScrollBar vScrollBar { get; private set; }
		[Browsable(false)]
		public TzContextMenuStrip ContextMenu
		{
			get { return cm_Columns; }
		}
		/// <summary>
		/// Rebuilds the visible menu from MenuItems for one click: each TzMenuItem stays only if
		/// its rule in ht_ContextMenu holds for the clicked row and header state, separators are
		/// always copied, and separators at both ends are then stripped. A right click on a column
		/// header with no row under it keeps Choose Columns and Remove Column but hides Delete Row
		/// and Copy cell value.
		/// </summary>
		internal TzContextMenuStrip GetContextMenu(TzRow row, bool onRows)
		{
			cm_Columns.Items.Clear();
			foreach (ToolStripItem item in MenuItems)
			{
				if (item is TzMenuItem)
				{
					TzContextMenuItemEnabled enabled = ht_ContextMenu[item];
					bool show = false;
					switch (enabled)
					{
						case TzContextMenuItemEnabled.Always:
							show = true;
							break;
						case TzContextMenuItemEnabled.OnColumn:
							show = onColumns && columnCurrentActive != null;
							break;
						case TzContextMenuItemEnabled.OnColumnCanSort:
							show = onColumns && columnCurrentActive != null && columnCurrentActive.AllowSort;
							break;
						case TzContextMenuItemEnabled.OnColumns:
							show = onColumns;
							break;
						case TzContextMenuItemEnabled.OnOneRow:
							show = row != null;
							// OnOneRow items stay listed for any clicked row but are disabled
							// unless exactly one row is selected.
							item.Enabled = row != null && SelectedRows.Length == 1;
							break;
						case TzContextMenuItemEnabled.OnRow:
							// Delete additionally needs the selected row to be a data row,
							// deletion allowed and the grid writable.
							show = row != null && SelectedRow != null && Rows.Contains(SelectedRow);
							if (item == itemDelete)
								show = show && AllowDelete && !ReadOnly;
							break;
						case TzContextMenuItemEnabled.OnRows:
							show = onRows;
							break;
						case TzContextMenuItemEnabled.OnCell:
							show = row != null && columnCurrentActive != null;
							break;
					}
					// Applies after the rule, so hidden export items stay out even when their rule
					// holds.
					if (!ShowExportExcel && (item == itemExportExcel || item == itemExportCSV))
						show = false;
					if (show)
						cm_Columns.Items.Add(item);
				}
				else
					cm_Columns.Items.Add(item);
			}
			// Filtering can leave separators at either end; these loops drop them so the menu does
			// not start or end with a line.
			while (cm_Columns.Items.Count > 0 && cm_Columns.Items[0] is ToolStripSeparator)
				cm_Columns.Items.RemoveAt(0);
			while (cm_Columns.Items.Count > 0 && cm_Columns.Items[cm_Columns.Items.Count - 1] is ToolStripSeparator)
				cm_Columns.Items.RemoveAt(cm_Columns.Items.Count - 1);
			return cm_Columns;
		}
		[Browsable(false)]
		public bool NowEditing
		{
			get { return WorkControl != null; }
		}
		[Browsable(false)]
		public bool Filtered
		{
			get
			{
				foreach (TzColumn column in Columns)
				{
					if (column.Filtered)
						return true;
				}
				return false;
			}
		}
		[Browsable(false)]
		public TzRowCollection Rows
		{
			get
			{
				// Code that reads rows goes through this property so that virtual mode works on
				// rowsBuffered.
				if (!VirtualMode)
					return rows;
				return rowsBuffered;
			}
		}
		/// <summary>
		/// Setting a row that is neither in Rows nor one of the two special rows throws; setting
		/// the current row does nothing, so SelectedIndexChanged fires only on a real change.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TzRow SelectedRow
		{
			get { return selectedRow; }
			set
			{
				if (value != selectedRow)
				{
					if (value != null && !Rows.Contains(value) && value != rowNew && value != rowSearch)
						throw new Exception("TzGrid.SelectedRow.set: row does not belong to grid");
					OnSelectedIndexChanged(value, EventArgs.Empty);
				}
			}
		}
		[Browsable(false)]
		public new bool DesignMode
		{
			get { return base.DesignMode; }
		}
		[Browsable(false)]
		public int OrientedSelectedRowIndex
		{
			get { return orientedSelectedRowIndex; }
		}
		/// <summary>
		/// Scans all of Rows on each access; with more than one hit the result is sorted with a
		/// TzRowsComparer built over Rows.
		/// </summary>
		[Browsable(false)]
		public TzRow[] SelectedRows
		{
			get
			{
				List<TzRow> selected = new List<TzRow>();
				foreach (TzRow row in Rows)
				{
					if (row.Selected)
						selected.Add(row);
				}
				if (selected.Count > 1)
					selected.Sort(new TzRowsComparer(Rows));
				return selected.ToArray();
			}
		}
		/// <summary>
		/// First row on screen, or null when none is shown.
		/// </summary>
		public TzRow FirstVisibleRow
		{
			get
			{
				if (visibleRows.Count == 0)
					return null;
				return visibleRows[0];
			}
		}
		/// <summary>
		/// Does nothing when nothing is selected or the row is already on screen. Otherwise it
		/// picks a target row and scrolls through ScrollToRow inside BeginRefresh/EndRefresh, so
		/// layout is skipped during the scroll and EndRefresh runs OnResize once at the end.
		/// </summary>
		public void ScrollToSelectedRow()
		{
			if (SelectedRow == null)
				return;
			if (visibleRows.Contains(SelectedRow))
				return;
			if (Rows.IndexOf(SelectedRow) < FirstVisibleRowNumber)
			{
				BeginRefresh();
				ScrollToRow(SelectedRow);
				EndRefresh();
				return;
			}
			// Aims at the row that makes the selected row the last one on screen: with 8 rows on
			// screen and the selected row at index 25 the target is Rows[18], clamped to 0.
			int index = Rows.IndexOf(SelectedRow) - visibleRows.Count + 1;
			if (index < 0)
				index = 0;
			TzRow row = Rows[index];
			BeginRefresh();
			ScrollToRow(row);
			EndRefresh();
		}
		/// <summary>
		/// Acts only for a data row that is off screen while at least one row is shown, because
		/// SetScrollBarValueToRow measures from the first and last visible rows.
		/// </summary>
		public void ScrollToRow(TzRow row)
		{
			if (Rows.Contains(row) && visibleRows.Count > 0 && !visibleRows.Contains(row))
				SetScrollBarValueToRow(Rows.IndexOf(row));
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DeleteCaptionID
		{
			set { t_DeleteCaption.LocalizationID = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DeleteMessageID
		{
			set { t_DeleteMessage.LocalizationID = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MenuItemRemoveID
		{
			set { itemRemove.TextID = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MenuItemDelete
		{
			set { itemDelete.Text = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MenuItemDeleteTooltip
		{
			set { itemDelete.ToolTipText = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MenuItemDeleteID
		{
			set { itemDelete.TextID = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MenuItemFieldChooserID
		{
			set { itemFieldChooser.TextID = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MenuItemSortDownID
		{
			set { itemSortDown.TextID = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MenuItemSortUpID
		{
			set { itemSortUp.TextID = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DeleteCaption
		{
			get { return t_DeleteCaption.Text; }
			set { t_DeleteCaption.Text = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DeleteMessage
		{
			get { return t_DeleteMessage.Text; }
			set { t_DeleteMessage.Text = value; }
		}
		#endregion

        #region ClassMethods
        /// <summary>
        /// ResizeRedraw is off because OnResize rebuilds the buffer and redraws by itself;
        /// UserPaint with AllPaintingInWmPaint and double buffering route painting through
        /// OnPaintBackground, which copies t_bitmap.
        /// </summary>
        public TzGrid()
		{
			this.SetStyle(ControlStyles.ResizeRedraw, false);
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.DoubleBuffer, true);
			this.InitControl();
		}

		#region Drawing
		private int GetColumnVisibleWidth(TzColumn column)
		{
			int w = 0;
			if (column.Visible)
				w = column.Width;
			return w;
		}
		/// <summary>
		/// Draws the column resize guide straight onto the window. The first call, on mouse down,
		/// opens window graphics and snapshots t_bitmap; later calls copy the snapshot back over
		/// the old guide and draw the new one at left, so the grid itself is not redrawn while
		/// dragging.
		/// </summary>
		private void DrawLines(bool isFirst, int left)
		{
			if (t_graphics != null && t_bitmap != null)
			{
				if (isFirst)
				{
					t_control_graphics = Graphics.FromHwnd(Handle);
					t_saveBitmap = new Bitmap(t_bitmap);
				}
				else
				{
					t_control_graphics.DrawImageUnscaled(t_saveBitmap, ClientRectangle);
				}
				t_control_graphics.DrawLine(Pens[Color.DarkGray],
					left, 1, left, this.Height - 2);
			}
		}
		/// <summary>
		/// Paints into t_bitmap for the requested scope and then pushes the bitmap to the window at
		/// once through InvokePaintBackground instead of waiting for a paint message. All and Rows
		/// repaint everything, Columns repaints the header only, and Row and Cell repaint the last
		/// object queued in _RedrawList. Nothing is drawn while the control is hidden, has no
		/// buffer or is being disposed.
		/// </summary>
		private void Draw(TzGridRedrawObjectType redrawType)
		{
			if (Visible && t_graphics != null && !isDisposing)
			{
				TzRow row;
				switch (redrawType)
				{
					case TzGridRedrawObjectType.All:
					case TzGridRedrawObjectType.Rows:
						// A disabled grid gets the ControlLight background, matching the colors
						// DrawRow uses for a disabled grid.
						if (Enabled)
							t_graphics.FillRectangle(Brushes[BackColor], 0, 0, t_bitmap.Width, t_bitmap.Height);
						else
							t_graphics.FillRectangle(Brushes[SystemColors.ControlLight], 0, 0, t_bitmap.Width, t_bitmap.Height);
						if (Columns.Count > 0)
							DrawRows();
						DrawColumns();
						break;
					case TzGridRedrawObjectType.Columns:
						DrawColumns();
						break;
					case TzGridRedrawObjectType.Row:
						// Row mode repaints only the most recently queued row;
						// Row_BackColorChanged queues one row per update bracket.
						row = (TzRow) _RedrawList[_RedrawList.Count - 1];
						if (visibleRows.Contains(row) ||
							row == rowNew ||
							row == rowSearch && Columns.Count > 0)
						{
							// NFColumn is the first column whose right edge lies right of x 0 and
							// NLColumn the last one starting left of the client's right edge, so
							// only columns at least partly on screen are drawn.
							int NFColumn, NLColumn;
							NFColumn = 0;
							while (NFColumn < Columns.Count && ht_ColumnsLeft[Columns[NFColumn].Name] + Columns[NFColumn].Width <= 0)
								NFColumn++;
							NLColumn = Columns.Count - 1;
							while (ht_ColumnsLeft[Columns[NLColumn].Name] >= ClientRectangle.Width && NLColumn > -1)
								NLColumn--;
							t_rect.Width = ClientRectangle.Width;
							t_rect.Height = DefaultRowHeight - 1;
							t_rect.X = 0;
							// A data row's top is RowsTop plus its screen slot times the row
							// height: with RowsTop 57 the third visible row starts at 57 + 2*17 =
							// 91.
							if (Rows.Contains(row))
								t_rect.Y = RowsTop + visibleRows.IndexOf(row) * DefaultRowHeight;
							else
								if (row == rowNew)
									t_rect.Y = RowNewTop;
								else
									if (row == RowSearch)
									{
										// The filter row starts at y -1 because DrawRowSearch adds
										// 1, placing it at the very top.
										t_rect.Y = -1;
										this.DrawRowSearch(t_graphics, t_rect, rowSearch, NFColumn, NLColumn);
                                        this.DrawRowSearch(t_graphics, t_rect, rowSearch, NFColumn, NLColumn);
                                        break;
									}
									else
										throw new Exception("Skagite mne, Trying to redraw row grid doesnot contain");
							// Data rows and the new row share DrawRow; a queued row that is none
							// of these throws above.
							this.DrawRow(t_graphics, t_rect, row, NFColumn, NLColumn);
						}
						break;
					case TzGridRedrawObjectType.Cell:
						// Cell mode also uses only the last queued entry, added by
						// Cell_ValueChanged or info_ValueChanged.
						TzCell cell = (TzCell) _RedrawList[_RedrawList.Count - 1];
						row = cell.ParentRow;
						if (visibleRows.Contains(row) ||
							row == rowNew ||
							row == rowSearch && Columns.Count > 0)
						{
							// The cell's position in its row is mapped through Columns.RealIndex
							// to find its column.
							TzColumn column = Columns[Columns.RealIndex(row.IndexOf(cell))];
							if (column.Visible)
							{
								// The cell rectangle is inset one pixel from the column's left
								// edge and the row's top, leaving the grid lines around it
								// untouched.
								t_rect.Width = column.Width - 1;
								t_rect.Height = DefaultRowHeight - 1;
								t_rect.X = ht_ColumnsLeft[column.Name] + 1;
								if (Rows.Contains(row))
									t_rect.Y = RowsTop + visibleRows.IndexOf(row) * DefaultRowHeight + 1;
								else
									if (row == rowNew)
										t_rect.Y = RowNewTop + 1;
									else
										if (row == rowSearch)
											t_rect.Y = 1;
										else
											break;
								// Data and new-row cells: a selected row is filled with the
								// selection color and drawn in white, otherwise with the row's own
								// back color or the grid's.
								if (row != rowSearch)
								{
									if (row.Selected)
									{
										t_graphics.FillRectangle(Brushes[SelectedRowColor], t_rect);
										DrawCell(t_graphics, column, t_rect, row, cell, Color.White, SelectedRowColor);
									}
									else
									{
										Color back = row.BackColor == Color.Empty ? this.BackColor : row.BackColor;
										t_graphics.FillRectangle(Brushes[back], t_rect);
										DrawCell(t_graphics, column, t_rect, row, cell, this.ForeColor, back);
									}
                                }
								else
								{
									// Filter row cells are repainted here only while the filter
									// row is selected; otherwise the queued cell is left as it is.
									if (row.Selected)
									{
										t_rect.X = ht_ColumnsLeft[column.Name] + 1;
                                        t_rect.Width = column.Width - 1;
                                        t_graphics.FillRectangle(Brushes[this.SelectedRowColor], t_rect);
										// Check and radio editors draw their filter state through
										// searchControl; a TzSearchInfo value is unwrapped to its
										// Value first.
										if (column.EditControl.GetType() == typeof(TzGridCheckBox) ||
											column.EditControl.GetType() == typeof(TzGridCheckBoxControl) ||
											column.EditControl.GetType() == typeof(TzGridRadioButton))
										{
											object val = cell.Value;
											if (val != null && val.GetType() == typeof(TzSearchInfo))
												val = ((TzSearchInfo) cell.Value).Value;
											searchControl.Draw(t_graphics, t_rect, val, this.Font, ForeColor, BackColor, cell.Editable);
                                        }
										else
										{
											string str = searchControl.TextValue(cell.Value);
											DrawText(t_graphics, Color.White, t_rect, str, this.Font, column.TextAlign, this.SelectedRow.BackColor);
										}
										t_graphics.DrawLine(Pens[Color.DarkGray], t_rect.Left,
											t_rect.Bottom - 1, t_rect.Right, t_rect.Bottom - 1);
									}
								}
							}
						}
						break;
				}
				_RedrawList.Clear();
		        using (Graphics g = this.CreateGraphics())
		            InvokePaintBackground(this, new PaintEventArgs(g, ClientRectangle));
            }
		}
        /// <summary>
        /// The only place the buffer reaches the screen: it copies t_bitmap and then draws the
        /// border over the outer pixels. FixedSingle uses BorderColor on all sides; Fixed3D draws
        /// gray on top and left and white on right and bottom.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			if (isDisposing)
				return;
			try
			{
				Graphics g = pevent.Graphics;
				g.DrawImageUnscaled(t_bitmap, ClientRectangle);
				if (this.BorderStyle == BorderStyle.FixedSingle)
				{
					Pen p = Pens[BorderColor];
					//Top Left
					g.DrawLine(p, 0, 0, Width, 0);
					g.DrawLine(p, 0, 0, 0, Height);
					//Right Bottom
					g.DrawLine(p, Width - 1, Height, Width - 1, 0);
					g.DrawLine(p, Width, Height - 1, 0, Height - 1);
				}
				else
				{
					if (this.BorderStyle == BorderStyle.Fixed3D)
					{
						Pen p = Pens[Color.Gray];
						g.DrawLine(p, 0, 0, Width, 0);
						g.DrawLine(p, 0, 0, 0, Height);
						p = Pens[Color.White];
						g.DrawLine(p, Width - 1, Height, Width - 1, 0);
						g.DrawLine(p, Width, Height - 1, 0, Height - 1);
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
			}
		}

		/// <summary>
		/// Paints the header band, which sits below the filter row when one is shown. Each visible
		/// column gets a rectangle 2 pixels in from its left edge, 3 pixels narrower and 2 pixels
		/// shorter, so the divider DrawColumn draws at its right stays between columns.
		/// </summary>
		private void DrawColumns()
		{
			t_rect.Width = ClientRectangle.Width; 
			t_rect.Height = DefaultRowHeight;
			t_rect.X = 0; 
			t_rect.Y = CanSearch ? DefaultRowHeight : 0;
			Pen pen1 = Pens[LineColor, DashStyle];
			t_graphics.FillRectangle(Brushes[ColumnBackColor], t_rect);
			if (Columns.Count > 0)
			{
				t_rect.Height = t_rect.Height - 2;
				t_rect.Y = t_rect.Y + 1;
				for (int i = 0; i < Columns.Count; i++)
				{
					TzColumn column = Columns[i];
					if (column.Visible)
					{
						t_rect.X = ht_ColumnsLeft[column.Name] + 2;
						t_rect.Width = column.Width - 3;
						DrawColumn(t_graphics, t_rect, column);
					}
				}
			}
			// Fills the 5-pixel band under the new row with the header color: with the filter row
			// and height 17 it starts at 34+17+1 = 52 and ends at 57, the RowsTop value.
			if (CanAddNewRow)
			{
				t_rect.Y = RowNewTop + DefaultRowHeight + 1; t_rect.X = 0; t_rect.Width = ClientRectangle.Width;
				t_rect.Height = 5;
				t_graphics.FillRectangle(Brushes[ColumnBackColor], t_rect);
			}
			// Dark line at RowNewTop, the bottom edge of the header.
			int i1 = RowNewTop;
			int x1 = 0;
			int x2 = Width;
			pen1 = Pens[Color.DarkGray, 0];
			t_graphics.DrawLine(pen1, x1, i1, x2, i1);
		}
		/// <summary>
		/// Draws one header cell. Right-aligned columns get far alignment, centered columns and
		/// check or radio editors get centered captions, everything else near. A gray and a white
		/// line at the right edge form a raised divider.
		/// </summary>
		private void DrawColumn(Graphics g, Rectangle rect, TzColumn column)
		{
			string str = column.Caption;
			if (column.TextAlign == HorizontalAlignment.Right)
				t_StrFormat.Alignment = StringAlignment.Far;
			else if (column.TextAlign == HorizontalAlignment.Center ||
				column.EditControl.GetType() == typeof(TzGridCheckBox) ||
				column.EditControl.GetType() == typeof(TzGridCheckBoxControl) ||
				column.EditControl.GetType() == typeof(TzGridRadioButton))
				t_StrFormat.Alignment = StringAlignment.Center;
			else t_StrFormat.Alignment = StringAlignment.Near;
			g.DrawLine(Pens[Color.Gray], rect.Right + 1, rect.Top + 2, rect.Right + 1,
				rect.Bottom - 2);
			g.DrawLine(Pens[Color.White], rect.Right + 2, rect.Y + 2, rect.Right + 2,
				rect.Bottom - 2);
			rect.X += 2;
			rect.Width -= 4;
			// With a sort order and enough width, the caption gives up room for an arrow box: for
			// a 100-pixel column the rect is 93 wide after the insets, the caption gets 93-17+2 =
			// 78 and the arrow a 15 by 15 box at the right.
			if (column.SortType != System.Windows.Forms.SortOrder.None && rect.Width > this.DefaultRowHeight)
			{
				int sortImageWidth = this.DefaultRowHeight;
				rect.Width -= sortImageWidth;
				rect.Width += 2;
				// The select-all column shows no caption text here because chbSelectAll shows it
				// over the header cell.
				if (rect.Width > 0 && column != this.SelectAllColumn)
				{
					Rectangle r = new Rectangle(rect.Location, rect.Size);
					r.Inflate(0, -2);
					g.DrawString(str, this.Font, Brushes[Color.Black], r, t_StrFormat);
				}
				rect.Width += sortImageWidth - 1;
				rect.X = rect.Right - DefaultRowHeight + 2;
				rect.Height = DefaultRowHeight - 2;
				rect.Width = DefaultRowHeight - 2;
				if (column.SortType == System.Windows.Forms.SortOrder.Ascending)
					this.DrawSortUp(g, rect);
				else this.DrawSortDown(g, rect);
			}
			else
			{
				if (column != this.SelectAllColumn)
				{
					Rectangle r = new Rectangle(rect.Location, rect.Size);
					r.Inflate(0, -2);
					g.DrawString(str, this.Font, Brushes[Color.Black], r, t_StrFormat);
                }
			}
		}
		/// <summary>
		/// Upward triangle: a dark left side with a white right side and base give a raised look on
		/// the header color.
		/// </summary>
		private void DrawSortUp(Graphics g, Rectangle rect)
		{
			g.FillRectangle(Brushes[ColumnBackColor], rect);
			g.DrawLine(Pens[Color.DarkGray], rect.Left + 4, rect.Bottom - 4,
				rect.Left + rect.Width / 2, rect.Top + 4);
			Pen p = Pens[Color.White];
			g.DrawLine(p, rect.Right - 4, rect.Bottom - 4, rect.Left + rect.Width / 2,
				rect.Top + 4);
			g.DrawLine(p, rect.Left + 4, rect.Bottom - 4, rect.Right - 4, rect.Bottom - 4);
		}
		/// <summary>
		/// Mirror of DrawSortUp: a white right side with dark top and left sides form a downward
		/// triangle.
		/// </summary>
		private void DrawSortDown(Graphics g, Rectangle rect)
		{
			g.FillRectangle(Brushes[ColumnBackColor], rect);
			g.DrawLine(Pens[Color.White], rect.Right - 5, rect.Top + 5,
				rect.Left + rect.Width / 2, rect.Bottom - 5);
			Pen p = Pens[Color.DarkGray];
			g.DrawLine(p, rect.Right - 5, rect.Top + 5, rect.Left + 5, rect.Top + 5);
			g.DrawLine(p, rect.Left + 5, rect.Top + 5, rect.Left + rect.Width / 2,
				rect.Bottom - 5);
		}
        /// <summary>
        /// Paints all rows for a full redraw: the new row, the filter row, then the visible data
        /// rows stacked from RowsTop one row height apart, followed by the dashed row lines,
        /// vertical lines in the empty area below the rows and the dark lines framing the new-row
        /// band.
        /// </summary>
        private void DrawRows()
		{
			int NFColumn, NLColumn;
			NFColumn = 0;
			NLColumn = -1;
			// Same on-screen column range as in Draw; with no columns NLColumn stays -1 and the
			// column loops run zero times.
			if (Columns.Count > 0)
			{
				while (NFColumn < Columns.Count && ht_ColumnsLeft[Columns[NFColumn].Name] + Columns[NFColumn].Width <= 0)
					NFColumn++;
				NLColumn = Columns.Count - 1;
				while (ht_ColumnsLeft[Columns[NLColumn].Name] >= ClientRectangle.Width && NLColumn > -1)
					NLColumn--;
			}
			t_rect.Width = ClientRectangle.Width; t_rect.Height = DefaultRowHeight - 1;
			t_rect.X = 0;
			if (CanAddNewRow)
			{
				t_rect.Y = RowNewTop;
				this.DrawRow(t_graphics, t_rect, rowNew, NFColumn, NLColumn);
			}
			if (CanSearch)
			{
				t_rect.Y = -1;
				this.DrawRowSearch(t_graphics, t_rect, rowSearch, NFColumn, NLColumn);
                this.DrawRowSearch(t_graphics, t_rect, rowSearch, NFColumn, NLColumn);
            }
			int iTop = RowsTop;
			foreach (TzRow tzRow in visibleRows)
			{
				t_rect.Y = iTop;
				this.DrawRow(t_graphics, t_rect, tzRow, NFColumn, NLColumn);
				iTop += this.DefaultRowHeight;
			}
			//Horisontal Lines
			int rowCount = 0; Pen p = Pens[LineColor, DashStyle];
			// One dashed line per row slot from the bottom of the first data slot down to the
			// client bottom. The n-th line is skipped when rows[n] has HasBorder, since DrawRow
			// then draws a dark line there; slots past rows.Count always get the dashed line.
			for (int i = RowsTop + DefaultRowHeight; i < ClientRectangle.Height; i += DefaultRowHeight)
			{
                if (rowCount < rows.Count)
                {
                    if (!rows[rowCount].HasBorder)
                        t_graphics.DrawLine(p, 0, i, Width, i);
                }
                else
                    t_graphics.DrawLine(p, 0, i, Width, i);
				rowCount++;
			}
			//Vertical lines
			iTop++;
			// iTop is now just below the last drawn row, so the vertical column lines continue
			// from there through the empty space to the bottom.
			if (clientRectangle.Height > iTop)
			{
				for (int i = NFColumn; i <= NLColumn; i++)
				{
					int X = columnRight(Columns[i]);
					t_graphics.DrawLine(p, X, iTop, X, clientRectangle.Height);
				}
			}
			if (CanAddNewRow)
			{
				p = Pens[Color.DarkGray, 0];
				int i = RowsTop;
				int X1 = 0, X2 = Width;
				t_graphics.DrawLine(p, X1, i, X2, i);
				i -= 6;
				t_graphics.DrawLine(p, X1, i, X2, i);
			}
			if (CanSearch)
			{
				// рисуем разделитель под строкой поиска
				p = Pens[Color.DarkGray, 0];
				int i = DefaultRowHeight - 1;
				int X1 = 0, X2 = Width;
				t_graphics.DrawLine(p, X1, i, X2, i);
			}
		}
        /// <summary>
        /// Draws the filter row. Without any active filter it shows a hint text across the row;
        /// with filters it draws column separators. Each column wider than 3 pixels then shows its
        /// filter: boolean-style editors through searchControl.Draw, person role editors as text
        /// run through ParseToPersonRole, and all others as searchControl.TextValue.
        /// </summary>
        private void DrawRowSearch(Graphics g, Rectangle rect, TzRow row, int NFColumn, int NLColumn)
		{
			rect.Y = rect.Y + 1;
			Color colorBack = row.BackColor == Color.Empty ? BackColor : row.BackColor;
			Color colorFore = ForeColor;
			if (row.Selected)
			{
				colorBack = SelectedRowColor;
				colorFore = Color.White;
			}
			g.FillRectangle(Brushes[colorBack], rect);

			// IsFiltered checks Filtered on every column, so one active filter removes the hint
			// for the whole row.
			if (!IsFiltered)
			{
				// если фильтры не установлены, добавим на строку фильтров подсказку
				RectangleF r = new RectangleF(rect.Location, rect.Size);
				r.Offset(2, 0);
				StringFormat f = new StringFormat();
				f.Alignment = StringAlignment.Near;
				f.LineAlignment = StringAlignment.Center;
				g.DrawString(TzLocalization.CreateText(520097, "Click here to set filter...", Array.Empty<object>()), Font, new SolidBrush(Color.Blue), r, f);
			}
			else
			{
				// если фильтры установлены - рисуем их разделители
				Pen pen = Pens[LineColor, DashStyle];
				int i = 0, j = DefaultRowHeight - 1;
				for (int col = NFColumn; col <= NLColumn; col++)
				{
					int X = columnRight(Columns[col]);
					g.DrawLine(pen, X, i, X, j);
				}
			}

			for (int i = NFColumn; i <= NLColumn; i++)
			{
				TzColumn column = Columns[i];
				// Cells are read by column index here, so the filter row's cell order follows
				// Columns.
				TzCell cell = row[i];
				if (GetColumnVisibleWidth(column) > 3)
				{
					rect.X = ht_ColumnsLeft[column.Name] + 2;
					rect.Width = column.Width - 2;
					if (cell.ForeColor != Color.Empty && row != SelectedRow)
						colorFore = cell.ForeColor;
					if (cell.Visible)
					{
						if (column.EditControl.GetType() == typeof(TzGridCheckBox) ||
							column.EditControl.GetType() == typeof(TzGridCheckBoxControl) ||
							column.EditControl.GetType() == typeof(TzGridRadioButton) ||
							column.EditControl.GetType() == typeof(TzGridBooleanPictureButton))
						{
							object val = cell.Value;
							if (val != null && val.GetType() == typeof(TzSearchInfo))
								val = ((TzSearchInfo) cell.Value).Value;
							searchControl.Draw(g, rect, val, Font, colorFore, colorBack, cell.Editable);
						}
						else if (column.EditControl.GetType() == typeof(TzPersonRoleControl))
						{
							string str = searchControl.TextValue(cell.Value);
							TzFilterPersonRole.TzPersonRoleSelector persSelector = null;
							str = TzFilterPersonRole.TzPersonRoleSelector.ParseToPersonRole(str, ref persSelector);
							DrawText(g, colorFore, rect, str, Font, column.TextAlign, colorBack);
						}
						else
						{
							string str = searchControl.TextValue(cell.Value);
							DrawText(g, colorFore, rect, str, Font, column.TextAlign, colorBack);
						}
					}
				}
			}
		}
        /// <summary>
        /// Paints one data row or the new row. Colors resolve in order: the row's back color or the
        /// grid's, then the selection color with white text, then gray text for a disabled row, and
        /// finally a disabled grid overrides all of these with its ForeColor on ControlLight.
        /// </summary>
        private void DrawRow(Graphics g, Rectangle rect, TzRow row, int NFColumn, int NLColumn)
		{
			rect.Y = rect.Y + 1;
			Color colorBack = row.BackColor == Color.Empty ? BackColor : row.BackColor;
			Color colorFore = ForeColor;
			if (row.Selected)
			{
				colorBack = SelectedRowColor;
				colorFore = Color.White;
			}
			if (!row.Enabled)
				colorFore = row.Selected ? Color.DarkGray : Color.LightGray;
			if (!Enabled)
			{
				colorFore = ForeColor;
				colorBack = SystemColors.ControlLight;
			}
			g.FillRectangle(Brushes[colorBack], rect);
			bool needToDraw = true;
			// An unselected new row shows a hint instead of its cells unless
			// DoNotShowCaptionCreateNewRow is set; selecting it shows the cells for editing.
			if (row == rowNew && !row.Selected && !DoNotShowCaptionCreateNewRow)
			{
				RectangleF r = new RectangleF(rect.Location, rect.Size);
				r.Offset(2, 1);
				StringFormat f = new StringFormat();
				f.Alignment = StringAlignment.Near;
				f.LineAlignment = StringAlignment.Center;
				g.DrawString(TzLocalization.CreateText(520098, "Click here to create new row...", Array.Empty<object>()), Font, new SolidBrush(Color.Blue), r, f);
				needToDraw = false;
			}
			if (needToDraw)
			{
                // On LightGray and RGB 235 rows the separators are white so they stay visible
                // against the gray.
                Pen pen = Pens[row.BackColor == Color.LightGray || row.BackColor == color235 ? Color.White : LineColor, DashStyle];
				int i = 0, j = DefaultRowHeight - 1;
				// Vertical separators span the row's own slot: for a data row from its top to one
				// row height lower, for the new row one pixel less.
				if (Rows.Contains(row))
				{
					i = RowsTop + visibleRows.IndexOf(row) * DefaultRowHeight + 1;
					j = i + DefaultRowHeight;
				}
				else
					if (row == rowNew)
					{
						i = RowNewTop + 1;
						j = i + DefaultRowHeight - 1;
					}
				for (int col = NFColumn; col <= NLColumn; col++)
				{
					int X = columnRight(Columns[col]);
					g.DrawLine(pen, X, i, X, j);
				}
				for (int col = NFColumn; col <= NLColumn; col++)
				{
					TzColumn column = Columns[col];
					if (column.Visible)
					{
						// A column back color shows only when the row is drawn in the grid's plain
						// back color, so selection and row colors win over it.
						if (colorBack == BackColor && column.BackColor != Color.Empty)
						{
							DrawCell(g, column, rect, row, row[col], colorFore, column.BackColor);
						}
						else
						{
							DrawCell(g, column, rect, row, row[col], colorFore, colorBack);
						}
					}
				}
			}
			// A bordered row gets a dark line at its bottom; DrawRows skips its dashed line for
			// the same slot.
			if (row.HasBorder)
			{
				Pen pen = Pens[Color.DarkGray, 0];
				g.DrawLine(pen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
			}
		}
		/// <summary>
		/// Draws one cell inside the row rectangle, moved to the column's x. Cell fore and back
		/// colors override the row's unless the row is selected, except that a red fore color is
		/// kept even on a selected row. Editors with their own drawing get the raw value; the rest
		/// get text from the editor's TextValue.
		/// </summary>
		private void DrawCell(Graphics g, TzColumn column, Rectangle rect, TzRow row, TzCell cell, Color foreColor, Color backColor)
		{
			rect.X = ht_ColumnsLeft[column.Name] + 1;
			rect.Width = column.Width - 1;
			IControlsInfo controlInfo = info(column.Name);
			if (cell.ForeColor != Color.Empty && !row.Selected)
				foreColor = cell.ForeColor;
			if (cell.ForeColor == Color.Red)
  			    foreColor = cell.ForeColor;

			if (cell.BackColor != Color.Empty && !row.Selected)
				backColor = cell.BackColor;

			if (cell.Visible)
			{
				if (!controlInfo.IsDefaultDrawing)
				{
					object value = null;
					// Columns 4 pixels wide or narrower pass a null value, except boolean values,
					// which are still passed.
					if (column.Width > 4 || (cell.Value != null && cell.Value.GetType() == typeof (bool)))
						value = cell.Value;
					controlInfo.Draw(g, rect, value, Font, foreColor, backColor, cell.Editable);
				}
				else
				{
					string stringValue = string.Empty;
					// Columns 4 pixels wide or narrower show no text; a row font, when set,
					// replaces the grid font.
					if (cell.Visible && column.Width > 4)
						stringValue = controlInfo.TextValue(cell.Value);

					Font cellFont = (row.font == null) ? Font : row.font;
					DrawText(g, foreColor, rect, stringValue, cellFont, column.TextAlign, backColor);
				}
				// A bordered cell gets a red frame one pixel shorter than the cell so its bottom
				// edge stays inside the row.
				if (cell.HasBorder)
				{
					rect.Height -= 1;
					g.DrawRectangle(Pens[Color.Red], rect);
				}
			}
		}
		/// <summary>
		/// Draws single-line text in a cell rectangle. The background is filled only when it
		/// differs from the grid's BackColor, since the row was already filled with that. The text
		/// area is inset 3 pixels on each side and bottom-aligned 2 pixels higher.
		/// </summary>
		private void DrawText(Graphics g, Color foreColor, Rectangle rect,
			string value, Font font, HorizontalAlignment alignment, Color backColor)
		{
			if (alignment == HorizontalAlignment.Left)
				t_StrFormat.Alignment = StringAlignment.Near;
			else
				if (alignment == HorizontalAlignment.Center)
					t_StrFormat.Alignment = StringAlignment.Center;
				else
					if (alignment == HorizontalAlignment.Right)
						t_StrFormat.Alignment = StringAlignment.Far;
			if (backColor != BackColor)
				g.FillRectangle(Brushes[backColor], rect);
			rect.Width -= 6;
			rect.X += 3;
			rect.Y -= 2;
			t_StrFormat.LineAlignment = StringAlignment.Far;
			// Text longer than 4000 characters is cut to its first 3999, and newlines become
			// spaces because the shared format does not wrap: a 5000-character value draws as 3999
			// characters.
			string str = value != null ?
				(value.Length > 4000 ?
				value.Substring(0, 3999) : value) : string.Empty;
			str = str.Replace('\n', ' ');
			// A failing DrawString is logged and swallowed, so one bad value does not stop the
			// rest of the grid from painting.
			try
			{
				g.DrawString(str, font, Brushes[foreColor], rect, t_StrFormat);
			}
			catch (Exception ex)
			{
				IxtaVik.TzTypesSettings.LogException("TzGrid", ex);
			}
		}
		/// <summary>
		/// Chooses the tooltip for the cell under the mouse. CellOver handlers go first; failing
		/// that, button editors show their ToolTipText, and default-drawn cells show their full
		/// text only when it does not fit. Otherwise the tooltip is removed. Repeated calls for the
		/// same cell return at once.
		/// </summary>
		private void ShowToolTip(TzCell cell, TzColumn column)
		{
			if (toolTipObject == cell) return;
			bool show = false;
			toolTipObject = cell;

			CellOverEventArgs args = new CellOverEventArgs {Cell = cell, Column = column};
			if (this.OnCellOver(args))
				show = true;

			if (!show)
			{
				IControlsInfo editControl = Columns[column.Name].EditControl as IControlsInfo;
				if (editControl is TzGridButton)
				{
					toolTip.SetToolTip(this, editControl.ToolTipText);
					show = true;
				}
				else if (cell.Value != null && column.IEditInfo.IsDefaultDrawing)
				{
					// Filter row cells hold TzSearchInfo, so their text comes from ToString rather
					// than from the editor.
					string text = cell.ParentRow == this.RowSearch ? cell.Value.ToString() : column.IEditInfo.TextValue(cell.Value);

					if (text.Length > 0 && t_graphics != null)
					{
						if (text.Length > 4000)
							text = text.Substring(0, 3999);

						HorizontalAlignment alignment = column.TextAlign;
						if (alignment == HorizontalAlignment.Left)
							t_StrFormat.Alignment = StringAlignment.Near;
						else if (alignment == HorizontalAlignment.Center)
							t_StrFormat.Alignment = StringAlignment.Center;
						else if (alignment == HorizontalAlignment.Right)
							t_StrFormat.Alignment = StringAlignment.Far;

						int charactersFitted;
						int linesFitted;
						// Measured in a box 7 pixels narrower than the column and one row high: a
						// 60-pixel column is tested in 53 by 17, and the tooltip appears when
						// fewer characters than the whole text fit.
						SizeF szf = new SizeF(column.Width - 7, 17);
						t_graphics.MeasureString(text, this.Font, szf, t_StrFormat, out charactersFitted, out linesFitted);
						if (charactersFitted != text.Length)
						{
							toolTip.SetToolTip(this, text);
							show = true;
						}
					}
				}
			}
			if (!show)
				toolTip.RemoveAll();
		}
		/// <summary>
		/// Header tooltip showing the column's Description; null clears it. Comparing with
		/// toolTipObject keeps it from being set again while the mouse stays on one header.
		/// </summary>
		private void ShowToolTip(TzColumn column)
		{
			if (column != toolTipObject)
			{
				toolTipObject = column;
				if (column != null)
					toolTip.SetToolTip(this, column.Description);
				else
					toolTip.RemoveAll();
			}
		}
		#endregion

        /// <summary>
        /// Builds the control in a fixed order: paint buffer and string format, scrollbars, column
        /// collection, row builder and row collections, menu items and context menu, filter editor,
        /// designer settings, localization hooks, select-all checkbox and editor host panel. Later
        /// steps rely on earlier ones, for example the menu ID setters need the menu items.
        /// </summary>
        protected virtual void InitControl()
		{
			//set basic settings
			this.BackColor = Color.White;
			this.AllowDrop = true;
		
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			// Temporary buffer at the control's current size; OnResizeCore replaces it with one
			// sized to the client area.
			t_bitmap = new Bitmap(Width, Height);
			t_graphics = Graphics.FromImage(t_bitmap);
			t_DeleteCaption = new TzLocalizationString("Deleting...");
			t_DeleteCaption.LocalizeString += new TzLocalizeStringEventHandler(t_DeleteCaption_LocalizeString);
			t_DeleteMessage = new TzLocalizationString("Delete Row?");
			t_DeleteMessage.LocalizeString += new TzLocalizeStringEventHandler(t_DeleteMessage_LocalizeString);
			t_StrFormat.LineAlignment = StringAlignment.Center;
			t_StrFormat.Trimming = StringTrimming.EllipsisCharacter;
			t_StrFormat.FormatFlags = StringFormatFlags.NoWrap;

			//create scrollbars
			this.vScrollBar = new TzVScrollBar();
			// Disabled until ResizeVert finds more rows than fit; LargeChange is later set to the
			// number of visible rows.
			this.vScrollBar.Enabled = false;
			this.vScrollBar.Visible = true;
			this.vScrollBar.Anchor = AnchorStyles.None;
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.SmallChange = 1;
			this.vScrollBar.LargeChange = 10;
			this.vScrollBar.Minimum = 0;
			this.vScrollBar.Value = 0;
			this.vScrollBar.Maximum = 0;
			this.vScrollBar.ValueChanged += new
				EventHandler(vScrollBar_ValueChanged);
			this.vScrollBar.MouseEnter += new EventHandler(vScrollBar_MouseEnter);
			this.vScrollBar.Leave += new EventHandler(vScrollBar_Leave);
			this.vScrollBar.TabStop = false;
			this.Controls.Add(vScrollBar);

			hScrollBar = new HScrollBar();
			hScrollBar.Visible = false;
			hScrollBar.Anchor = AnchorStyles.None;
			hScrollBar.Name = "hScrollBar";
			hScrollBar.SmallChange = 1;
			hScrollBar.LargeChange = 10;
			hScrollBar.Minimum = 0;
			hScrollBar.Maximum = 0;
			hScrollBar.ValueChanged += new
				EventHandler(hScrollBar_ValueChanged);
			hScrollBar.VisibleChanged += new EventHandler(hScrollBar_VisibleChanged);
			hScrollBar.LostFocus += new EventHandler(hScrollBar_LostFocus);
			this.hScrollBar.TabStop = false;
			this.Controls.Add(hScrollBar);
			//
			//create a collection of columns
			this.columnCollection = new TzColumnCollection();
			// Gives the column collection a reference back to this grid.
			Columns.Grid = this;

			// create all Rows' collections
			rowBuilder = new TzRowBuilder(this);
			rows = new TzRowCollection(this);
			// The new-row and filter rows come from the same builder as data rows but are never
			// added to Rows.
			rowNew = new TzRow(RowBuilder);
			rowSearch = new TzRow(RowBuilder);
			rowsBuffered = new TzRowCollection(this);

			itemSortUp = new TzMenuItem("Sort Up", new System.EventHandler(this.itemSortUp_Click));
			itemSortUp.Image = TelbeNix.Properties.Resources.SortUp.ToBitmap();
			this.itemSortDown = new TzMenuItem("Sort Down", new System.EventHandler(this.itemSortDown_Click));
			itemSortDown.Image = TelbeNix.Properties.Resources.SortDown.ToBitmap();
			this.itemRemove = new TzMenuItem("Remove Column", new System.EventHandler(this.itemRemoveColumn_Click));
			this.itemFieldChooser = new TzMenuItem("Choose Columns", new System.EventHandler(this.FieldChooser_Click));
			itemFieldChooser.Image = TelbeNix.Properties.Resources.Choose.ToBitmap();
			this.itemDelete = new TzMenuItem("Delete Row", new System.EventHandler(this.itemDelete_OnItemClick));
			itemDelete.Image = TelbeNix.Properties.Resources.Delete.ToBitmap();
			itemDelete.ShortcutKeys = Keys.Delete; 
			//
			this.itemCopyCellValue = new TzMenuItem("Copy cell value", new System.EventHandler(this.itemCopyCellValue_OnItemClick));
			itemCopyCellValue.TextID = 510194;
			//
			this.itemExportExcel = new TzMenuItem("Export to Excel");
			itemExportExcel.TextID = 36208; // "Export to Excel"
			itemExportExcel.Image = TelbeNix.Properties.Resources.Xls.ToBitmap();
			this.itemExportExcel_All = new TzMenuItem("Filtered", new System.EventHandler(this.itemExportExcel_OnItemClick));
			itemExportExcel_All.TextID = 258509; // "Filtered"
			itemExportExcel_All.ShortcutKeys = Keys.Control | Keys.E; 
			this.itemExportExcel.DropDownItems.Add(itemExportExcel_All);
			this.itemExportExcel_Selected = new TzMenuItem("Selected", new System.EventHandler(this.itemExportExcel_OnItemClick));
			itemExportExcel_Selected.TextID = 258510; // "Selected"
			this.itemExportExcel.DropDownItems.Add(itemExportExcel_Selected);
			//
			this.itemExportCSV = new TzMenuItem("Export to CSV");
			itemExportCSV.TextID = 510148; // "Export to CSV"
			this.itemExportCSV_All = new TzMenuItem("Filtered", new System.EventHandler(this.itemExportCSV_OnItemClick));
			itemExportCSV_All.TextID = 258509; // "Filtered"
			this.itemExportCSV.DropDownItems.Add(itemExportCSV_All);
			this.itemExportCSV_Selected = new TzMenuItem("Selected", new System.EventHandler(this.itemExportCSV_OnItemClick));
			itemExportCSV_Selected.TextID = 258510; // "Selected"
			this.itemExportCSV.DropDownItems.Add(itemExportCSV_Selected);

			//create context menu for columns
			this.cm_Columns = new TzContextMenuStrip();
			this.cm_Columns.Opening += new CancelEventHandler(OnContextMenuOpening);
			this.cm_Columns.Name = "cm_Grid";
            // Each AddMenuItem call inserts at the top, so the built-in items end up in reverse
            // order of these calls. isUserMenu is still true here, so no separator is added;
            // setting it false afterwards makes the first item added later by outside code bring a
            // separator between it and the built-in items.
            this.AddMenuItem(itemFieldChooser, TzContextMenuItemEnabled.OnColumns);
            this.AddMenuItem(itemRemove, TzContextMenuItemEnabled.OnColumn);
            this.AddMenuItem(itemSortDown, TzContextMenuItemEnabled.OnColumnCanSort);
            this.AddMenuItem(itemSortUp, TzContextMenuItemEnabled.OnColumnCanSort);
            this.AddMenuItem(itemDelete, TzContextMenuItemEnabled.OnRow);
            this.AddMenuItem(itemCopyCellValue, TzContextMenuItemEnabled.OnCell);
            // Read only here, so turning ShowExportExcel on later does not add the export items;
            // turning it off later hides them through GetContextMenu.
            if (ShowExportExcel)
            {
                this.AddMenuItem(itemExportExcel, TzContextMenuItemEnabled.OnRows);
                this.AddMenuItem(itemExportCSV, TzContextMenuItemEnabled.OnRows);
            }
            this.isUserMenu = false;

            this.MenuItemDeleteID = 520007;
            this.MenuItemSortUpID = 520008;
            this.MenuItemSortDownID = 520009;
            this.MenuItemRemoveID = 520010;
            this.MenuItemFieldChooserID = 520011;
            this.DeleteCaptionID = 520014;
			this.DeleteMessageID = 520015;
			this.searchControl.Visible = false;
			this.searchControl.SearchClick += new EventHandler(searchControl_SearchClick);
			this.searchControl.DeletePressed += new EventHandler(searchControl_DeletePressed);
			this.Controls.Add(this.searchControl);

			InitializeComponent();
			TzLocalization.BeginLocalization += new EventHandler(TzLocalization_BeginLocalization);
			TzLocalization.EndLocalization += new EventHandler(TzLocalization_EndLocalization);
			// Overrides the WhiteSmoke initializer; an unfocused grid starts drawing its selection
			// in gray, and OnEnter switches to the focused color.
			this.unFocusedSelectedColor = Color.Gray;
			if (!this.Focused)
				this.selectedRowColor = this.UnFocusedSelectedColor;
			// настройки контрола для выбора всех строк
			this.chbSelectAll.CheckAlign = ContentAlignment.MiddleLeft;
			this.chbSelectAll.AutoSize = true;
			this.chbSelectAll.Text = string.Empty;
            // chbSelectAll_CheckedChanged returns at once while SelectAllColumn is null, so the
            // checkbox does nothing until a column is assigned.
            this.chbSelectAll.CheckedChanged += new EventHandler(chbSelectAll_CheckedChanged);
            this.chbSelectAll.Visible = false;
			this.Controls.Add(chbSelectAll);

            this._panelWorkControl.Padding = new Padding(0);
            this._panelWorkControl.Margin = new System.Windows.Forms.Padding(0);
            this._panelWorkControl.Visible = false;
			this.Controls.Add(_panelWorkControl);
		}
		/// <summary>
		/// Releases everything the grid holds, once: isDisposed makes later calls return. The
		/// layout is saved first while the columns still exist; isDisposing and both locks then
		/// stop drawing and layout while fields are cleared.
		/// </summary>
		protected virtual void DoneControl()
		{
			if (this.isDisposed)
				return;
			SaveConfig(false);
			this.isDisposing = true;
            updateLock.Lock();
            refreshLock.Lock();

			// Unhooks the static localization events; a static event keeps its subscribers
			// reachable, so a grid left subscribed would stay alive.
			TzLocalization.BeginLocalization -= new EventHandler(TzLocalization_BeginLocalization);
			TzLocalization.EndLocalization -= new EventHandler(TzLocalization_EndLocalization);

			if (t_DeleteMessage != null)
			{
				t_DeleteMessage.LocalizeString -= new TzLocalizeStringEventHandler(t_DeleteMessage_LocalizeString);
				t_DeleteMessage.Dispose();
				t_DeleteMessage = null;
			}
			if (t_DeleteCaption != null)
			{
				t_DeleteCaption.LocalizeString -= new TzLocalizeStringEventHandler(t_DeleteCaption_LocalizeString);
				t_DeleteCaption.Dispose();
				t_DeleteCaption = null;
			}
			if (rows != null)
			{
				rows.Clear();
				rows = null;
			}
			if (rowsBuffered != null)
				rowsBuffered = null;
			if (selectedRow != null)
				selectedRow = null;
			if (searchControl != null)
			{
				searchControl.SearchClick -= new EventHandler(searchControl_SearchClick);
				searchControl.DeletePressed -= new EventHandler(searchControl_DeletePressed);
				searchControl = null;
			}
			_RedrawList.Clear();
			ht_ColumnsLeft.Clear();
			ht_ContextMenu.Clear();
			if (t_saveBitmap != null)
			{
				t_saveBitmap.Dispose();
				t_saveBitmap = null;
			}
			if (t_control_graphics != null)
			{
				t_control_graphics.Dispose();
				t_control_graphics = null;
			}
			if (_gridDraw != null)
			{
				_gridDraw.Dispose();
				_gridDraw = null;
			}
			if (FieldChooser != null)
			{
				FieldChooser.Dispose();
				FieldChooser = null;
			}
			if (this.workControl != null)
			{
				workControl = null;
			}
			if (rowNew != null)
			{
				rowNew.Dispose();
				rowNew = null;
			}
			if (rowSearch != null)
			{
				rowSearch.Dispose();
				rowSearch = null;
			}
			if (_EditingColumn != null)
				_EditingColumn = null;
			if (_EditingRow != null)
				_EditingRow = null;
			if (activeCell != null)
				activeCell = null;
			if (_ResizingColumn != null)
				_ResizingColumn = null;
			if (temp_cancel != null)
				temp_cancel = null;
			if (t_StrFormat != null)
			{
				t_StrFormat.Dispose();
				t_StrFormat = null;
			}
			if (t_bitmap != null)
			{
				t_bitmap.Dispose();
				t_bitmap = null;
			}
			if (t_graphics != null)
			{
				t_graphics.Dispose();
				t_graphics = null;
			}
			if (vScrollBar != null)
			{
				vScrollBar.ValueChanged -= new EventHandler(vScrollBar_ValueChanged);
				vScrollBar.MouseEnter -= new EventHandler(vScrollBar_MouseEnter);
				vScrollBar = null;
			}
			if (hScrollBar != null)
			{
				hScrollBar.ValueChanged -= new EventHandler(hScrollBar_ValueChanged);
				hScrollBar.VisibleChanged -= new EventHandler(hScrollBar_VisibleChanged);
				hScrollBar = null;
			}
			//dispose pens and brushes
			Pens.Dispose();
			Brushes.Dispose();

			if (cm_Columns != null)
			{
				cm_Columns.Opening -= new CancelEventHandler(OnContextMenuOpening);
				cm_Columns.Dispose();
				cm_Columns = null;
			}
			if (columnCollection != null)
			{
				columnCollection.Grid = null;
				columnCollection.Dispose();
				columnCollection = null;
			}
			if (this.parentForm != null)
			{
				this.parentForm.LocationChanged -= new System.EventHandler(this.form_LocationChanged);
				this.parentForm = null;
			}
			this.isDisposed = true;
		}

		#endregion

		#region Private methods
		#region Visual
		/// <summary>
		/// Called after columns move so the header checkbox follows its column.
		/// </summary>
		internal void OnColumnsPlaceChanged()
		{
			SetSelectAllLocation();
		}
		#region control for select all Rows
		/// <summary>
		/// Располагает контрол выбора всех строк над колонкой выбора всех строк, если он выбран
		/// </summary>
		private void SetSelectAllLocation()
		{
			// Needs the grid loaded and the column's left edge known; before OnLoad, or before
			// CheckColumnsLeftRight has run, the checkbox stays where it is.
			if (this.selectAllColumn == null || !this.ht_ColumnsLeft.ContainsKey(this.selectAllColumn.Name) || !this.isLoaded)
			{
				return;
			}

			int top = this.CanSearch ? this.DefaultRowHeight : 0;

			int x = this.ClientRectangle.Left + this.ht_ColumnsLeft[this.selectAllColumn.Name] + 2;
			int y = this.ClientRectangle.Top + top + 1;
			this.selectAllBounds = new Rectangle(x, y, this.selectAllColumn.Width - 2, this.DefaultRowHeight - 2);

			// Centers the checkbox in the header cell: a 60-pixel column gives a 58-pixel area,
			// and a 20-pixel checkbox is placed (58-20)/2 = 19 pixels in. A checkbox wider than
			// the cell is hidden.
			int xOff = (this.selectAllBounds.Width - this.chbSelectAll.PreferredSize.Width) / 2;
			bool showMe = this.selectAllColumn.Visible;
			if (xOff < 0)
			{
				xOff = 0;
				showMe = false;
			}

			// A checkbox taller than the cell keeps its negative offset through yExt, so it rises
			// above the cell top instead of being pushed down.
			int yOff = (this.selectAllBounds.Height - this.chbSelectAll.PreferredSize.Height) / 2;
			int yExt = 0;
			if (yOff < 0)
			{
				yExt = yOff;
				yOff = 0;
			}

			this.chbSelectAll.Location = new Point(this.selectAllBounds.X + xOff, this.selectAllBounds.Y + yOff + yExt);
			this.chbSelectAll.Size = new Size(this.chbSelectAll.PreferredSize.Width, this.chbSelectAll.PreferredSize.Height);
			this.chbSelectAll.BackColor = this.ColumnBackColor;
			this.chbSelectAll.Visible = showMe;
			this.chbSelectAll.Text = this.selectAllColumn.Caption;
			_selectAllTooltip.SetToolTip(this.chbSelectAll, this.selectAllColumn.Caption);
		}
		#endregion
		/// <summary>
		/// Recomputes the vertical scrollbar from the row count and the height left below RowsTop.
		/// It uses the larger of RowsCount and Rows.Count, so in virtual mode the virtual total
		/// sets the range. Skipped under the refresh lock.
		/// </summary>
		private void ResizeVert()
		{
			if (refreshLock.Locked)
				return;
			int columnHeight = RowsTop;
			int addRows = RowsCount < Rows.Count ? Rows.Count : RowsCount;
			CheckVisibleRows();
			if (ClientRectangle.Height - columnHeight > 0)
			{
				int needHeight = addRows * DefaultRowHeight;
				int scrollHeight = ClientRectangle.Height - columnHeight;
				// Example: 143 pixels of row area hold 8 rows of 17; 10 rows need 170 pixels, so
				// the bar is enabled, reset to 0 and then given Maximum 9 and LargeChange 8.
				if (scrollHeight < needHeight && !this.vScrollBar.Enabled)
				{
					this.vScrollBar.Enabled = true;
					this.vScrollBar.Value = 0;
					if (!this.vScrollBar.Enabled)
						this.vScrollBar.Maximum = addRows - 1;
				}
				else
					if (scrollHeight >= needHeight && this.vScrollBar.Enabled)
					{
						this.vScrollBar.Value = 0;
						this.vScrollBar.Enabled = false;
					}
				// LargeChange equals the number of visible rows, so the largest reachable value,
				// Maximum - LargeChange + 1, shows the last row at the bottom: 10 rows with 8
				// visible give values 0 to 2.
				if (this.vScrollBar.Enabled)
				{
					int visRows = visibleRows.Count;
					if (this.vScrollBar.Maximum != addRows - 1)
						this.vScrollBar.Maximum = addRows - 1;
					if (this.vScrollBar.LargeChange != visRows)
						this.vScrollBar.LargeChange = System.Math.Max(visRows, 1);
				}
			}
		}
        /// <summary>
        /// A hidden column has no width, so its right edge equals its left.
        /// </summary>
        private int columnRight(TzColumn column)
        {
            int left = ht_ColumnsLeft[column.Name];
            return column.Visible ? left + column.Width : left;
        }

		/// <summary>
		/// Recomputes the client height when the horizontal bar appears or disappears: a 150-pixel
		/// grid with a border and a 17-pixel bar gets 150-17-2 = 131. The minimum of 1 keeps the
		/// buffer bitmap from having zero height, which Bitmap does not accept.
		/// </summary>
		private void hScrollBar_VisibleChanged(object sender, EventArgs e)
		{
			int i = 0;
			if (this.BorderStyle != BorderStyle.None)
				i = 1;
			if (this.hScrollBar.Visible)
				this.clientRectangle.Height = this.Height - this.hScrollBar.Height - 2 * i;
			else
				this.clientRectangle.Height = this.Height - 2 * i;
			if (this.clientRectangle.Height < 1)
				this.clientRectangle.Height = 1;
			ResizeVert();
		}

		/// <summary>
		/// Shows the horizontal bar when the visible columns are wider than the client area and
		/// hides it when they fit; the value is reset to 0 before hiding so the columns move back
		/// to x 0. Maximum is the total width and LargeChange the client width, so values run from
		/// 0 to total minus client plus 1: 800 pixels of columns in a 500-pixel area give 0 to 301.
		/// </summary>
		private void ResizeHor()
		{
			if (refreshLock.Locked)
				return;
			if (Height > 0)
			{
				int columnWidth = this.ColumnsWidth;
				if (columnWidth > this.ClientRectangle.Width && !this.hScrollBar.Visible
										||
				    this.hScrollBar.Visible && columnWidth < this.ClientRectangle.Width)
				{
					if (this.hScrollBar.Visible)
						this.hScrollBar.Value = 0;
					this.hScrollBar.Visible = !this.hScrollBar.Visible;
				}
				if (this.ClientRectangle.Width > 0)
				{
					if (this.hScrollBar.Visible)
					{
						this.hScrollBar.Maximum = columnWidth;
						this.hScrollBar.LargeChange = this.ClientRectangle.Width;
					}
				}
				this.SetSelectAllLocation();
			}
		}

		/// <summary>
		/// The move is recorded before the SetVScrollValue check, so even a move made through
		/// SetVScrollValue updates the positions CheckVisibleRows compares later; only then does
		/// that case return without a redraw.
		/// </summary>
		private void vScrollBar_ValueChanged(object sender, EventArgs e)
		{
			if (this.vScrollBar.Value == this.int_vs_newPosition) return;

			this.int_vs_oldPosition = this.int_vs_newPosition;
			this.int_vs_newPosition = this.vScrollBar.Value;
			if (this.isMethodSetVScrollValueCalled) return;

			this.BeginUpdate();
			// Any scroll closes the editor, since it was placed at its row's old screen position.
			this.ControlLostFocus(false);
			CheckVisibleRows();
			this.EndUpdate(TzGridRedrawObjectType.Rows);
		}
		/// <summary>
		/// Horizontal scrolling shifts every column left by the scroll value and rebuilds the
		/// position map before the full redraw.
		/// </summary>
		private void hScrollBar_ValueChanged(object sender, EventArgs e)
		{
			BeginUpdate();
			ControlLostFocus(false);
			this.columnsLeft = -this.hScrollBar.Value;
			CheckColumnsLeftRight();
			EndUpdate(TzGridRedrawObjectType.All);
		}
		#endregion
		/// <summary>
		/// Editor of the named column seen as IControlsInfo; null when the editor does not
		/// implement it.
		/// </summary>
		private IControlsInfo info(string ColumnName)
		{
			return Columns[ColumnName].EditControl as IControlsInfo;
		}
		#region inner drag&drop
		/// <summary>
		/// Lets other code pass a drop to the grid's own OnDragDrop.
		/// </summary>
		internal void MakeDragDrop(DragEventArgs drgevent)
		{
			OnDragDrop(drgevent);
		}
		/// <summary>
		/// Hit test for a column interior with a 2-pixel margin at each side: a column at x 100
		/// with width 80 matches x from 103 to 177. Hidden columns have no width and never match,
		/// and x near a border matches nothing, which OnMouseDown uses to detect border presses.
		/// </summary>
		private TzColumn columnByX(int x)
		{
			for(int i = 0; i < Columns.Count; i++)
			{
				TzColumn column = Columns[i];
				int RColumn = columnRight(column);
				int LColumn = this.GetColumnVisibleWidth(column);
				if (RColumn - LColumn + 2 < x &&
					RColumn - 2 > x)
					return column;
			}
			return null;
		}
		/// <summary>
		/// Border hit test within 2 pixels either side of a column's right edge: a right edge at
		/// 180 matches x from 178 to 182. Where borders lie close, the first column in order wins.
		/// </summary>
		private TzColumn columnBorderByX(int x)
		{
			for(int i = 0; i < Columns.Count; i++)
			{
				TzColumn column = Columns[i];
				int RColumn = columnRight(column);
				if (RColumn + 2 >= x &&
					RColumn - 2 <= x)
					return column;
			}
			return null;
		}
		#endregion
		/// <summary>
		/// Rebuilds ht_ColumnsLeft from the current scroll offset: with columnsLeft -50 and columns
		/// of width 100, hidden and 80, the lefts are -50, 50 and 50. Must run after any change to
		/// column order, width, visibility or scroll before drawing or hit testing.
		/// </summary>
		private void CheckColumnsLeftRight()
		{
			ht_ColumnsLeft.Clear();
			int left = ColumnsLeft;
			for (int i = 0; i < Columns.Count; i++)
			{
				TzColumn column = Columns[i];
				ht_ColumnsLeft.Add(column.Name, left);
				left += this.GetColumnVisibleWidth(column);
			}
		}

		#region hScrollBar
		/// <summary>
		/// Scrolls horizontally so a column about to be edited is visible: a column starting left
		/// of the view resets the scroll to 0, and one ending past the right edge scrolls by the
		/// overflow, so a right edge at 620 in a 500-pixel area adds 120.
		/// </summary>
		private void CheckFutureColumnLeft(TzColumn column)
		{
			if (ht_ColumnsLeft[column.Name] < 0)
			{
				hScrollBar.Value = 0;
				return;
			}
			int right = columnRight(column) - ClientRectangle.Width;
			if (right > 0)
				hScrollBar.Value += right;
		}
		#endregion
		/// <summary>
		/// Moves the vertical scroll by the distance between the target row and the nearest visible
		/// end, capped at the last reachable value: with buffered rows 20 to 29 on screen and
		/// target 35, the value grows by 6. When the last visible row is not in Rows it steps by
		/// one.
		/// </summary>
		private void SetScrollBarValueToRow(int rowIndex)
		{
            int count = visibleRows.Count;
            if (rowIndex < FirstVisibleRowNumber)
            {
                int fvr = Rows.IndexOf(visibleRows[0]);
                this.vScrollBar.Value = System.Math.Min(this.vScrollBar.Value + rowIndex - fvr, vScrollBar.Maximum - vScrollBar.LargeChange + 1);
            }
            else
            {
                int lvr = Rows.IndexOf(visibleRows[count - 1]);
                if (lvr != -1)
                    this.vScrollBar.Value = System.Math.Min(this.vScrollBar.Value + rowIndex - lvr, vScrollBar.Maximum - vScrollBar.LargeChange + 1);
                else
                    vScrollBar.Value += 1;
            }
        }
		/// <summary>
		/// Changes the selection on behalf of SelectedRow's setter. The old row is deselected
		/// first, then the new one selected; any open editor is closed without refocusing; a data
		/// row off screen is scrolled into view; and SelectedIndexChanged is raised last with the
		/// new row.
		/// </summary>
		protected virtual void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			TzRow row = sender as TzRow;
			if (selectedRow != null)
			{
				TzRow temp = selectedRow;
				selectedRow = null; // must
				temp.Selected = false;
			}
			selectedRow = row;
			if (selectedRow != null)
			{
				selectedRow.Selected = true;
			}
			ControlLostFocus(true);
			int visCount = visibleRows.Count;
			if (row != null && !visibleRows.Contains(row) &&
				visCount > 0 &&
				Rows.Contains(row))
			{
				int rowIndex = Rows.IndexOf(row);
				// Outside virtual mode the scroll value moves by the row's distance from the first
				// or last visible row: with rows 10 to 17 on screen, selecting row 25 adds 8 and
				// shows rows 18 to 25.
				if (!VirtualMode)
				{
					if (rowIndex < vScrollBar.Value)
					{
						int firstVisibleRow = Rows.IndexOf(visibleRows[0]);
						vScrollBar.Value += rowIndex - firstVisibleRow;
					}
					else
					{
						int lastVisibleRow = Rows.IndexOf(visibleRows[visCount - 1]);
						vScrollBar.Value += rowIndex - lastVisibleRow;
					}
				}
				else SetScrollBarValueToRow(rowIndex);
			}
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(SelectedRow);
		}

        public event Action<TzGrid, CellOverEventArgs> CellOver;

        /// <summary>
        /// Returns true when a handler set TooltipText, in which case ShowToolTip keeps that text
        /// and skips its own choice.
        /// </summary>
        protected virtual bool OnCellOver(CellOverEventArgs args)
        {
            if (CellOver != null)
                CellOver(this, args);

            if (!string.IsNullOrEmpty(args.TooltipText))
            {
                toolTip.SetToolTip(this, args.TooltipText);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds visibleRows from the scroll position. Outside virtual mode it takes rows from
        /// the scroll value on: value 16 with 8 rows fitting and 20 rows gives rows 16 to 19. In
        /// virtual mode the first row moves by the scroll delta within the buffer, and near either
        /// buffer end a data request may take the place of the rebuild. Skipped under the refresh
        /// lock.
        /// </summary>
        private void CheckVisibleRows()
		{
			if (refreshLock.Locked)
				return;
			visibleRows.Clear();
			if (!vScrollBar.Enabled && !VirtualMode)
				vScrollBar.Value = 0;
			int from = vScrollBar.Value;
			TzRowCollection fromRows = Rows;
			int rowsCount = fromRows.Count;
			int temp = Math.Min(VisibleRowsCount + vScrollBar.Value, rowsCount);
			if (!VirtualMode)
			{
				for (; from < temp; from++)
					visibleRows.Add(fromRows[from]);
			}
			else
			{
				if (rowsCount > 0)
				{
					// Direction of the last scroll; after any move the oriented index points at
					// the last visible slot when scrolling down and at the first when scrolling
					// up.
					bool forward = int_vs_newPosition >= int_vs_oldPosition;
					if (int_vs_newPosition != int_vs_oldPosition)
					{
						if (forward)
							orientedSelectedRowIndex = VisibleRowsCount - 1;
						else
							orientedSelectedRowIndex = 0;
					}
					int firstRow = FirstVisibleRowNumber;
					firstRow += int_vs_newPosition - int_vs_oldPosition;
					bool requested = false;
					// A request is due when the first row is within RowsCountToSendRequest rows of
					// the buffer start, or the last visible row is that close to the buffer end:
					// with a 100-row buffer, 8 visible rows and threshold 5, a first row of 90
					// (90+8 > 95) or of 2 (below 5) asks for data.
					if (firstRow < RowsCountToSendRequest ||
						firstRow + VisibleRowsCount > rowsCount - RowsCountToSendRequest)
					{
						// No request while fewer rows than fit are reported, during
						// SetVScrollValue, while a previous request is still marked processed, or
						// while LockVirtualRequest is on.
						if (RowsCount >= VisibleRowsCount &&
							!this.isMethodSetVScrollValueCalled)
						{
							// добавлена проверка на уже вызванный ранее запрос
							if (!ProcessedVirtualRequest && !LockVirtualRequest)
							{
								// The subclass sets processed to true when it takes the request;
								// that value is kept in ProcessedVirtualRequest, blocking new
								// requests until Rows_CountChanged clears it, and triggers
								// OnGenerateDataNeedRequest.
								bool processed = ProcessedVirtualRequest;
								OnDataNeedRequest(vScrollBar.Value, ref processed, forward);
								ProcessedVirtualRequest = processed;
								if (processed)
									OnGenerateDataNeedRequest();
								requested = true;
							}
						}
					}
					// When a request was sent, visibleRows stays empty for this pass and
					// FirstVisibleRowNumber keeps its value; a later rebuild, such as the one
					// Rows_CountChanged runs through ResizeVert, fills it.
					if (!requested)
					{
						FirstVisibleRowNumber = firstRow;
						temp = Math.Min(VisibleRowsCount + FirstVisibleRowNumber, rowsCount);
						from = FirstVisibleRowNumber;
						for (; from < temp; from++)
							visibleRows.Add(fromRows[from]);
					}
				}
			}
			// Aligning the two positions means the next pass sees no scroll delta unless the bar
			// moves again.
			int_vs_oldPosition = int_vs_newPosition;
		}
		/// <summary>
		/// Decides whether deletion may go ahead: never for a read-only grid, when deletion is not
		/// allowed or with no rows; always without confirmation; otherwise by the answer in the
		/// confirmation box, after which the grid takes focus back.
		/// </summary>
		private bool toDeleteRows(TzRow[] rows)
		{
			if (ReadOnly || !AllowDelete || rows.Length == 0)
				return false;
			if (!ConfirmDelete)
				return true;
			GridDeleteMessageEventArgs args =
				new GridDeleteMessageEventArgs(DeleteCaption, DeleteMessage, rows);
			bool res = OnShowDeleteMessage(args);
			if (!Focused)
				Focus();
			return res;
		}
		/// <summary>
		/// Deletes the selected rows. The order matters: confirmation, BeforeRowsDeleted (which may
		/// cancel or change args.Rows), a check that no handler disposed the grid, closing the
		/// editor, removal, AfterRowsDeleted and DataChanged.
		/// </summary>
		public void RemoveRows()
		{
			TzRow[] selected = SelectedRows;
			if (toDeleteRows(selected))
			{
				GridRowsEventArgs args = new GridRowsEventArgs();
				args.Rows = selected;
				OnBeforeRowsDeleted(args, selected);
				if (!isDisposed && !args.Cancel)
				{
					if (args.Rows.Length != 0)
					{
						ControlLostFocus(false);
						Rows.Remove(args.Rows);
						if (AfterRowsDeleted != null)
						    AfterRowsDeleted(args.Rows);
						OnDataChanged(this, EventArgs.Empty);
					}
				}
			}
		}
		/// <summary>
		/// Returns the next column in the given direction that is visible and editable in row, or
		/// -1 past either end. Data rows also need the column's AllowEdit; the new and filter rows
		/// only need an editable cell. From column 2 forward, with column 3 hidden and column 4
		/// editable, the result is 4.
		/// </summary>
		private int findCell(bool forward, TzRow row, int currColumnIndex)
		{
			int j = forward ? 1 : -1;
			currColumnIndex = currColumnIndex + j;
			bool visibleRow = Rows.Contains(row);
			while (currColumnIndex >= 0 && currColumnIndex < Columns.Count)
			{
				if (Columns[currColumnIndex].Visible)
				{
					if (visibleRow && Columns[currColumnIndex].AllowEdit &&
							row[currColumnIndex].Editable ||
						!visibleRow && row[currColumnIndex].Editable)
						return currColumnIndex;
				}
				currColumnIndex = currColumnIndex + j;
			}
			return -1;
		}
		/// <summary>
		/// Shift+Tab: finds the previous editable cell. In a data row it walks back through earlier
		/// rows, restarting each from its last column by setting the index to Columns.Count; the
		/// new and filter rows never wrap. The target row is selected before the editor opens
		/// there.
		/// </summary>
		private bool FindPreviousCell()
		{
			TzColumn column = _EditingColumn;
			int currColumnIndex = Columns.IndexOf(column);
			TzRow row = SelectedRow;
			int currRowIndex = Rows.IndexOf(row);
			if (Rows.Contains(row))
			{
				while (currRowIndex >= 0)
				{
					int col = findCell(false, Rows[currRowIndex], currColumnIndex);
					if (col == -1)
					{
						currColumnIndex = Columns.Count;
						currRowIndex--;
					}
					else
					{
						this.ControlLostFocus(false);
						SelectedRow = Rows[currRowIndex];
						CheckFutureColumnLeft(Columns[col]);
						SetControl(Columns[col], false);
						return true;
					}
				}
			}
			else
			{
				int col = findCell(false, row, currColumnIndex);
				if (col != -1)
				{
					this.ControlLostFocus(false);
					if (row != null && row != SelectedRow)
						SelectedRow = row;
					CheckFutureColumnLeft(Columns[col]);
					SetControl(Columns[col], false);
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Tab: mirror of FindPreviousCell moving forward, restarting each following row from
		/// column 0 by setting the index to -1. When no further cell exists the editor is closed.
		/// </summary>
		private bool FindNextCell()
		{
			TzColumn column = _EditingColumn;
			int currColumnIndex = Columns.IndexOf(column);
			TzRow row = SelectedRow;
			int currRowIndex = Rows.IndexOf(row);
			if (Rows.Contains(row))
			{
				while (currRowIndex <= Rows.Count - 1)
				{
					int col = findCell(true, Rows[currRowIndex], currColumnIndex);
					if (col == -1)
					{
						currColumnIndex = -1;
						currRowIndex++;
					}
					else
					{
						this.ControlLostFocus(false);
						SelectedRow = Rows[currRowIndex];
						CheckFutureColumnLeft(Columns[col]);
						SetControl(Columns[col], false);
						return true;
					}
				}
			}
			else
			{
				int col = findCell(true, row, currColumnIndex);
				if (col != -1)
				{
					this.ControlLostFocus(false);
					if (row != null && row != SelectedRow)
						SelectedRow = row;
					CheckFutureColumnLeft(Columns[col]);
					SetControl(Columns[col], false);
					return true;
				}
			}
			ControlLostFocus(false);
			return false;
		}
		/// <summary>
		/// Repaints just the changed cell; the cell being edited is skipped, since
		/// info_ValueChanged queues and redraws it itself.
		/// </summary>
		internal void Cell_ValueChanged(TzCell cell)
		{
			if (cell != activeCell)
			{
				BeginUpdate();
				_RedrawList.Add(cell);
				EndUpdate(TzGridRedrawObjectType.Cell);
			}
		}
		// if onlySelected == false - Exports all filtered rows
		public void ExportToExcel(bool onlySelected, bool beforeExport)
		{
            // With beforeExport and all filtered rows requested, BeforeExportAllRowsToExcelOrCSV
            // may change the rows first; only a true return leads to
            // AfterExportAllRowsToExcelOrCSV after the export.
            bool restoreRows = false;

            if (beforeExport && !onlySelected)
                restoreRows = BeforeExportAllRowsToExcelOrCSV(false);

            TzTableDescriptor.TzExcelManager.ExportGrid(this, onlySelected, string.Empty);

            if (restoreRows)
                AfterExportAllRowsToExcelOrCSV();
        }
		// if onlySelected == false - Exports all filtered rows
		public void ExportToCSV(bool onlySelected, bool beforeExport)
		{
            // Same sequence as ExportToExcel, with isCSV true passed to the hook.
            bool restoreRows = false;

            if (beforeExport && !onlySelected)
                restoreRows = BeforeExportAllRowsToExcelOrCSV(true);
            
            TzTableDescriptor.TzCSVManager.ExportGrid(this, onlySelected);

            if (restoreRows)
                AfterExportAllRowsToExcelOrCSV();
        }
		protected virtual void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			if (ContextMenuOpening != null)
				ContextMenuOpening(sender, e);
		}
        #region Filtering

        /// <summary>
        /// Keeps allRows in step with rows added from outside and refilters. These return at once
        /// while lockFilter is held, as during FilterRows, or while usual filtering is off.
        /// </summary>
        internal void OnAddRow(TzRow row)
        {
            if (this.lockFilter.Locked || !this.WithUsualFiltering)
                return;

            this.allRows.Add(row);
            this.FilterRows();
        }

        internal void OnAddRows(TzRow[] rows)
        {
            if (this.lockFilter.Locked || !this.WithUsualFiltering)
                return;

            this.allRows.AddRange(rows);
            this.FilterRows();
        }

        /// <summary>
        /// Each removed row is dropped from allRows as well, so a later refilter does not bring it
        /// back.
        /// </summary>
        internal void OnRemoveRows(TzRow[] rows)
        {
            if (this.lockFilter.Locked || !this.WithUsualFiltering)
                return;
            foreach (TzRow row in rows)
            {
                this.allRows.Remove(row);
            }
            this.FilterRows();
        }

        /// <summary>
        /// Clearing from outside empties allRows too.
        /// </summary>
        internal void OnClearRows()
        {
            if (this.lockFilter.Locked || !this.WithUsualFiltering)
                return;
            this.allRows.Clear();
            this.FilterRows();
        }
        #endregion

		#region TzGridCode
		#region Filtering

		/// <summary>
		/// CSV text of one cell: empty for a hidden cell, the trimmed string for default editors,
		/// otherwise the editor's text; CellValueExported may replace it.
		/// </summary>
		public virtual object GetCSVExportValue(TzRow row, TzColumn column)
		{
			TzCell cell = row[column];
			string value;
			if (!cell.Visible)
				value = string.Empty;
			else
				if (column.DefaultEditControl)
					value = cell.StringTrimValue;
				else
					value = column.IEditInfo.TextValue(cell.Value);
			ExportValueEventArgs arg = new ExportValueEventArgs(ExportValueKind.CSV, row, column, value);
			if (CellValueExported != null)
				CellValueExported(arg);
			return arg.Value;
		}
		/// <summary>
		/// Dates are returned as DateTime values so the export can keep them as dates; other values
		/// become the editor's text. Hidden cells export as an empty string.
		/// </summary>
		public virtual object GetExcelExportValue(TzRow row, TzColumn column)
		{
			IControlsInfo ctrl = column.IEditInfo;
			object value = row[column].Value;
			bool visible = row[column].Visible;
			if (value != null && value is DateTime)
				value = (visible ? value : "");
			else
				value = visible ? ctrl.TextValue(value) : "";
			ExportValueEventArgs arg = new ExportValueEventArgs(ExportValueKind.EXCEL, row, column, value);
			if (CellValueExported != null)
				CellValueExported(arg);
			return arg.Value;
		}
		/// <summary>
		/// Throws ArgumentException for a row not in Rows.
		/// </summary>
		public bool IsLastRow(TzRow row)
		{
			if (Rows.IndexOf(row) == -1)
				throw new ArgumentException("row");

			return (GetLastRow() == row);
		}
		public TzRow GetLastRow()
		{
			// The last row held in Rows. In virtual mode that is the last buffered row.
			return Rows[Rows.Count - 1];
		}
		/// <summary>
		/// Resets every new-row cell to its editor's default value, but only while the new row is
		/// enabled.
		/// </summary>
		public void ClearNewRow()
		{
			if (CanAddNewRow)
			{
				foreach (TzColumn column in Columns)
				{
					RowNew[column].Value = ((IControlsInfo)column.EditControl).DefaultValue;
				}
			}
		}
		/// <summary>
		/// Virtual mode only. Moves the scrollbar without a redraw or data request:
		/// vScrollBar_ValueChanged records the new position and returns because the flag is set, so
		/// the next CheckVisibleRows still applies the move.
		/// </summary>
		public void SetVScrollValue(int value)
		{
			if (!VirtualMode)
				return;
			this.isMethodSetVScrollValueCalled = true;
			vScrollBar.Value = value;
			this.isMethodSetVScrollValueCalled = false;
		}
		public void SelectFirstRow()
		{
			SelectRow(null);
		}
		/// <summary>
		/// Outside virtual mode a null row selects the first row when there is one and clears the
		/// selection otherwise; in virtual mode a row not in the buffer selects the first visible
		/// row instead.
		/// </summary>
		public void SelectRow(TzRow row)
		{
			if (!VirtualMode)
			{
				if (Rows.Count > 0 && row == null)
					SelectedRow = Rows[0];
				else
					SelectedRow = row;
			}
			else
			{
				if (row != null && Rows.Contains(row))
					SelectedRow = row;
				else
				{
					if (visibleRows.Count > 0)
						SelectedRow = visibleRows[0];
				}
			}
		}
		/// <summary>
		/// Moves the selection one row and returns false at either end. With no selection, forward
		/// starts from -1 and selects row 0, backward starts from Count and selects the last row.
		/// </summary>
		public bool SelectRow(bool forward)
		{
			int index = -1;
			int count = Rows.Count;
			if (SelectedRow != null)
				index = Rows.IndexOf(SelectedRow);
			else
				if (count > 0)
					index = forward ? -1 : count;
			index = (forward) ? index + 1 : index - 1;
			if (index >= 0 && index < count)
			{
				SelectedRow = Rows[index];
				return true;
			}
			return false;
		}
		/// <summary>
		/// Maps a client y to a row: data rows by slot below RowsTop, so y 80 with RowsTop 57 gives
		/// slot (80-57)/17 = 1; the filter row above y 17 when shown; the new row strictly inside
		/// its line. Boundary pixels between bands return null.
		/// </summary>
		public TzRow GetRowAt(int y)
		{
			if (y > RowsTop)
			{
				int delta = (y - RowsTop) / DefaultRowHeight;
				if (delta > -1 && delta < visibleRows.Count)
				{
					return visibleRows[delta];
				}
			}
			else
			{
				if (CanSearch && y < DefaultRowHeight)
					return rowSearch;

				if (CanAddNewRow)
				{
					int top = RowNewTop;
					if (y > RowNewTop && y < top + DefaultRowHeight)
					{
						return rowNew;
					}
				}
			}
			return null;
		}
		public void ClearRows()
		{
			if (Rows != null)
				Rows.Clear();
		}
		/// <summary>
		/// Suspends layout work; EndRefresh runs OnResize only when refreshLock reports unlocked
		/// after the release.
		/// </summary>
		public virtual void BeginRefresh()
		{
			refreshLock.Lock();
		}
		public virtual void EndRefresh()
		{
			refreshLock.Unlock();
			if (refreshLock.Unlocked)
				OnResize(EventArgs.Empty);
		}
		/// <summary>
		/// Visual changes in this class are wrapped in BeginUpdate and EndUpdate; drawing happens
		/// only in an EndUpdate that finds updateLock unlocked, so each BeginUpdate must be matched
		/// or the grid stops redrawing.
		/// </summary>
		public virtual void BeginUpdate()
		{
			updateLock.Lock();
		}
		/// <summary>
		/// The parameterless form redraws everything, moves the header checkbox and re-syncs its
		/// checked state through SelectAllCheck.
		/// </summary>
		public virtual void EndUpdate()
		{
			updateLock.Unlock();
			if (updateLock.Unlocked)
			{
				Draw(TzGridRedrawObjectType.All);
                if (this.isLoaded)
                    this.SetSelectAllLocation();
                this.SelectAllCheck();
			}
		}
		/// <summary>
		/// The typed form redraws only the given scope and does not re-sync the select-all state.
		/// </summary>
		public void EndUpdate(TzGridRedrawObjectType redrawType)
		{
			updateLock.Unlock();
			if (updateLock.Unlocked)
			{
				Draw(redrawType);
                if (this.isLoaded)
                    this.SetSelectAllLocation();
			}
		}
		/// <summary>
		/// Only when every column is hidden, restores the default layout so the grid is not left
		/// without visible columns.
		/// </summary>
		public void RestoreColumnsVisibility()
		{
			if (Columns.Count > 0)
			{
				foreach (TzColumn column in Columns)
					if (column.Visible)
						return;
				RestoreColumns();
			}
		}
		/// <summary>
		/// Turns the new-row line into a data row. Empty cells get their editors' defaults,
		/// BeforeRowCreated may cancel, then values (and cell visibility when
		/// CopyCellVisibleWhenCreateNewRow is set) and the Tag are copied into a fresh row that is
		/// added, announced and selected. The new row keeps its values; ClearNewRow resets them.
		/// Returns null when cancelled.
		/// </summary>
		public TzRow RaiseNewRow()
		{
			TzRow result = null;
			ControlLostFocus(false);
			GridEventArgs args = new GridEventArgs(this); 
			BeginUpdate();
			try 
			{
				//checking/setting default values
				for(int i = 0; i < Columns.Count; i++)
				{
					if(rowNew[i].Value == null)
						rowNew[i].Value = Columns[i].IEditInfo.DefaultValue;
				}
				OnBeforeRowCreated(ref args, rowNew);
				if (!args.Cancel)
				{
					result = NewRow();
					for(int i = 0; i < Columns.Count; i++)
					{
						result[i].Value = rowNew[i].Value;
						if (this.CopyCellVisibleWhenCreateNewRow)
						{
							result[i].Visible = rowNew[i].Visible;
						}
					}
					result.Tag = this.rowNew.Tag;

					rowNew.Tag = null;

					Rows.Add(result);

					OnAfterRowCreated(result);
					OnDataChanged(this, EventArgs.Empty);
					SelectedRow = result;
				}
			}
			finally {EndUpdate(TzGridRedrawObjectType.All);}
			// Focus returns only when a row was created.
			if (!args.Cancel)
				Focus();
			return result;
		}
		public void Sort(string columnName)
		{
			Sort(Columns[columnName]);
		}
		public void Sort(int columnIndex)
		{
			Sort(Columns[columnIndex]);
		}
		public void Sort(string columnName, SortOrder sortType)
		{
			Sort(Columns[columnName],sortType);
		}
		public void Sort(int columnIndex, SortOrder sortType)
		{
			Sort(Columns[columnIndex],sortType);
		}
		/// <summary>
		/// Cycles a column's order: None and Descending become Ascending, Ascending becomes
		/// Descending. It only sets SortType; rows are reordered in OnColumnSorted, which
		/// Grid_Sorted calls.
		/// </summary>
		private void Sort(TzColumn column)
		{
			if (column != null && column.AllowSort && Sortable)
			{
				if (column.SortType == SortOrder.None)
					column.SortType = SortOrder.Ascending;
				else
					if (column.SortType == SortOrder.Ascending)
						column.SortType = SortOrder.Descending;
					else
						column.SortType = SortOrder.Ascending;
			}
		}
		/// <summary>
		/// Ignored for columns that cannot sort or when Sortable is off.
		/// </summary>
		private void Sort(TzColumn column, SortOrder sortType)
		{
			if (column != null && column.AllowSort && Sortable)
				column.SortType = sortType;
		}
		/// <summary>
		/// Lets other controls forward wheel events so the grid scrolls.
		/// </summary>
		public void ProcessMouseWheel(MouseEventArgs e)
		{
			OnMouseWheel(e);
		}
		#region search control
		/// <summary>
		/// Delete in the filter editor removes the filter of the column being edited.
		/// </summary>
		private void searchControl_DeletePressed(object sender, EventArgs e)
		{
			FilterDisable(_EditingColumn);
		}
		/// <summary>
		/// Filter button: unless cancelled, opens a modal TzFormFilter around the column editor's
		/// filter control. The control is removed from the form before the form is disposed,
		/// because disposing a form disposes its child controls and the filter control belongs to
		/// the editor.
		/// </summary>
		private void searchControl_SearchClick(object sender, EventArgs e)
		{
			bool cancel = false;
			OnSearchClicked(_EditingColumn, ref cancel);
			if (!cancel)
			{
				TzFilterControl filterControl =
					((IControlsInfo)_EditingColumn.EditControl).FilterControl;
				if (filterControl != null)
				{
					TzFormFilter filter = new TzFormFilter(this, _EditingColumn, filterControl);
					filter.ShowDialog();
					filter.Controls.Remove(filterControl);
					filter.Dispose();
				}
			}
		}
		#endregion
		/// <summary>
		/// Applies a filter typed as text. Blank text removes the column's filter and counts as
		/// success; otherwise the column editor parses the text into a value or range plus flags,
		/// and Filter applies them. Returns false for a null column, while lockFiltering is set, or
		/// when parsing fails.
		/// </summary>
		public bool FilterColumn(TzColumn column, string text)
		{
			if (column != null
				&&  !this.lockFiltering)
			{
				object type = null;
				object min = null;
				object max = null;
				bool equal = true;
				bool inverse = false;
				bool empty = false;
				string str = text.Trim();
				if (str == string.Empty)
				{
					FilterDisable(column);
					return true;
				}

				if (column.IEditInfo.ParseFilter(str, ref type, ref min, ref max, ref equal, ref inverse, ref empty))
				{
					Filter(column, type, min, max, equal, inverse, empty);
					return true;
				}
			}
			return false;
		}
		public bool FilterColumn(string columnName, string text)
		{
			TzColumn column =
				Columns.Contains(columnName)
				? Columns[columnName]
				: null;
			return FilterColumn(column, text);
		}
		/// <summary>
		/// Метод, преобразующий значения фильтра для отображения в строке фильтра.
		/// </summary>
		protected object GetStringForFilterObject(TzColumn column, object obj)
		{
			// Enum combo boxes store an item index, so the filter row shows the item text instead:
			// a stored 2 shows Items[2].
			if (obj == null)
				return null;
			if (column.EditControl.GetType() == typeof(TzGridComboBox))
				{
				TzGridComboBox combo = (TzGridComboBox)(column.EditControl);
				if (combo.EnumValue && obj != null && obj is int)
					return combo.Items[(int)obj]; // Элемент будет всегда только строка
			}
			return obj;
		}

        /// <summary>
        /// Метод проверки включения строки грида в фильтр
        /// </summary>
        /// <param name="gridRow">Проверяемая строка</param>
        protected virtual bool FilterRow(TzRow gridRow)
        {
            // A row passes only if it satisfies every active column filter; continue accepts the
            // current column and moves to the next. A null value under an active filter is treated
            // as an empty string. The test used depends on the value: date box, DateTime, numbers
            // in non-default number editors, or text.
            foreach (string columnName in this.dictColumnFilters.Keys)
            {
                object rowValue = gridRow[columnName].Value;

                TzSearchInfo filterInfo = this.dictColumnFilters[columnName];
                if (null != filterInfo && filterInfo.Filtered && null == rowValue)
                    rowValue = String.Empty;
                if (null != rowValue && null != filterInfo && filterInfo.Filtered)
                {
                    Type vt = rowValue.GetType();

                    // Date box values: the filter text is parsed into dates; dt[0] set means an
                    // exact date, otherwise dt[1] and dt[2] act as bounds. A filter that cannot be
                    // parsed shows a message and excludes the row.
                    if (vt == typeof(DateBoxValue))
                    {
                        DateTime date = (gridRow[columnName].Value as DateBoxValue).date;
                        DateTime MinimalDate = DateTime.MinValue;
                        DateTime MaximalDate = DateTime.MaxValue;
                        if (FillDatesNeeded != null)
                            FillDatesNeeded(out MinimalDate, out MaximalDate);
                        TzDateTimeJockerManager man = new TzDateTimeJockerManager(MinimalDate, MaximalDate);

                        string[] str = null;
                        DateTime[] dt = null;
                        bool inverse = false;


                        if (false == man.GetDateRange(filterInfo.ToString(), ref str, ref dt, ref inverse))
                        {
                            MessageBox.Show("Date filter is wrong");
                            return false;
                        }
                        else if (dt[0] != DateTime.MinValue)
                        {
                            if (date != dt[0])
                                return false;
                        }
                        else
                        {
                            bool hasMin = (dt[2] != DateTime.MinValue);
                            bool hasMax = (dt[1] != DateTime.MinValue);
                            // With both bounds the date must lie between dt[1] and dt[2]
                            // inclusive; with only dt[2], dates after it are rejected when inverse
                            // and dates on or after it otherwise; with only dt[1], dates before it
                            // are rejected when inverse and dates on or before it otherwise.
                            if (hasMin && hasMax)
                            {
                                if (date < dt[1] || date > dt[2])
                                    return false;
                            }
                            else if (hasMin)
                            {
                                if (inverse && date > dt[2])
                                    return false;
                                if (!inverse && date >= dt[2])
                                    return false;
                            }
                            else if (hasMax)
                            {
                                if (inverse && date < dt[1])
                                    return false;
                                if (!inverse && date <= dt[1])
                                    return false;
                            }
                        }
                    }
                    else if (vt == typeof(DateTime))
                    {
                        // DateTime values: an exact filter value must match, or must differ when
                        // inverted; single bounds are inclusive, and with both bounds the date
                        // must lie inside them inclusive.
                        DateTime val = Convert.ToDateTime(gridRow[columnName].Value);
                        if (filterInfo.Value != null)
                        {
                            DateTime alli = Convert.ToDateTime(filterInfo.Value);
                            if (filterInfo.IsInvert && alli == val)
                                return false;
                            if (!filterInfo.IsInvert && alli != val)
                                return false;
                        }
                        else if (filterInfo.MinValue != null && filterInfo.MaxValue == null)
                        {
                            DateTime min2 = Convert.ToDateTime(filterInfo.MinValue);
                            if (val < min2)
                                return false;
                        }
                        else if (filterInfo.MaxValue != null && filterInfo.MinValue == null)
                        {
                            DateTime max2 = Convert.ToDateTime(filterInfo.MaxValue);
                            if (val > max2)
                                return false;
                        }
                        else
                        {
                            DateTime min2 = Convert.ToDateTime(filterInfo.MinValue);
                            DateTime max2 = Convert.ToDateTime(filterInfo.MaxValue);
                            if (val < min2 || val > max2)
                                return false;
                        }
                    }
                    else if (!this.Columns[columnName].DefaultEditControl && this.Columns[columnName].EditControl is TzGridNumberEdit)
                    {
                        // Numbers are read from the cell's string value, and a cell that does not
                        // parse passes this column. An exact value must match, or differ when
                        // inverted; a lone minimum or maximum is exclusive unless IsEqual: with
                        // minimum 10, 11 passes and 10 passes only with IsEqual. Both bounds
                        // together are inclusive.
                        decimal val = 0;
                        if (decimal.TryParse(gridRow[columnName].StringValue, out val))
                        {
                            if (filterInfo.Value != null)
                            {
                                decimal alli = Convert.ToDecimal(filterInfo.Value);
                                if (filterInfo.IsInvert && alli == val)
                                    return false;
                                if (!filterInfo.IsInvert && alli != val)
                                    return false;
                            }
                            else if (filterInfo.MinValue != null && filterInfo.MaxValue == null)
                            {
                                decimal min2 = Convert.ToDecimal(filterInfo.MinValue);
                                // An inclusive bound accepts equal values here and moves on to the
                                // remaining column filters.
                                if (filterInfo.IsEqual && val == min2)
                                    continue;
                                if (val <= min2)
                                    return false;
                            }
                            else if (filterInfo.MaxValue != null && filterInfo.MinValue == null)
                            {
                                decimal max2 = Convert.ToDecimal(filterInfo.MaxValue);
                                if (filterInfo.IsEqual && val == max2)
                                    continue;
                                if (val >= max2)
                                    return false;
                            }
                            else
                            {
                                decimal min2 = Convert.ToDecimal(filterInfo.MinValue);
                                decimal max2 = Convert.ToDecimal(filterInfo.MaxValue);
                                if (val < min2 || val > max2)
                                    return false;
                            }
                        }
                        else
                            continue;
                    }
                    else
                    {
                        // Text: an empty filter value passes; inverted rejects an exact match;
                        // IsEqual requires an exact match; finally the filter must occur in the
                        // value ignoring case, so "abc" passes "xABCy". Text filters carrying only
                        // bounds pass.
                        string rowValueStr = Convert.ToString(rowValue);
                        if (filterInfo.Value != null)
                        {
                            string filterValueStr = Convert.ToString(filterInfo.Value);
                            if (filterValueStr == string.Empty)
                                continue;
                            if (filterInfo.IsInvert && filterValueStr == rowValueStr)
                                return false;
                            if (filterInfo.IsEqual && filterValueStr != rowValueStr)
                                return false;
                            if (rowValueStr.ToLower().IndexOf(filterValueStr.ToLower()) == -1)
                                return false;
                        }
                    }
                }
            }

            return true;
        }
        
        /// <summary>
        ///  Выполняет фильтрацию всех событий по заданным заранее условиям
        /// </summary>
        public virtual void FilterRows()
        {
            // Refills Rows from allRows with the rows FilterRow accepts, or all of them with no
            // filters. The vertical scroll value is saved first and put back when the bar is still
            // enabled, so refiltering does not jump to the top. lockFilter is held meanwhile,
            // which makes the OnAddRow family return at once, and one EndUpdate redraws at the
            // end.
            int vsc = vScrollBar.Enabled ? this.vScrollBar.Value : -1;

            if (this.BeforeFilterRows != null)
                this.BeforeFilterRows();
            
            this.LockFilter();
            this.BeginUpdate();
            try
            {
                this.ClearRows();
                // Выполняем фильтрацию 
                List<TzRow> listRows = null;
                if (this.dictColumnFilters.Count == 0)
                {
                    listRows = new List<TzRow>(this.allRows);
                }
                else
                {
                    listRows = new List<TzRow>();
                    foreach (TzRow row in this.allRows)
                    {
                        if (this.FilterRow(row))
                            listRows.Add(row);
                    }
                    
                }

                this.OnFilterRows(listRows);
            }
            finally
            {
                if (vsc != -1 && this.vScrollBar.Enabled
                    && this.vScrollBar.Value != vsc) this.vScrollBar.Value = vsc;
                this.EndUpdate();
                this.UnlockFilter();
                if (this.AfterFilterRows != null)
                    this.AfterFilterRows();
            }
        }
        
        /// <summary>
        /// Вызывается при фильтрации строк, добавляет отобранные строки в грид
        /// </summary>
        /// <param name="gridRows"></param>
        protected virtual void OnFilterRows(List<TzRow> gridRows)
        {
            // Virtual so subclasses can change how accepted rows are loaded; the default adds them
            // all in one call.
            this.Rows.AddRange(gridRows);
        }

        public event Action BeforeFilterRows;
        public event Action AfterFilterRows;
        /// <summary>
        /// Clears every column's filter through OnFilterDisable, even columns that report no
        /// filter, and restores the selected row afterwards.
        /// </summary>
        public virtual void FilterReset()
		{
			TzRow rw = SelectedRow;
			foreach (TzColumn column in Columns)
				OnFilterDisable(column);
			SelectedRow = rw;
		}
		/// <summary>
		/// Returns at once when nothing is filtered; otherwise clears each filtered column and
		/// keeps the selection.
		/// </summary>
		public virtual void FilterDisable()
		{
			if (!Filtered) return;
			TzRow rw = SelectedRow;
			foreach (TzColumn column in Columns)
				FilterDisable(column);
			SelectedRow = rw;
		}
		public void FilterDisable(string columnName)
		{
			FilterDisable(Columns[columnName]);
		}
		/// <summary>
		/// No-op for a column without a filter.
		/// </summary>
		public virtual void FilterDisable(TzColumn column)
		{
			if (!column.Filtered) return;
			OnFilterDisable(column);
		}
		/// <summary>
		/// Clears one column's filter: the column drops it, the filter row cell gets an empty
		/// TzSearchInfo (marked as a date filter for date picker columns), the open filter editor
		/// is updated if it shows this column, and OnSetFilter then removes the entry and
		/// refilters. EndUpdate is skipped if a handler disposed the grid.
		/// </summary>
		public virtual void OnFilterDisable(TzColumn column)
		{
			this.BeginUpdate();
			try
			{
				TzSearchInfo t_info = this.RowSearch[column].Value as TzSearchInfo;
				this.OnBeforeSetFilter(column, t_info);

				column.DisableFilter();
				t_info = new TzSearchInfo(null, null, null, this.Columns[column.Name].EditControl.GetType() == typeof(TzGridDatePicker), true, false, false);
				// после блокировки поискового контрола не перерисовывается грид - восстанавливаем
				if (column == this._EditingColumn)
					(this.SearchControl as IControlsInfo).Value = t_info;
				RowSearch[column].Value = t_info;
				OnSetFilter(column, t_info);
			}
			finally
			{
				if(!isDisposed)
					this.EndUpdate();
			}
		}

		// перегрузка без параметров Min и Max
		public void Filter(string columnName, object value, bool isEqual,
			bool isInvert, bool isEmpty)
		{
			Filter(Columns[columnName], value, isEqual, isInvert, isEmpty);
		}
		/// <summary>
		/// Applies an exact-value filter, doing nothing when filtering is off or the column is not
		/// in this grid. The filter row cell and open filter editor get the new TzSearchInfo while
		/// lockFiltering is set, so FilterColumn returns false during that write; OnSetFilter then
		/// refilters.
		/// </summary>
		public void Filter(TzColumn column, object value, bool isEqual,
			bool isInvert, bool isEmpty)
		{
			if (!AllowFiltering || column == null || Columns.IndexOf(column) == -1)
				return;
			BeginUpdate();
			TzSearchInfo t_info = this.RowSearch[column].Value as TzSearchInfo;
			this.OnBeforeSetFilter(column, t_info);
			column.SetFilter(value, isEqual, isInvert, isEmpty);
			lockFiltering = true;
			t_info = new TzSearchInfo(GetStringForFilterObject(column, value), null, 
                            null, this.Columns[column.Name].EditControl.GetType() == typeof(TzGridDatePicker), isEqual, isInvert, isEmpty);
			// в фильтре надо видеть колонки с установленными фильтрами
			if (column == this._EditingColumn)
				(this.SearchControl as IControlsInfo).Value = t_info;
			RowSearch[column].Value = t_info;
			lockFiltering = false;
			OnSetFilter(column, t_info);
			EndUpdate(TzGridRedrawObjectType.Rows);
		}
		/// <summary>
		/// Range version of Filter. When lockFiltering is already set, the filter row cell is left
		/// unchanged and only the column and OnSetFilter are updated.
		/// </summary>
		public void Filter(TzColumn column, object minValue, object maxValue,
			bool isEqual, bool isInvert, bool isEmpty)
		{
			if (!AllowFiltering || 
				Columns.IndexOf(column) == -1)
				return;
			BeginUpdate();
			TzSearchInfo t_info = this.RowSearch[column].Value as TzSearchInfo;
			OnBeforeSetFilter(column, t_info);
			column.SetFilter(minValue, maxValue, isEqual, isInvert, isEmpty);
			t_info = new TzSearchInfo(null, GetStringForFilterObject(column, minValue), GetStringForFilterObject(column, maxValue), 
				this.Columns[column.Name].EditControl.GetType() == typeof(TzGridDatePicker), isEqual, isInvert, isEmpty);
			if (!this.lockFiltering)
			{
				this.lockFiltering = true;
				if (column == this._EditingColumn)
					(this.SearchControl as IControlsInfo).Value = t_info;
				RowSearch[column].Value = t_info;
				this.lockFiltering = false;
			}
			OnSetFilter(column, t_info);
			EndUpdate(TzGridRedrawObjectType.Rows);
		}
		/// <summary>
		/// Chooses the overload: isEmpty wins and filters on null, then a single Value, then a
		/// minimum or maximum; with none of them the filter is removed.
		/// </summary>
		public void Filter(TzColumn column, object Value, object minValue, object maxValue,
			bool isEqual, bool isInvert, bool isEmpty)
		{
			if (isEmpty)
				Filter(column, null, isEqual, isInvert, isEmpty);
			else
				if (Value != null)
					Filter(column, Value, isEqual, isInvert, isEmpty);
				else
					if (minValue != null || maxValue != null)
						Filter(column, minValue, maxValue, isEqual, isInvert, isEmpty);
					else
						FilterDisable(column);
		}
		/// <summary>
		/// LockFilter and UnlockFilter give subclasses the same guard FilterRows uses.
		/// </summary>
		protected void LockFilter()
		{
			lockFilter.Lock();
		}
		protected void UnlockFilter()
		{
			lockFilter.Unlock();
		}
		#endregion
		/// <summary>
		/// Lets outside code feed keys through the grid's own key handling.
		/// </summary>
		public bool ProcessKeys(ref Message msg, Keys keyData)
		{
			return ProcessCmdKey(ref msg, keyData);
		}
		/// <summary>
		/// Creates new TzRow of grid data
		/// </summary>
		/// <returns>Created TzRow</returns>
		public TzRow NewRow()
		{
			return new TzRow(RowBuilder);
		}
		/// <summary>
		/// Selects the cell's row and opens the cell's editor; a cell whose row is neither in Rows
		/// nor a special row is ignored. CellActivated is raised only when withEvents is true.
		/// </summary>
		public void ActivateCell(TzCell cell, bool withEvents = false)
		{
			TzRow row = cell.ParentRow;
			if (Rows.Contains(row) ||
				row == rowNew ||
				row == rowSearch)
			{
				SelectedRow = row;
				TzColumn column = Columns[Columns.RealIndex(row.IndexOf(cell))];
				SetControl(column, false);
				if (withEvents)
					OnCellActivated(cell, column);
			}
		}

        protected virtual void OnBeforeCellActivated(TzCell cell, TzColumn column)
        {
            if (BeforeCellActivated != null)
                BeforeCellActivated(cell, column);
        }

        public event CellColumnEventHandler BeforeCellActivated;

        protected virtual void OnCellActivated(TzCell cell, TzColumn column)
        {
            if (CellActivated != null)
                CellActivated(cell, column);
        }

        public event CellColumnEventHandler CellActivated;

        /// <summary>
        /// No range checks are made here.
        /// </summary>
        public void ActivateCell(int rowIndex, string columnName)
		{
			SelectedRow = Rows[rowIndex];
			SetControl(Columns[columnName], false);
		}
		/// <summary>
		/// Raises DeleteMessageShowed first so handlers can adjust args, then asks with an
		/// OK/Cancel box; true means OK.
		/// </summary>
		public virtual bool OnShowDeleteMessage(GridDeleteMessageEventArgs args)
		{
			if (DeleteMessageShowed != null)
				DeleteMessageShowed(args);
			return ShowDeleteMessage(args);
		}
		public bool ShowDeleteMessage(GridDeleteMessageEventArgs args)
		{
			return (MessageBox.Show(this, args.message, args.caption,
				MessageBoxButtons.OKCancel, args.icon) == DialogResult.OK);
		}
		/// <summary>
		/// Returns false without changing anything for a read-only grid, an unknown column, an
		/// index outside Rows or a cell that cannot be edited. Otherwise it opens the cell's
		/// editor, gives the value to the active IControlsInfo control and closes the editor again,
		/// rather than writing the cell directly.
		/// </summary>
		public bool SetCellValue(int rowIndex, string columnName, object value)
		{
			if (ReadOnly || !Columns.Contains(columnName)
				|| rowIndex < 0 || rowIndex >= Rows.Count)
				return false;
			if (!Columns[columnName].AllowEdit || !Rows[rowIndex][columnName].Editable)
				return false;
			ActivateCell(rowIndex, columnName);
			IControlsInfo info = ActiveControl as IControlsInfo;
			if (info != null)
			{
				info.Value = value;
				ControlLostFocus(false);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Same checks as SetCellValue; opens the cell's editor, clicks it when it is a grid
		/// button, and closes it again.
		/// </summary>
		public bool ClickCell(int rowIndex, string columnName)
		{
			if (ReadOnly || !Columns.Contains(columnName)
				|| rowIndex < 0 || rowIndex >= Rows.Count)
				return false;
			if (!Columns[columnName].AllowEdit || !Rows[rowIndex][columnName].Editable)
				return false;
			ActivateCell(rowIndex, columnName);
			if (ActiveControl is IControlsInfo)
			{
				if (ActiveControl is TzGridButton)
					((TzGridButton)ActiveControl).PerformClick();
				ControlLostFocus(false);
				return true;
			}
			return false;
        }
        #endregion
        /// <summary>
        /// Hit test at the current mouse position; col and row are set even when the other is null,
        /// and a cell is returned only when both are found.
        /// </summary>
        public TzCell FindCellByCursorPosition(out TzColumn col, out TzRow row)
        {
            Point posControl = PointToClient(Cursor.Position);
            int X = posControl.X - ClientRectangle.Left;
            int Y = posControl.Y - ClientRectangle.Top;

            col = columnByX(X);
            row = GetRowAt(Y);

            if (null == col || null == row)
                return null;
            else
                return row[col];
        }

        /// <summary>
        /// Inserts at a position in allRows, not in the filtered Rows, and refilters. While usual
        /// filtering is off allRows is not maintained, so it is first rebuilt from the current
        /// Rows.
        /// </summary>
        public void InsertRow(int index, TzRow row)
        {
            if (!this.WithUsualFiltering)
            {
                this.allRows.Clear();
                foreach (TzRow r in this.Rows)
                    this.allRows.Add(r);
            }
            this.allRows.Insert(index, row);
            this.FilterRows();
        }

        /// <summary>
        /// Inserts the rows one after another from index, keeping their order.
        /// </summary>
        public void InsertRows(int index, TzRow[] rows)
        {
            if (!this.WithUsualFiltering)
            {
                this.allRows.Clear();
                foreach (TzRow r in this.Rows)
                    this.allRows.Add(r);
            }
            foreach (TzRow row in rows)
            {
                this.allRows.Insert(index++, row);
            }
            this.FilterRows();
        }

        public bool OnColumns
        {
            get
            {
                return this.onColumns;
            }
        }

        public TzColumn ColumnCurrentActive
        {
            get
            {
                return this.columnCurrentActive;
            }
        }

        /// <summary>
        /// Raised on a right press after the clicked row is selected and before the context menu is
        /// built.
        /// </summary>
        protected virtual void OnBeforeRightMouseClick(MouseEventArgs e)
        {
            if (this.BeforeMouseRightButtonDown != null)
                this.BeforeMouseRightButtonDown(this, e);
        }

        #endregion
        #region EventProcessing
        /// <summary>
        /// Handles presses. It focuses the grid without letting OnEnter select the first row,
        /// records the column under the mouse and whether the press hit the header band, then
        /// handles left presses in the header (sort, drag or resize), left clicks on rows (select,
        /// multi-select or edit), double clicks, and right clicks (select and context menu).
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            int X = e.X - ClientRectangle.Left;
            int Y = e.Y - ClientRectangle.Top;

            if (!Focused && workControl == null)
            {
                lockSelectFirstRow.Lock();
                this.Focus();
                lockSelectFirstRow.Unlock();
            }

            columnCurrentActive = columnByX(X);

            onColumns = false;
            int top = CanSearch ? DefaultRowHeight : 0; 
            // The header band is the row below the filter row when one is shown, else the top row;
            // its edge pixels count as outside.
            if (Y > top && Y < top + DefaultRowHeight)
                onColumns = true;
            toolTip.RemoveAll();
            switch (e.Button)
            {
                case MouseButtons.Left:
                    if (onColumns)
                    {
                        // A press inside a header cell starts DownColumn: releasing sorts, moving
                        // more than 5 pixels starts a column drag.
                        if (columnCurrentActive != null)
                        {
                            _movingPoint.X = e.X;
                            _movingPoint.Y = e.Y;
                            _MState = TzMouseState.DownColumn;
                            _ResizingColumn = columnCurrentActive;
                        }
                        else
                        {
                            // A press between columns, left of the end of the columns, may grab a
                            // border; the press offset from the column's left edge becomes the
                            // starting width and a guide line appears.
                            if (e.X <= ColumnsWidth + 2)
                            {
                                columnCurrentActive = columnBorderByX(X);
                                if (columnCurrentActive != null && columnCurrentActive.AllowResize)
                                {
                                    _MState = TzMouseState.DownBorder;
                                    _SplitterSize = X - ht_ColumnsLeft[columnCurrentActive.Name];
                                    _ResizingColumn = columnCurrentActive;
                                    DrawLines(true, e.X);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!onColumns && e.Clicks == 1)
                        {
                            TzRow clickedRow = GetRowAt(Y);
                            _ResizingColumn = columnCurrentActive;
                            if (workControl != null)
                            {
                                // A click outside the open editor first commits and closes it.
                                if (!workControl.Bounds.Contains(e.X, e.Y))
                                {
                                    bool wasSelectedRow = Rows.Contains(clickedRow);
                                    ControlLostFocus(false);
                                    if (wasSelectedRow && !Rows.Contains(clickedRow))
                                    {
                                        // если грид утратил фокус в результате сохранения записи, важно не пропустить 1-й клик в фильтрованном гриде
                                        return;
                                    }
                                }
                            }
                            TzRow[] selRows = SelectedRows;
                            if (clickedRow != null)
                            {
                                // A plain click, or any click with nothing selected, selects the
                                // row unless BeforeSelectedIndexChanged cancels, clearing a
                                // multi-selection first, and opens an editor when the row and cell
                                // are editable and the cell visible.
                                if (!isCtrlPressed && !isShiftPressed || selRows.Length == 0)
                                {
                                    GridEventArgs args = new GridEventArgs(this);
                                    string columnName = columnCurrentActive == null ? "" : columnCurrentActive.Name;
                                    bool selline = clickedRow != SelectedRow;
                                    if (selline && BeforeSelectedIndexChanged != null)
                                        BeforeSelectedIndexChanged(args, clickedRow, columnName);
                                    if (!args.Cancel)
                                    {
                                        if (selline)
                                        {
                                            if (selRows.Length > 1)
                                            {
                                                BeginUpdate();
                                                foreach (TzRow row in selRows)
                                                    row.Selected = false;
                                                EndUpdate(TzGridRedrawObjectType.Rows);
                                            }
                                            SelectedRow = clickedRow;
                                        }
                                        if (columnCurrentActive != null && SelectedRow != null && SelectedRow.Editable)
                                        {
                                            OnBeforeCellActivated(SelectedRow[columnCurrentActive], columnCurrentActive);
                                            if (SelectedRow[columnCurrentActive].Editable && SelectedRow[columnCurrentActive].Visible)
                                            {
                                                OnCellActivated(SelectedRow[columnCurrentActive], columnCurrentActive);
                                                SetControl(columnCurrentActive, true);
                                            }
                                        }
                                    }
                                    if (DataClicked != null)
                                        DataClicked(clickedRow);
                                }
                                else
                                    if (Rows.IndexOf(clickedRow) != -1 && (selRows.Length != 1 || clickedRow != SelectedRow))
                                {
                                    // Ctrl toggles the clicked row; Shift selects the span from
                                    // the clicked row to the farthest selected row, so with rows 3
                                    // and 5 selected, Shift-clicking row 8 selects 3 to 8. Without
                                    // multi-select any modified click selects just the clicked
                                    // row.
                                    if (AllowMultiSelect)
                                    {
                                        if (isCtrlPressed)
                                            clickedRow.Selected = !clickedRow.Selected;
                                        else
                                            if (isShiftPressed)
                                            {
                                                BeginUpdate();
                                                int minIndex = Rows.IndexOf(clickedRow);
                                                int maxIndex = minIndex;
                                                foreach (TzRow row in selRows)
                                                {
                                                    int c = Rows.IndexOf(row);
                                                    maxIndex = Math.Max(maxIndex, c);
                                                    minIndex = Math.Min(minIndex, c);
                                                }
                                                for (int i = minIndex; i <= maxIndex; i++)
                                                    Rows[i].Selected = true;
                                                EndUpdate(TzGridRedrawObjectType.Rows);
                                            }
                                    }
                                    else
                                    {
                                        BeginUpdate();
                                        foreach (TzRow row in selRows)
                                            row.Selected = false;
                                        clickedRow.Selected = true;
                                        EndUpdate(TzGridRedrawObjectType.Rows);
                                    }
                                }
                            }
                            else
                                if (!isCtrlPressed && !isShiftPressed)
                                    if (selRows.Length != 1)
                                    {
                                        // A plain click on no row clears the selection, unless
                                        // exactly one row is selected, which then stays.
                                        BeginUpdate();
                                        foreach (TzRow row in selRows)
                                            row.Selected = false;
                                        SelectedRow = null;
                                        EndUpdate(TzGridRedrawObjectType.Rows);
                                    }
                            if (!Focused && workControl == null)
                                Focus();
                        }
                        else
                        {
                            // A double click on the data area raises MouseDoubleClicked and skips
                            // the base handler.
                            if (!onColumns && e.Clicks == 2 && e.Y > RowsTop)
                            {
                                OnMouseDoubleClicked(this, EventArgs.Empty);
                                return;
                            }
                        }
                    }
                    break;
                case MouseButtons.Right:
                    // A right click remembers the column under the mouse for the menu's sort and
                    // remove actions and selects the clicked row when it was not selected; a click
                    // on a selected row or on no row only commits the editor.
                    _ResizingColumn = columnByX(X);
                    TzRow clRow = GetRowAt(Y);
                    if (clRow != null && !clRow.Selected)
                    {
                        BeginUpdate();
                        foreach (TzRow row in SelectedRows)
                            row.Selected = false;
                        SelectedRow = clRow;
                        EndUpdate(TzGridRedrawObjectType.Rows);
                    }
                    else
                    {
                        ControlLostFocus(false);
                    }
                    this.OnBeforeRightMouseClick(e);
                    // True when the press lies below the header band; the export items use this
                    // rule.
                    bool onRows = Y >
                        (CanSearch ? DefaultRowHeight : 0) + DefaultRowHeight;
                    TzContextMenuStrip cm = GetContextMenu(clRow, onRows);
                    if (cm != null && cm.Items.Count > 0)
                        cm.Show(PointToScreen(new Point(e.X, e.Y)));
                    break;
            }
            
			base.OnMouseDown(e);
		}
		/// <summary>
		/// Completes gestures: a header press without dragging toggles the sort; a finished resize
		/// applies the new width, or forces a full redraw to erase the guide line when the width is
		/// unchanged; a border press without movement invalidates to erase its guide line.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
            int XX = e.X - ClientRectangle.Left;

			switch(_MState)
			{
				case TzMouseState.DownColumn:
					TzColumn column = columnByX(XX);
					if (column != null)
						if (column.AllowSort)
							Sort(column.Name);
					break;
				case TzMouseState.Move:
					if (_ResizingColumn.Width != _SplitterSize)
						_ResizingColumn.Width = _SplitterSize;
					else
					{
						BeginUpdate();
						EndUpdate();
					}
					Cursor = Cursors.Default;
					_ResizingColumn = null;

					ControlLostFocus(false);
					break;
				case TzMouseState.DownBorder: 
					Invalidate();
					break;
			}
			
			this._MState = TzMouseState.None;
			base.OnMouseUp(e);
		}
		/// <summary>
		/// Updates tooltips and advances gestures: a border press turns into a resize on the first
		/// move, a header press into a column drag after more than 5 pixels of combined horizontal
		/// and vertical movement (3 right and 3 down is 6), and hovering between header columns
		/// shows the split cursor.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

            int XX = e.X - ClientRectangle.Left;
			int YY = e.Y - ClientRectangle.Top;

			int top = CanSearch ? DefaultRowHeight : 0;
			bool isOnColumn = YY > top && YY < top + DefaultRowHeight;

			if (isOnColumn && _MState == TzMouseState.None)
				this._MState = TzMouseState.OnBorder;

			TzColumn column = columnByX(e.X);
			if (isOnColumn && column != null)
			{
				ShowToolTip(column);
			}
			else
			{
				TzRow row = GetRowAt(YY);
				if (column != null && row != null)
				{
					ShowToolTip(row[column], column);
				}
				else
					ShowToolTip(null);
			}

			switch (_MState)
			{
				case TzMouseState.DownBorder: 
					this._MState = TzMouseState.Move;
					break;
				case TzMouseState.DownColumn:
					if (Math.Abs(e.X - _movingPoint.X) + Math.Abs(e.Y - _movingPoint.Y) > 5)
					{
						if (this.AllowDrop)
						{
							_MState = TzMouseState.None;
							TzFieldInfo columnValue;
							// The drag payload carries the column width, but at least 10 pixels.
							if (_ResizingColumn.Width > 10)
								columnValue = new TzFieldInfo(_ResizingColumn.Name,
									_ResizingColumn.Caption,_ResizingColumn.Width, this);
							else
								columnValue = new TzFieldInfo(_ResizingColumn.Name,
									_ResizingColumn.Caption,10, this);
							GridDraw._dxdy.Height = DefaultRowHeight + 2;
							GridDraw._dxdy.Width = _ResizingColumn.Width / 2;

							GridDraw.DrawColumn(_ResizingColumn.Caption, _ResizingColumn.Width);

							this.GridDraw._formColumn.ColRectSize = new Size(_ResizingColumn.Width, 17);
							this.GridDraw._formArrows = new TzFormArrows(this);

							GridDraw._formColumn.SetCoordDrag(
								Control.MousePosition - GridDraw._dxdy);

							GridDraw._formColumn.Show();
							GridDraw._formColumn.BringToFront();
							_ResizingColumn = null;
							ControlLostFocus(false);
							// DoDragDrop blocks until the drop or cancel, so the arrows form can
							// be disposed right after it.
							DoDragDrop(columnValue, DragDropEffects.Move);
							GridDraw._formArrows.Dispose();
						}
					}
					break;
				case TzMouseState.Move:
					// The new width is the mouse x minus the column's left; widths of 10 or less
					// and positions past the client's right edge are ignored.
					int split = XX - ht_ColumnsLeft[_ResizingColumn.Name];
					if (split > 10 && e.X < ClientRectangle.Right)
					{
						_SplitterSize = split;
						DrawLines(false, e.X);
					}
					break;
				case TzMouseState.OnBorder:
					// The split cursor shows only over the header between columns and left of the
					// columns' right end plus 2 pixels; anywhere else the state and cursor reset.
					if (isOnColumn && column == null)
						if (XX > ClientRectangle.Left && XX <= ColumnsWidth - hScrollBar.Value + 2)
						{
							Cursor = Cursors.VSplit;
							return;
						}
					this._MState = TzMouseState.None;
					Cursor = Cursors.Default;
					break;
			}
		}
		
		#region drag-and-drop in grid and from grid
		/// <summary>
		/// Scrolls one row per wheel notch of 120: a delta of -240 moves down 2 rows. Downward
		/// moves stop at the last reachable value, upward ones at 0. Ignored while a focused
		/// TableButtonEdit editor is open.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (this.workControl != null && this.workControl.Focused && this.workControl is TableButtonEdit)
				return;

			int count = vScrollBar.Value - e.Delta / 120;
			if (vScrollBar.Enabled && count >= 0)
				if (count <= vScrollBar.Maximum - vScrollBar.LargeChange + 1 ||
					e.Delta > 0)
					vScrollBar.Value = count;
			base.OnMouseWheel(e);
		}
		/// <summary>
		/// While a column from this grid is dragged over it, finds the insertion point and shows
		/// arrows there: the left half of a visible column inserts before it, the right half after
		/// it, so for a column at x 100 with width 80, x 130 inserts before and x 150 after. Past
		/// all columns it inserts at the end.
		/// </summary>
		protected override void OnDragOver(DragEventArgs drgevent)
		{
			if (this.DesignMode || !this.AllowDrop)
				return;

			if (drgevent.Data.GetDataPresent(typeof(TzFieldInfo))&&
				(drgevent.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo).Grid == this)
			{
				int arrow = 0;
				int right = 0;
				int halfWidth = 0;
				int width = 0;
				bool haveColumn = false;
				Point PointPos = PointToClient(Control.MousePosition);
				foreach(TzColumn column in Columns)
				{
					if (column.Visible)
					{
						right = ht_ColumnsLeft[column.Name];
						halfWidth = right + column.Width / 2;
						width = right + column.Width;
						if (PointPos.X >= right && PointPos.X <= halfWidth)
						{
							haveColumn = true;
							_NDDEndColumn = Columns.IndexOf(column);
							break;
						}
						else
							if (PointPos.X >= halfWidth && PointPos.X <= width)
							{
								haveColumn = true;
								_NDDEndColumn = Columns.IndexOf(column) + 1;
								break;
							}
					}
				}
				if (!haveColumn)
					if (PointPos.X > width)
						_NDDEndColumn = Columns.Count;
				if (_NDDEndColumn < Columns.Count)
					arrow = ht_ColumnsLeft[Columns[_NDDEndColumn].Name];
				else
					arrow = ht_ColumnsLeft[Columns[_NDDEndColumn - 1].Name] + Columns[_NDDEndColumn - 1].Width;
				// The arrows and the move effect only appear left of the vertical scrollbar.
				if (arrow < Width - vScrollBar.Width)
				{
					TzFieldInfo field = drgevent.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo;
					if (field != null && Columns.Contains(Columns[field.Name]))
					{
						drgevent.Effect = DragDropEffects.Move;/* Possible to move field */
						if (!GridDraw._formArrows.Visible)
						{
							GridDraw._formArrows.Show();
						}
					}
				}
				else
				{
					GridDraw._formArrows.Hide();
				}
				// The arrows sit 12 pixels above the header top, moved down one row when the
				// filter row is shown.
				int correct = -12;
				if (CanSearch)
					correct += DefaultRowHeight;
				GridDraw._formArrows.SetCoordArrows(this.PointToScreen(new Point(arrow - 5,correct)));
			}
			else
				base.OnDragOver(drgevent);
		}
		/// <summary>
		/// Drops a dragged column at _NDDEndColumn; a hidden column is shown with its width
		/// restored first. IsMoved tells the drag source the move happened.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			if (this.DesignMode || !this.AllowDrop)
				return;

			if (drgevent.Data.GetDataPresent(typeof(TzFieldInfo)))
			{
				TzFieldInfo info = drgevent.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo;
				if (info != null)
				if (_NDDEndColumn != -1)
				{
					this.BeginUpdate();
					try
					{
						info.IsMoved = true;
						string columnName = info.Name;
						TzColumn column = Columns[columnName];
						int OldColumnIndex = Columns.IndexOf(column);
						if (!column.Visible)
						{
							column.RestoreWidth();
							column.Visible = true;
						}
						Columns.ChangePlace(OldColumnIndex, this._NDDEndColumn);
						this.OnColumnsPlaceChanged();
						ControlLostFocus(false);
					}
					finally
					{
						this.EndUpdate(TzGridRedrawObjectType.All);
					}
				}
			}
			else
				base.OnDragDrop(drgevent);
		}
        /// <summary>
        /// The arrows stay visible when the pointer left the grid for the arrows form itself.
        /// </summary>
        protected override void OnDragLeave(EventArgs e)
        {
            if (this.DesignMode || !this.AllowDrop)
                return;

            if (GridDraw._formArrows.Region != null && !GridDraw._formArrows.Region.IsVisible(Control.MousePosition))
            {
                GridDraw._formArrows.Hide();
            }
            base.OnDragLeave(e);
        }
        protected override void OnDragEnter(DragEventArgs drgevent)
		{
			if (this.DesignMode || !this.AllowDrop)
				return;

			if (drgevent.Data.GetDataPresent(typeof(TzFieldInfo))&&
				(drgevent.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo).Grid == this)
			{
				GridDraw._formArrows.Show();
			}
			base.OnDragEnter(drgevent);
		}
		/// <summary>
		/// Ends the drag visuals when the drag stops, and otherwise keeps the floating column under
		/// the mouse, offset by _dxdy.
		/// </summary>
		protected override void OnQueryContinueDrag(QueryContinueDragEventArgs qcdevent)
		{
			if (this.DesignMode || !this.AllowDrop)
				return;

			if (qcdevent.Action != DragAction.Continue)
			{
				GridDraw._formColumn.Hide();
				if (GridDraw != null)
				if (GridDraw._formArrows != null)
				if (GridDraw._formArrows.Region != null)
					if (!GridDraw._formArrows.Region.IsVisible(Control.MousePosition))
					{
						GridDraw._formArrows.Hide();
						return;
					}
			}
			else
			{
				GridDraw._formColumn.SetCoordDrag(
					Control.MousePosition - GridDraw._dxdy);
			}
		}
		#endregion
		/// <summary>
		/// SetSelectAllLocation does nothing before isLoaded is set, so the header checkbox is
		/// first placed here.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.isLoaded = true;
            this.SetSelectAllLocation();
		}
		/// <summary>
		/// Becoming visible rebuilds layout and the buffer unless an update is in progress.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible && updateLock.Unlocked)
			{
				BeginUpdate();
				OnResize(EventArgs.Empty);
				EndUpdate(TzGridRedrawObjectType.All);
			}
		}
		/// <summary>
		/// Skipped while refreshing; EndRefresh calls it again afterwards.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			if (refreshLock.Locked)
				return;
			base.OnResize(e);
			OnResizeCore();
		}
		/// <summary>
		/// Lays out the control: border offset 0 or 1, scrollbars at the right and bottom edges,
		/// client width without the vertical bar (a 300-pixel grid with a border and a 17-pixel bar
		/// gets 300-17-2 = 281). The editor is closed since its position no longer matches.
		/// ResizeHor must run before hScrollBar_VisibleChanged, which derives the height from
		/// whether the horizontal bar is now shown; the buffer is then rebuilt at the new size and
		/// redrawn.
		/// </summary>
		private void OnResizeCore()
		{
			BeginUpdate();
			int i = 0;
			if (BorderStyle != BorderStyle.None)
				i = 1;
			this.vScrollBar.Location = new Point(Width - vScrollBar.Width - i, i);
			this.vScrollBar.Height = Height - 2 * i;
			this.hScrollBar.Location = new Point(i, Height - hScrollBar.Height - i);
			this.hScrollBar.Width = Width - vScrollBar.Width - 2 * i;
			clientRectangle.X = clientRectangle.Y = i;
			clientRectangle.Width = Width - this.vScrollBar.Width - 2 * i;
			if (clientRectangle.Width < 1)
				clientRectangle.Width = 1;
			ControlLostFocus(false);
			ResizeHor();
			hScrollBar_VisibleChanged(null, EventArgs.Empty);
			if (t_bitmap != null)
			{
				t_bitmap.Dispose();
				t_bitmap = null;
			}
			if (t_graphics != null)
			{
				t_graphics.Dispose();
				t_graphics = null;
			}
			t_bitmap = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
			t_graphics = Graphics.FromImage(t_bitmap);
			EndUpdate(TzGridRedrawObjectType.All);
		}
		/// <summary>
		/// Entering restores the focused selection color and, when SelectRowOnFocus is set and
		/// nothing is selected, selects the first row, unless the focus comes from a mouse press.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			SelectedRowColor = defSelectedRowColor;
			base.OnEnter(e);
            if (this.SelectRowOnFocus && lockSelectFirstRow.Unlocked && SelectedRow == null && Rows != null && Rows.Count > 0)
            {
                SelectedRow = Rows[0];
            }
        }
		/// <summary>
		/// The Ctrl and Shift flags drive multi-selection in OnMouseDown; they are set only while
		/// the grid itself has focus and cleared on any key up, leave or focus loss.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (Focused)
			{
				if (e.Control)
				{
					isCtrlPressed = true;
				}
				else
					if (e.Shift)
					{
						isShiftPressed = true;
					}
			}
			base.OnKeyDown(e);
		}
		protected override void OnKeyUp(KeyEventArgs e)
		{
			isCtrlPressed = false;
			isShiftPressed = false;
			base.OnKeyUp(e);
		}
		/// <summary>
		/// Grid keyboard handling before normal key processing; returning true consumes the key,
		/// while break passes it on to the base class.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			TzRow selRow = SelectedRow;
			TzRowCollection currRows = Rows;
			int rowsCount = currRows.Count;
			switch (keyData)
			{
				case Keys.Enter:
					editedAfterPressEnter = true;
					// With an editor open, Enter commits it and is consumed, except for
					// TzGridTreeViewControl editors, whose Enter also goes on to normal
					// processing.
					if (workControl != null)
					{
                        bool skip = workControl.GetType() == typeof(TzGridTreeViewControl);

                        this.ControlLostFocus(false);

						if (!skip)
							return true;
					}
					else
					{
						// Without an editor, Enter on the new row creates the row; on an editable
						// data row it opens the first column, scrolling fully left first.
						if (selRow == rowNew)
						{
							RaiseNewRow();
							return true;
						}
						else
							if (selRow != null && workControl == null &&
								selRow.Editable && ActivateFirstCellOnEnter)
							{
								if (hScrollBar.Visible)
									hScrollBar.Value = 0;
								SetControl(Columns[0], false);
							}
						editedAfterPressEnter = false;
					}
					break;
				case Keys.Escape:
					if (workControl != null)
					{
						// Escape marks the edit as cancelled so ControlLostFocus skips the commit,
						// then closes the editor.
						isEscapeClicked = true;
						ControlLostFocus(false);
						Focus();
						return true;
					}
					else
					{
						// Without an editor, Escape reduces a multi-selection to the current row.
						if (SelectedRows.Length > 1)
						{
							BeginUpdate();
							foreach (TzRow row in SelectedRows)
								if (row != SelectedRow)
									row.Selected = false;
							EndUpdate(TzGridRedrawObjectType.Rows);
						}
					}
					break;
				case Keys.Delete:
				// Delete with or without Shift or Ctrl deletes the selected rows when no editor is open.
				case Keys.Delete | Keys.Shift:
				case Keys.Delete | Keys.Control:
					if (workControl == null)
						RemoveRows();
					break;
                case Keys.Tab | Keys.Shift:
                    if (this.workControl != null)
                    {
                        this.FindPreviousCell();
                        return true;
                    }

                    break;
				case Keys.Tab:
					if (workControl != null)
					{
						FindNextCell();
						return true;
					}
					break;
				// Up moves the selection and reopens the edited column there. When the selection
				// is not a data row (nothing, the new row or the filter row) the index is taken as
				// the row count, so Up picks the last data row: with 10 rows it selects row 9. At
				// the top of the buffer in virtual mode it scrolls one row instead.
				case Keys.Up:
				{
					int rowIndex = currRows.IndexOf(selRow); 
					if (rowIndex == -1) rowIndex = rowsCount; //для обеспечения переключения между gridLookUpEdit
					if (rowIndex > 0)
					{
						TzColumn column = _EditingColumn;
						if (column != null) ControlLostFocus(false);
						SelectedRow = currRows[rowIndex - 1];
						if (column != null) SetControl(column, false);
					}
					else
						if (VirtualMode && vScrollBar.Value > 0)
							vScrollBar.Value--;
					return true;
				}
				// Down from no data row gives index -1 and selects row 0; at the last row, virtual
				// mode scrolls while rows remain below.
				case Keys.Down:
				{
					int rowIndex = currRows.IndexOf(selRow);
					if (rowIndex != rowsCount - 1)
					{
						TzColumn column = _EditingColumn; 
						if (column != null) ControlLostFocus(false);
						SelectedRow = currRows[rowIndex + 1];
						if (column != null) SetControl(column, false);
					}
					else
						if (VirtualMode &&
							vScrollBar.Value + VisibleRowsCount - 1 <
							vScrollBar.Maximum)
							vScrollBar.Value++;
					return true;
				}
				// Moves a page of VisibleRowsCount rows: with 8 rows visible, row 5 goes to 13;
				// past the end it stops at the last row, or in virtual mode scrolls the buffer
				// instead.
				case Keys.PageDown:
					if (Rows.Contains(selRow))
					{
						if (_EditingColumn != null) ControlLostFocus(false);
						int rowIndex = currRows.IndexOf(selRow) + VisibleRowsCount;
						if (rowIndex > currRows.Count - 1)
						{
							if (VirtualMode &&
								vScrollBar.Value + VisibleRowsCount < RowsCount)
							{
								vScrollBar.Value = Math.Min(vScrollBar.Value + visibleRows.IndexOf(selRow) + 1, vScrollBar.Maximum - vScrollBar.LargeChange + 1);
								return true;
							}
							rowIndex = currRows.Count - 1;
						}
						SelectedRow = currRows[rowIndex];
					}
					return true;
				// Mirror of PageDown; before row 0 it stops at 0, or in virtual mode scrolls back
				// a page when enough scroll room remains.
				case Keys.PageUp:
					if (Rows.Contains(selRow))
					{
						if (_EditingColumn != null)  ControlLostFocus(false);
						int rowIndex = currRows.IndexOf(selRow) - VisibleRowsCount;
						if (rowIndex < 0)
						{
							if (VirtualMode && vScrollBar.Value > VisibleRowsCount)
							{
								vScrollBar.Value -= VisibleRowsCount - visibleRows.IndexOf(selRow);
								return true;
							}
							rowIndex = 0;
						}
						SelectedRow = currRows[rowIndex];
					}
					return true;
				// Ctrl+Home and Ctrl+End select the first or last row; in virtual mode with the
				// bar away from that end they scroll there first, and a second press selects.
				case Keys.Home | Keys.Control:
					if (Rows.Contains(selRow))
					{
						if (workControl != null) ControlLostFocus(false);
						if (!VirtualMode || !vScrollBar.Enabled || vScrollBar.Value == 0)
							SelectedRow = Rows[0];
						else
							vScrollBar.Value = 0;
						return true;
					}
					break;
				case Keys.End | Keys.Control:
					if (Rows.Contains(selRow))
					{
						if (workControl != null) ControlLostFocus(false);
						if (!VirtualMode || !vScrollBar.Enabled ||
							vScrollBar.Value == vScrollBar.Maximum - vScrollBar.LargeChange + 1)
							SelectedRow = Rows[Rows.Count - 1];
						else
							vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
						return true;
					}
					break;
				// The menu key acts as a right click at the mouse position when the mouse is over
				// the client area.
				case Keys.Apps:
					Point screenPos = PointToScreen(Point.Empty);
					Rectangle temp = new Rectangle(clientRectangle.Location, clientRectangle.Size);
					temp.Offset(screenPos);
					if (temp.Contains(Control.MousePosition))
					{
						Point pos = PointToClient(Control.MousePosition);
						MouseEventArgs args = new MouseEventArgs(MouseButtons.Right, 1, pos.X, pos.Y, 0);
						OnMouseDown(args);
					}
					break;
				// Copies the selected rows as tab-separated values of the visible columns, one
				// line per row, each value formatted by its editor and trimmed.
				case Keys.Control | Keys.C:
				case Keys.Control | Keys.Insert:
					if (workControl == null)
					{
						TzRow[] selectedRows = SelectedRows;
						ArrayList cols = new ArrayList();
						foreach (TzColumn column in Columns)
							if (column.Visible)
								cols.Add(column);
						StringBuilder buf = new StringBuilder();
						foreach (TzRow row in selectedRows)
						{
							foreach (TzColumn column in cols)
							{
								// копируем данные так, как они выводятся в Excel
								string str = column.IEditInfo.TextValue(row[column].Value ?? string.Empty).Trim() + "\t";
								buf.Append(str);
							}
							buf.Append(Environment.NewLine);
						}
						TzWindowsUtils.SetClipboardText(buf.ToString());

						return true;
					}
					break;
				// Ctrl+A selects every buffered row outside virtual mode, and only the rows on
				// screen in virtual mode.
				case Keys.Control | Keys.A:
					if (workControl == null)
					{
						BeginUpdate();
						bool virtMode = VirtualMode;
						foreach (TzRow row in Rows)
							row.Selected = virtMode ? visibleRows.Contains(row) : true;
						EndUpdate(TzGridRedrawObjectType.Rows);
					}
					break;
				case Keys.Control | Keys.E:
                    this.itemExportExcel_All.PerformClick();
					return true;
				// Shift with an arrow is consumed when no editor is open, so it neither moves the
				// selection nor scrolls.
				case Keys.Left | Keys.Shift:
				case Keys.Up | Keys.Shift:
				case Keys.Right | Keys.Shift:
				case Keys.Down | Keys.Shift:
					if (workControl == null)
						return true;
					break;
				case Keys.Right:
					if (workControl == null && hScrollBar.Enabled)
					{
						if (hScrollBar.Value + hScrollBar.LargeChange < hScrollBar.Maximum)
							hScrollBar.Value++;
						return true;
					}
					break;
				case Keys.Left:
					if (workControl == null && hScrollBar.Enabled)
					{
						if (hScrollBar.Value > 0)
							hScrollBar.Value--;
						return true;
					}
					break;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			BeginUpdate();
			ResizeHor();
			ResizeVert();
			EndUpdate(TzGridRedrawObjectType.All);
			base.OnEnabledChanged(e);
		}
		protected override void OnLeave(EventArgs e)
		{
			isShiftPressed = false;
			isCtrlPressed = false;
			if (workControl != null)
			{
				ControlLostFocus(true, false);
			}
			SelectedRowColor = UnFocusedSelectedColor;
			base.OnLeave(e);
		}
		protected override void OnLostFocus(EventArgs e)
		{
			isShiftPressed = false;
			isCtrlPressed = false;
			if (_gridDraw != null)
			if (GridDraw.StartDD)
			{
				GridDraw.StartDD = false;
				QueryContinueDragEventArgs qcdea = new QueryContinueDragEventArgs(0,false,DragAction.Cancel);
				OnQueryContinueDrag(qcdea);
			}
			base.OnLostFocus(e);
		}
		protected override void OnBackColorChanged(EventArgs e)
		{
			BeginUpdate();
			EndUpdate(TzGridRedrawObjectType.All);
			base.OnBackColorChanged(e);
		}
		protected override void OnForeColorChanged(EventArgs e)
		{
			BeginUpdate();
			EndUpdate(TzGridRedrawObjectType.All);
			base.OnForeColorChanged(e);
		}
		/// <summary>
		/// Регистрация парной подписки при смене родителя
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			if (this.ConfigActive)
			{
				if (this.Parent != null)
					LoadConfig();
				else
					if (!this.Disposing)
						this.SaveConfig();
			}
			base.OnParentChanged(e);
			if (this.Parent != null)
			{
				this.Parent_ParentChanged(this.Parent, EventArgs.Empty);
			}
			else
				if (this.parentForm != null)
				{
					this.parentForm.LocationChanged -= new System.EventHandler(this.form_LocationChanged);
					this.parentForm = null;
				}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DoneControl();
			base.Dispose(disposing);
		}
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new TzGridAccessible(this);
        }
        #region Activation control
        /// <summary>
		/// Activates editString control in cell
		/// </summary>
		private void SetControl(TzColumn column, bool fromMouseClick)
		{
			TzRow selRow = SelectedRow;
			if (selRow != null)
			{
				if (!ReadOnly && column.AllowEdit
					|| 
					SelectedRow == rowSearch && column.AllowFiltering)
				{
					if (selRow[column].Editable)
					{
						CheckFutureColumnLeft(column);
						int deltaBorder = BorderStyle != BorderStyle.None ? 1 : 0;
						int editShift = BorderStyle != BorderStyle.None ? 1 : 0;
						
						ControlLostFocus(false);
						_EditingColumn = column;
						activeCell = selRow[column];
						TzSearchType type = TzSearchType.Text;
						if (column.EditControl is TzGridCheckBox ||
							column.EditControl is TzGridCheckBoxControl ||
							column.EditControl is TzGridRadioButton ||
							column.EditControl is TzGridBooleanPictureButton)
							type = TzSearchType.CheckBox;
						else if (column.EditControl is TableButtonEdit ||
							column.EditControl is TzGridComboBox)
							type = TzSearchType.ComboBox;
						else if (column.EditControl is TzPersonRoleControl)
                            type = TzSearchType.PersonRole;
						int editAddMinus = 0;
						int rowTop = 0;
						int editheight = DefaultRowHeight + 3;
						//if row is not new
						if (Rows.Contains(SelectedRow))
						{
							rowTop = RowsTop + visibleRows.IndexOf(SelectedRow) * DefaultRowHeight + 1;
						}
						else
							if (SelectedRow == rowNew)
							{
								rowTop = RowNewTop;
							}
							else if (SelectedRow == rowSearch)
							{
								if (type == TzSearchType.CheckBox)
								{
									editAddMinus = 1;
								}
								else
								{
									editShift = -1;
								}
							}
						if (type == TzSearchType.Text)
						{
							editShift -= 1;
							editheight -= 2;
						}
						else
							if (type == TzSearchType.CheckBox)
							{
								editAddMinus = 1;
								editheight -= 4;
								editShift += 2;
							}
							else
								if (type == TzSearchType.ComboBox)
								{
									//if not row is visible
									if (SelectedRow == rowSearch || SelectedRow == rowNew)
									{
										editheight -= 1;
										editShift -= 2;
									}
									else
									//if row is visible
									{
										editShift -= 4;
										editheight += 4;
									}
								}
						Point p =
							new Point(ht_ColumnsLeft[column.Name] + deltaBorder, rowTop + editShift);
						Size s = new Size(column.Width + editAddMinus + 2, editheight);
						Control ctrlToSelect;
						if (selRow != this.RowSearch)
							ctrlToSelect = column.EditControl;
						else
						{
							// для комбобокса из lookup таблицы
							this.searchControl.SearchType = type;
							this.searchControl.EditReadOnly = column.SearchEntryEnabled;
							ctrlToSelect = this.SearchControl;
						}
						if(ctrlToSelect.Focused)
							this.Focus();// нужно чтобы текущий контрол получил фокус до нажатия searchControl-а
						SetActiveControl(ctrlToSelect,
							p,
							s,
							activeCell,
							Font,
							fromMouseClick);
					}
				}
			}
		}
		private void SetActiveControl(Control control, Point location, Size size,
			TzCell cell, Font font, bool fromMouseClick)
		{
			//hosting is used for reducing control size
			//It occurs because ActiveControl.Bounds won't work correctly and make
			//unneeded DoubleClick
			_panelWorkControl.Visible = false;
			this._panelWorkControl.Location = location;
			this._panelWorkControl.Size = size;
			control.Size = size;
			_panelWorkControl.Controls.Clear();
			_panelWorkControl.Controls.Add(control);
			_EditingRow = SelectedRow;
			WorkControl = control;
			IControlsInfo IEditInfo = control as IControlsInfo;
			if (IEditInfo != null)
			{
                GridEventArgs bargs = new GridEventArgs(this);
                this.OnBeforeRowEditing(bargs, _EditingRow, _EditingColumn.Name);

                IEditInfo.Value = cell.Value;
				temp_cancel = cell.Value;
				if (!control.Font.Equals(font))
					control.Font = font;
				IEditInfo.ValueChanged += new EventHandler(info_ValueChanged);
				if (control is TzGridPicture || control is TzGridPictureButton)
				{
					Image cellImage = null;
					if (activeCell.Value is Icon)
						cellImage = (activeCell.Value as Icon).ToBitmap();
					else
						if (activeCell.Value is Image)
							cellImage = activeCell.Value as Image;
					if (cellImage != null)
					{
						if (control is TzGridPicture)
						{
							TzGridPicture cont = control as TzGridPicture;
							if (cont.Image != cellImage)
							{
								_restoreImage = true;
								_savedImage = cont.Image;
								cont.Image = cellImage;
							}
						}
						else
							if (control is TzGridPictureButton)
							{
								TzGridPictureButton cont = control as TzGridPictureButton;
								if (cont.Image != cellImage)
								{
									_restoreImage = true;
									_savedImage = cont.Image;
									cont.Image = cellImage;
								}
							}
					}
				}
				_panelWorkControl.Visible = true;
				_panelWorkControl.Focus();
				_panelWorkControl.BringToFront();
				control.Visible = true;
				control.Select();
			}

			if (!(control is TableButtonEdit))
			{
                object val = IEditInfo.Value;
				IntPtr handle = control.Handle;
				IEnulateControlsInfo info = control as IEnulateControlsInfo;
				if (info != null)
					handle = info.EmulateClickHandle; // get the windows handle of control (can be different from visual representation)
                if (val == null || IEditInfo.EmulateMouseClick && fromMouseClick)
					NativeWindowMethods.GenerateButtonClick(Point.Empty, handle);
			}
		}
		/// <summary>
		/// Clears all editing flags and hides controls
		/// </summary>
		public void ControlLostFocus(bool isLast, bool toFocus = true)
		{
			if (workControl != null)
			{
                IControlsInfo info = workControl as IControlsInfo;
				if (info != null)
				{
					if (!this.isEscapeClicked && info.GenerateValueChangedOnLeaving)
					    info_ValueChanged(workControl, EventArgs.Empty); //raising event if changes not occured
					else
						isEscapeClicked = false;
                    info.ValueChanged -= info_ValueChanged;
				}
				if (_EditingColumn != null)
					OnCellEndEdit(_EditingRow, _EditingColumn.Name);
				_EditingColumn = null;
				_EditingRow = null;
				if (!isLast & toFocus) Focus();
				if (workControl != null)
				{
					if (_restoreImage)
					{
						if (workControl is TzGridPicture)
							(workControl as TzGridPicture).Image = _savedImage;
						else
							if (workControl is TzGridPictureButton)
								(workControl as TzGridPictureButton).Image = _savedImage;
						_savedImage = null;
						_restoreImage = false;
					}
					_panelWorkControl.Visible = false;
					workControl.Visible = false;
					workControl = null;
				}
				activeCell = null;
			}
		}
		/// <summary>
		/// Update Drawing Information on Edit Value Change.
		/// </summary>
		private void info_ValueChanged(object sender, EventArgs e)
		{
			if (activeCell != null && SelectedRow != null && activeCell.ParentRow == SelectedRow && !activeCell.ReadOnly)
			{
				BeginUpdate();
				try
				{
					object res = (workControl as IControlsInfo).Value;
					bool changed = false;

					// для строки фильтров пустое значение заменяется пустым фильтром
					if (SelectedRow == RowSearch)
					{
						if (res == null || res.ToString().Equals(string.Empty))
						{
							res = new TzSearchInfo(null, null, null, false, true, false, false);
						}
					}

					if ((res == null && activeCell.Value != null) || 
						(res != null && !res.Equals(activeCell.Value)))
					{
						object oldValue = activeCell.Value;
						activeCell.Value = res;//setting new cell value
						changed = true;
						GridEventArgs args;
						if (SelectedRow == RowNew && _EditingColumn != null)
						{
							args = new GridEventArgs(this);
							OnBeforeNewRowEdited(args, SelectedRow, _EditingColumn.Name);
							if (args.Cancel && activeCell != null)
							{
								activeCell.Value = temp_cancel;
								changed = false;
								OnCancelledRowEdited(SelectedRow, _EditingColumn.Name);
							}
						}
						if (Rows.Contains(SelectedRow) && _EditingColumn != null)
						{
							args = new GridEventArgs(this);
							OnBeforeRowEdited(args, SelectedRow, _EditingColumn.Name);
							if (args.Cancel && activeCell != null)
							{
								activeCell.Value = temp_cancel;
								changed = false;
								OnCancelledRowEdited(SelectedRow, _EditingColumn.Name);
							}
						}
						else
							if (SelectedRow == RowSearch
								&& oldValue != activeCell.Value
								&& (activeCell.Value == null || oldValue == null ||
								!activeCell.Value.ToString().Equals(oldValue.ToString())))
							{
								if (FilterColumn(_EditingColumn, searchControl.Value.ToString()) == false)
								{
									activeCell.Value = temp_cancel;
								}
							}
						if (changed && activeCell != null)
						{
							BeginUpdate();
							_RedrawList.Add(activeCell);
							EndUpdate(TzGridRedrawObjectType.Cell);
							OnAfterRowEdited(SelectedRow, _EditingColumn.Name);
							OnDataChanged(this, EventArgs.Empty);
						}
						if (_EditingColumn != null)
							if ((_EditingColumn.EditControl is TzGridComboBox || _EditingColumn.EditControl is TzGridCheckBox) )
							if (SelectedRow != RowSearch) // нельзя записывать значение в таблицу из комбобокс
								ControlLostFocus(true);
					}
				}
				finally
				{
					this.EndUpdate(); // не видны новые строки. приходится обновлять полностью
					this.Cursor = Cursors.Default;
				}
			}
		}

        private void _activeCell_VisibleEditableChanged(object sender, EventArgs e)
        {
            TzCell cell = (TzCell)sender;
            if (!cell.Visible || !cell.Editable)
                ControlLostFocus(false);
        }
		#endregion
		private void hScrollBar_LostFocus(object sender, EventArgs e)
		{
			OnKeyUp(new KeyEventArgs(Keys.Scroll));
		}
		private void vScrollBar_Leave(object sender, EventArgs e)
		{
			OnKeyUp(new KeyEventArgs(Keys.Scroll));
		}
		private void vScrollBar_MouseEnter(object sender, EventArgs e)
		{
			if (this.Cursor != Cursors.Default)
				Cursor = Cursors.Default;
		}
    #endregion
        #region "Export Excel"
        protected virtual bool BeforeExportAllRowsToExcelOrCSV(bool isCSV)
        {
            return false;
        }

        protected virtual void AfterExportAllRowsToExcelOrCSV()
        { }
        private void itemExportExcel_OnItemClick(object sender, EventArgs e)
        {
            bool justSelected = (TzMenuItem)sender == this.itemExportExcel_Selected;
            this.ExportToExcel(justSelected, true);
        }

        private void itemExportCSV_OnItemClick(object sender, EventArgs e)
        {
            bool justSelected = (TzMenuItem)sender == this.itemExportCSV_Selected;
            this.ExportToCSV(justSelected, true);
        }
        #endregion
        #region " Context menu & Field Chooser &Sort actions "
        /// <summary>
        /// Menu Item Click
        /// </summary>
        private void FieldChooser_Click(object sender, EventArgs e)
        {
            if (this.FieldChooser == null)
            {
                this.FieldChooser = new TzFieldChooser(this, GridDraw);
                this.FieldChooser.Name = this.Name + "_FieldChooser";
                this.FindForm().AddOwnedForm(this.FieldChooser);
            }

            this.FieldChooser.ListBox.Clear();

            for (int i = 0; i < Columns.Count; i++)
            {
                if (!Columns[i].Visible)
                    if (Columns[i].Width > 100)
                        this.FieldChooser.ListBox.AddField(new TzFieldInfo(Columns[i].Name, Columns[i].Caption, Columns[i].Width, this));
                    else
                        this.FieldChooser.ListBox.AddField(new TzFieldInfo(Columns[i].Name, Columns[i].Caption, 100, this));
            }
            this.FieldChooser.Show(this.PointToScreen(new Point(15, 15)));
            this.FieldChooser.Closing += this.FieldChooser_Closing;
        }

        private void itemSortUp_Click(object sender, EventArgs e)
        {
            this.Sort(this._ResizingColumn.Name, SortOrder.Ascending);
        }
        private void itemSortDown_Click(object sender, EventArgs e)
        {
            this.Sort(this._ResizingColumn.Name, SortOrder.Descending);
        }

        private void itemRemoveColumn_Click(object sender, EventArgs e)
        {
            if (this.FieldChooser != null)
            {
                this.FieldChooser.ListBox.AddField(new TzFieldInfo(this._ResizingColumn.Name, this._ResizingColumn.Caption, this._ResizingColumn.Width, this));
            }
            this._ResizingColumn.Visible = false;
        }

        private void itemDelete_OnItemClick(object sender, EventArgs e)
        {
            this.RemoveRows();
        }

        private void itemCopyCellValue_OnItemClick(object sender, EventArgs e)
        {
            if (this.SelectedRows.Length != 1 || this.ColumnCurrentActive == null)
                return;
            object value = this.SelectedRows[0][this.ColumnCurrentActive].Value;
            if (value != null && !Convert.IsDBNull(value) && !(value is string && (string)value == string.Empty))
            {
                Clipboard.SetText(value.ToString());
            }
            else
                Clipboard.Clear();
        }
        #endregion
        #region Context menu

        private List<ToolStripItem> MenuItems = new List<ToolStripItem>();

        private void RestoreMenuItems()
        {
            this.cm_Columns.Items.Clear();
            foreach (ToolStripItem item in MenuItems)
                this.cm_Columns.Items.Add(item);
        }

        private void ReHashMenuItems()
        {
            MenuItems.Clear();
            foreach (ToolStripItem item in this.cm_Columns.Items)
            {
                MenuItems.Add(item);
            }
        }

        public void AddMenuItem(ToolStripItem item, TzContextMenuItemEnabled menuEnabled, TzMenuItem parentItem = null)
        {
            RestoreMenuItems();
            int n_index = 0;
            if (parentItem != null)
            {
                n_index = cm_Columns.Items.IndexOf(parentItem) + 1;
            }

            if (!isUserMenu)
            {
                ToolStripSeparator spr = new ToolStripSeparator();
                this.cm_Columns.Items.Insert(n_index, spr);
                isUserMenu = true;
            }
            this.cm_Columns.Items.Insert(n_index, item);
            this.ht_ContextMenu.Add(item, menuEnabled);

            ReHashMenuItems();
        }

        public void AddMenuItemToBottom(ToolStripItem item, TzContextMenuItemEnabled menuEnabled, bool withSplitter = false)
        {
            RestoreMenuItems();
            if (withSplitter)
            {
                ToolStripSeparator spr = new ToolStripSeparator();
                this.cm_Columns.Items.Add(spr);
                isUserMenu = true;
            }
            this.cm_Columns.Items.Add(item);
            this.ht_ContextMenu.Add(item, menuEnabled);

            ReHashMenuItems();
        }

        public TzMenuItem RemoveMenuItemExcelExport()
        {
            RestoreMenuItems();
            if (this.cm_Columns.Items.Contains(this.itemExportExcel))
            {
                this.cm_Columns.Items.Remove(this.itemExportExcel);
                ReHashMenuItems();
                return this.itemExportExcel;
            }
            return null;
        }

        public TzMenuItem RemoveMenuItemCSVExport()
        {
            RestoreMenuItems();
            if (this.cm_Columns.Items.Contains(this.itemExportCSV))
            {
                this.cm_Columns.Items.Remove(this.itemExportCSV);
                ReHashMenuItems();
                return this.itemExportCSV;
            }
            return null;
        }

        public TzMenuItem RemoveMenuItemCopyCellValue()
        {
            RestoreMenuItems();
            if (this.cm_Columns.Items.Contains(this.itemCopyCellValue))
            {
                this.cm_Columns.Items.Remove(this.itemCopyCellValue);
                ReHashMenuItems();
                return this.itemCopyCellValue;
            }
            return null;
        }
        #endregion

        #region FieldChooser
        protected virtual void OnFieldChooserClosed()
        {

        }

        private void FieldChooser_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.FieldChooser.Closing -= this.FieldChooser_Closing;
            this.OnFieldChooserClosed();
        }
        #endregion

        #region Localization
        private void t_DeleteCaption_LocalizeString(object sender,
			TzLocalizeEventArgs args)
		{
		}
		private void t_DeleteMessage_LocalizeString(object sender,
			TzLocalizeEventArgs args)
		{
		}
		private void TzLocalization_BeginLocalization(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				NullEventHandler d = new NullEventHandler(BeginUpdate);
				Invoke(d);
			}
			else BeginUpdate();
		}
		private void TzLocalization_EndLocalization(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				NullEventHandler d = new NullEventHandler(EndUpdate);
				Invoke(d);
			}
			else EndUpdate();
		}
		#endregion
		#region Events from inner classes
		protected virtual void OnColumnSorted(TzColumn column)
		{
			foreach(TzColumn col in Columns)
                if (col != column && col.SortType != SortOrder.None)
                    col.SortType = SortOrder.None;
			ControlLostFocus(false);
			if (!VirtualSorting)
				Rows.Sort(column);
		}
        internal void Columns_ChangedPlaces(TzColumn column)
        {
            CheckColumnsLeftRight();
            ResizeHor();
            OnColumnChanged(column, TzColumnEventType.IndexChanged);
        }

        internal void Grid_ClearColumns()
        {
            this.BeginUpdate();
            CheckColumnsLeftRight();
            ControlLostFocus(false);
            RowBuilder.InvokeColumnClearEvent();
            ResizeHor();
            EndUpdate(TzGridRedrawObjectType.All);
        }

        internal void Grid_AddedColumn(TzColumn column)
        {
            this.BeginUpdate();
            ControlLostFocus(false);
            Control ctrl = column.EditControl;
            if (!Controls.Contains(ctrl))
            {
                ctrl.Visible = false;
                Controls.Add(ctrl);
            }
            RowBuilder.InvokeColumnAddEvent(column);
            RowSearch[column].Value = string.Empty;
            CheckColumnsLeftRight();
            ResizeHor();
            EndUpdate(TzGridRedrawObjectType.All);
        }

        internal void Grid_RemovedColumn(TzColumn column, int index)
        {
            this.BeginUpdate();
            ControlLostFocus(false);
            this.RowBuilder.InvokeColumnDeleteEvent(column, index);
            CheckColumnsLeftRight();
            EndUpdate(TzGridRedrawObjectType.All);
        }

        internal void Grid_ColumnWidthChanged(TzColumn column)
        {
            BeginUpdate();
            CheckColumnsLeftRight();
            OnResize(EventArgs.Empty);
            EndUpdate(TzGridRedrawObjectType.All);
            OnColumnChanged(column, TzColumnEventType.WidthChanged);
        }

        internal void Grid_Sorted(TzColumn column)
        {
            if (column.SortType != SortOrder.None)
            {
                BeginUpdate();
                OnColumnSorted(column);
                EndUpdate(TzGridRedrawObjectType.All);
            }
        }

        internal void Grid_ColumnNameChanged(TzColumn column)
        {
            BeginUpdate();
            CheckColumnsLeftRight();
            EndUpdate(TzGridRedrawObjectType.Columns);
        }

        internal void Grid_UpdateBounds(TzColumn column)
        {            
            Rectangle bounds = Rectangle.Empty;
            if (column != null)
            {
                int rightBound = 0;
                int leftBound = 0;
                if (Visible)
                {
                    rightBound = columnRight(column);
                    leftBound = rightBound - column.Width;
                    if (rightBound > 1)
                    {
                        if (leftBound < ClientRectangle.Width)
                        {
                            bounds.Size = new Size(column.Width - 3, defaultRowHeight - 2);
                            bounds.Y = CanSearch ? DefaultRowHeight : 0;
                            bounds.X = leftBound + 1;
                            bounds.Location = this.PointToScreen(bounds.Location);
                        }
                    }
                }
            }
        }

        internal void Grid_ColumnVisibleChanged(TzColumn column)
        {
            BeginUpdate();
            CheckColumnsLeftRight();
            OnResize(EventArgs.Empty);
            EndUpdate(TzGridRedrawObjectType.All);
            OnColumnChanged(column, TzColumnEventType.VisibleChanged);
        }

        internal void Grid_FilterAllowChanged(TzColumn column)
        {
            RowSearch[column].Editable = column.AllowFiltering;
        }

        internal void Row_BackColorChanged(TzRow row)
        {
            if (!this.isDisposing)
            {
                if (Rows.Contains(row) && this.visibleRows.Contains(row)
                    || row == this.RowNew
                    || row == this.RowSearch
                    )
                {
                    BeginUpdate();
                    _RedrawList.Add(row);
                    EndUpdate(TzGridRedrawObjectType.Row);
                }
            }
        }

		internal void Rows_CountChanged(bool added)
		{
            if (this.isDisposing)
                return;

            if (this.vScrollBar.InvokeRequired)
			{
				Action<bool> act = new Action<bool>(this.Rows_CountChanged);
				this.vScrollBar.Invoke(act, new object[] { added });
				return;
			}

			this.BeginUpdate();

            this.ProcessedVirtualRequest = false;
            if (!this.VirtualMode)
            {
                //configuring vScrollBar stick pos
                int visibleRwCnt = VisibleRowsCount;
                if (visibleRwCnt <= this.Rows.Count && visibleRwCnt > visibleRows.Count)
                {
                    int v = vScrollBar.Value - visibleRwCnt + visibleRows.Count;
                    if (v <= vScrollBar.Maximum && v >= vScrollBar.Minimum)
                        vScrollBar.Value = v;
                }
            }
            else if (vScrollBar.Value == vScrollBar.Maximum - vScrollBar.LargeChange + 1
                && Rows.Count > VisibleRowsCount && vScrollBar.Value != 0)
            {
                firstVisibleRowNumber = Rows.Count - VisibleRowsCount;
            }
            ResizeVert();
            if (!VirtualMode)
            {
                //check selected row
                TzRow selRow = SelectedRow;
                if (Rows.Count == 0 && selRow != null &&
                    selRow != this.rowSearch && selRow != this.RowNew)
                {
                    SelectedRow = null;
                }
                if (this.Sortable && added && !this.VirtualSorting)
                    foreach (TzColumn column in Columns)
                        if (column.SortType != SortOrder.None)
                        {
                            Rows.Sort(column);
                            break;
                        }
                OnRowsCountChanged(this, EventArgs.Empty);
            }
            EndUpdate(TzGridRedrawObjectType.Rows);
        }

        internal void Rows_Sorted()
        {
            CheckVisibleRows();
        }
        #endregion
        #region ConfigurationActions
        /// <summary>
        /// Устанавливает стартовые значения колонок в соотв. с текущими
        /// </summary>
		public void SaveColumnDefaults()
		{
			foreach (TzColumn col in Columns)
			{
				if (col.defWidth == 0) col.defWidth = col.Width;
				col.defVisible = col.Visible;
			}
		}
        /// <summary>
        /// Устанавливает значения колонок в соответсвии с их дефолтными значениями
        /// </summary>
        public void LoadColumnDefaults()
        {
            foreach (TzColumn col in Columns)
            {
				if (col.defWidth > 0) col.Width = col.defWidth;
                col.Visible = col.defVisible;
            }
        }

        protected virtual void BeforeLoadConfig()
        {
            SaveColumnDefaults();
        }

        public void LoadConfig(bool useDefault = false)
        {
            BeforeLoadConfig();
            if (!useDefault)
            {
                this.SaveConfig(true);
                if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
                    return;
            }

            GetColumnsOrder();
            this.BeginUpdate();
            if (useDefault)
                TzConfigManager.Instance.LoadItem(this);
            else
                TzConfigManager.Instance.LoadItem(this);

            SetColumnsOrder();

            OnAfterLoadConfig();
            this.EndUpdate();
        }

        public event NullEventHandler AfterLoadConfig;

        protected virtual void OnAfterLoadConfig()
        {
            if (this.AfterLoadConfig != null)
            {
                this.AfterLoadConfig();
            }
        }

        private int savedCountColumns;

        public void SaveConfig(bool useDefault = false)
        {
            if (this.isDisposed)
                return;

            if (!useDefault && Control.ModifierKeys == (Keys.Shift | Keys.Control))
                return;
            
            if (useDefault && Columns.Count <= savedCountColumns)
                return;

            savedCountColumns = Columns.Count;

            GetColumnsOrder();

            if (useDefault)
                TzConfigManager.Instance.SaveItem(this);
            else
                TzConfigManager.Instance.SaveItem(this);
		}

		public void GetColumnsOrder()
		{
			foreach (TzColumn column in Columns)
			{
				column.OrderNumber = Columns.IndexOf(column);
			}
		}

		public void SetColumnsOrder()
		{
			this.BeginUpdate();
			try
			{
				ArrayList wasOrder = new ArrayList();
				foreach (TzColumn col in Columns)
				{
					if (col.OrderNumber != Columns.IndexOf(col))
						wasOrder.Add(col);
				}

				foreach (TzColumn col in wasOrder)
				{
					Columns.ChangePlace(Columns.IndexOf(col), col.OrderNumber);
				}
				OnColumnsPlaceChanged();
			}
			finally
			{
				EndUpdate();
			}
		}

        #endregion

        #region Filtration specific
        protected virtual void OnBeforeSetFilter(TzColumn column, TzSearchInfo value)
        {
        }
        protected virtual void OnSetFilter(TzColumn column, TzSearchInfo value)
        {
            if (this.isUsualFiltering)
            {
                string columnName = column.Name;
                if (value == null || !value.Filtered)
                {
                    if (this.dictColumnFilters.ContainsKey(columnName))
                        this.dictColumnFilters.Remove(columnName);
                }
                else
                {
                    if (this.dictColumnFilters.ContainsKey(columnName))
                        this.dictColumnFilters[columnName] = value;
                    else
                        this.dictColumnFilters.Add(columnName, value);
                }
                // Выполняем фильтрацию
                this.FilterRows();
            }
        }
        #endregion

        /// <summary>
        /// Метод восстановления конфигурации в гриде по умолчанию
        /// </summary>
        public virtual void RestoreColumns()
		{
			this.BeginUpdate();
			try
			{
				if (this.ConfigActive)
				{
					this.LoadConfig(true);
				}
				this.LoadColumnDefaults();
			}
			finally
			{
				this.EndUpdate();
			}
		}
		/// <summary>
		/// Вызывается в режиме VirtualMode когда данные сетки заканчиваются
		/// желательно здесь обновить источник данных или хотя бы только список зависнувших строк
		/// </summary>
		/// <param name="firstVisiblePosition">Значение позиции первой отображаемой строки</param>
		/// <param name="processed">Поставить на True чтобы дальше не вызывать OnVirtualRequest
		/// если данные еще загружаются, то не надо ничего устанавливать</param>
		/// <param name="moveDown">Значит пользователь двигает ползунок вниз</param>
		protected virtual void OnDataNeedRequest(int firstVisiblePosition, ref bool processed, bool moveDown)
		{
		}
        /// <summary>
        /// Этот метод нужно переопределить в наследниках InvokeRequired -> true -> call BeginInvoke
        /// </summary>
        protected virtual void OnGenerateDataNeedRequest()
        {
        }

		#region Parent form tracking
		private void Parent_ParentChanged(object sender, EventArgs e)
		{
			if (isDisposed)
				return;
			Control control = sender as Control;
			if (control == null)
				return;
			control.ParentChanged -= new EventHandler(this.Parent_ParentChanged);
			this.parentForm = this.FindForm();
			if (this.parentForm == null)
			{
				while (control.Parent != null)
				{
					control = control.Parent;
				}
				control.ParentChanged += new EventHandler(this.Parent_ParentChanged);
				return;
			}
			this.parentForm.LocationChanged += new EventHandler(this.form_LocationChanged);
		}
		private void form_LocationChanged(object sender, EventArgs e)
		{
			if (isDisposed)
				return;
			Point formLoc = this.PointToScreen(new Point(this.Left, this.Top));
			foreach (Screen screen in Screen.AllScreens)
				if (screen.Bounds.Contains(formLoc))
				{
					Rectangle formBounds = new Rectangle(formLoc.X, formLoc.Y, this.Width, this.Height);
					Rectangle intersection = Rectangle.Intersect(screen.Bounds, formBounds);
					if (intersection != Rectangle.Empty && intersection != formBounds)
					{
						Rectangle invalidate = Rectangle.Empty;
						// Invalidate для правой границы формы
						if (intersectRect.Width > 0 && intersectRect.Width < intersection.Width)
						{
							invalidate = new Rectangle(intersectRect.Width, 0,
							intersection.Width - intersectRect.Width, this.Height);
							this.Invalidate(invalidate);
						}
						// Invalidate для нижней границы формы
						if (intersectRect.Height > 0 && intersectRect.Height < intersection.Height)
						{
							int temp = intersectRect.Height - this.defaultRowHeight > 0 ? intersectRect.Height - this.defaultRowHeight : 0;
							invalidate = new Rectangle(0, temp,
								this.Width, intersection.Height - intersectRect.Height + this.defaultRowHeight * 2);
							this.Invalidate(invalidate);
						}
						intersectRect = intersection;
					}
				}
		}
		#endregion
		#region component code
		private void InitializeComponent()
		{
			// 
			// TzGrid
			// 
			this.Name = "TzGrid";
			this.Size = new System.Drawing.Size(144, 150);
		}
        #endregion

        void ISupportInitialize.BeginInit()
        {
            this.BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            this.EndUpdate();
        }
    }
}

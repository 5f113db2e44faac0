/*
 * Draws a DataTable's DefaultView as a scrollable grid with a header row, an optional search
 * (filter) row, cell editors, sorting, filtering, row deletion, export and column drag-and-drop.
 * All painting goes into an off-screen bitmap: Draw fills it with rows and headers, and
 * OnPaintBackground copies it to the window. BeginUpdate/EndUpdate bracket state changes so that
 * Draw runs when the update locker is unlocked again, and BeginRefresh/EndRefresh suspend layout
 * work (scroll ranges, visible-row range) until OnResize catches up. Selection is a list of
 * positions in the current view, where -1 stands for the search row. SetControl places an editor
 * over a cell, info_ValueChanged writes its value back to the view or into a filter, and
 * ControlLostFocus ends the edit. The mouse handlers drive a small state machine for sorting,
 * column resizing and drag-and-drop reordering.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using TelbeNix.Controls.Accessibility.TzGridReadonlies;
using IxtaVik;
using TelbeNix.Properties;

namespace PelriDor
{
	[TzCustomConfigClassAttribute]
	public class TzGridReadOnly : UserControl
	{
		#region Bitmap 
		/// <summary>
		/// Off-screen back buffer. OnResizeCore recreates it at the size of the custom client
		/// rectangle, Draw paints into it through t_graphics, and OnPaintBackground copies it to
		/// the window.
		/// </summary>
		Bitmap t_bitmap;
		Graphics t_graphics;
		#endregion
		#region Fields
			#region Brushes
			/// <summary>
			/// Brush and pen collections indexed by color (pens also by dash style). The drawing
			/// code fetches brushes and pens from them instead of creating its own, and DoneControl
			/// disposes both collections.
			/// </summary>
			TzGridBrushCollection Brushes = new TzGridBrushCollection(); 
			TzGridPenCollection Pens = new TzGridPenCollection(); 
			#endregion
			#region Drawing_properties
			private Rectangle t_rect = Rectangle.Empty;
			BorderStyle borderStyle;
			/// <summary>
			/// One StringFormat shared by all text drawing. DrawColumn and DrawText set its
			/// Alignment before each string, and DrawText sets LineAlignment to Far. Nothing sets
			/// LineAlignment back to the Center value from InitControl, so any change here affects
			/// both header and cell text.
			/// </summary>
			private StringFormat t_StrFormat = StringFormat.GenericTypographic;
			/// <summary>
			/// InitControl later sets unFocusedSelectedColor to Gray. selectedRowColor is the
			/// highlight actually drawn: OnEnter sets it from defSelectedRowColor and OnLeave sets
			/// it from UnFocusedSelectedColor.
			/// </summary>
			Color unFocusedSelectedColor = Color.WhiteSmoke, lineColor = Color.LightGray, columnBackColor = Color.LightGray;
			Color defSelectedRowColor = Color.Blue;
			Color selectedRowColor = Color.Blue;
			DashStyle dashStyle = DashStyle.Dot;
			/// <summary>
			/// The drawing area in control coordinates. It excludes the 1-pixel border (unless
			/// BorderStyle is None), the vertical scrollbar width, and the horizontal scrollbar
			/// height while that bar is visible. OnResizeCore and hScrollBar_VisibleChanged compute
			/// it, and the private ClientRectangle property returns it.
			/// </summary>
			Rectangle clientRectangle = Rectangle.Empty;
			#endregion
			#region Control_properties
			/// <summary>
			/// Inclusive range of view positions currently on screen, recomputed by
			/// CheckVisibleRows. A last index of -1 makes the DrawRows loop run zero times, for
			/// example on an empty source.
			/// </summary>
			int _firstVisibleRowIndex = 0, _lastVisibleRowIndex = -1;
			protected DataTable dt;
			/// <summary>
			/// Name of the key column used by GetDataRowByID and by the value overload of
			/// SetDataSource to build filter expressions. An empty name makes GetDataRowByID return
			/// null.
			/// </summary>
			protected string dataSouceIdColumnName = string.Empty;
			TzColumnCollectionReadOnly columnCollection;
			/// <summary>
			/// Positions in the DataView, not DataTable row indexes, so sorting or filtering
			/// changes which rows they point at. An entry of -1 marks the search row as the current
			/// row. SetDataSource clears the list.
			/// </summary>
			List<int> selectedRowIndexes = new List<int>();
			/// <summary>
			/// Snapshot of the back buffer and a window Graphics, used only by DrawLines to draw
			/// the splitter line while a column border is dragged.
			/// </summary>
			Bitmap t_saveBitmap;
			Graphics t_control_graphics;
			#endregion
			#region Miscellaneous
			/// <summary>
			/// Mouse position at a left press on a header. OnMouseMove starts a column drag once
			/// the mouse has moved more than 5 pixels from here (|dx|+|dy|).
			/// </summary>
			Point _movingPoint = Point.Empty;
			/// <summary>
			/// The column under the last mouse press. It serves as the column being resized, the
			/// column being dragged, and the target of the context menu's sort and remove items.
			/// </summary>
			TzColumnReadOnly _ResizingColumn;
			/// <summary>
			/// New width for the column being resized, measured from the column's left edge to the
			/// mouse.
			/// </summary>
			int _SplitterSize = 0;
			/// <summary>
			/// The int_vs_ fields record the last vertical scroll values, and
			/// vScrollBar_ValueChanged ignores events whose value equals the recorded one.
			/// columnsLeft is the horizontal pixel offset, always the negative of hScrollBar.Value.
			/// </summary>
			int int_vs_oldPosition = 0, int_vs_newPosition = 0, columnsLeft = 0;
			ToolTip toolTip = new ToolTip();
			object toolTipObject = null;
			/// <summary>
			/// Mouse state shared by OnMouseDown, OnMouseMove and OnMouseUp; see TzMouseState.
			/// </summary>
			TzGridReadOnly.TzMouseState _MState = TzGridReadOnly.TzMouseState.None;
			TzLocalizationString t_DeleteCaption;
			TzLocalizationString t_DeleteMessage;
			/// <summary>
			/// Insertion index computed by OnDragOver and consumed by OnDragDrop. A value equal to
			/// Columns.Count means append at the end, and -1 means no target yet.
			/// </summary>
			int _NDDEndColumn = -1;
			bool canSearch = false;
			#endregion
			#region Dictionaries
			/// <summary>
			/// Left x of every column (hidden ones included) after horizontal scrolling, keyed by
			/// column name and rebuilt by CheckColumnsLeftRight. Column names must be unique,
			/// because Add throws on a duplicate key. Drawing and hit tests index it directly, so
			/// it must be rebuilt whenever columns change.
			/// </summary>
			private Dictionary<string, int> ht_ColumnsLeft = new Dictionary<string, int>();
			/// <summary>
			/// The enablement rule for each TzMenuItem, consulted on every right click. AddMenuItem
			/// adds an entry per item, so adding the same item twice throws.
			/// </summary>
			private Dictionary<ToolStripItem, TzContextMenuItemEnabled> ht_ContextMenu = new Dictionary<ToolStripItem, TzContextMenuItemEnabled>();
			#endregion
			#region Event_Lockers
			/// <summary>
			/// Set by OnKeyDown only while the grid is focused; Ctrl wins over Shift. OnKeyUp,
			/// OnLeave, OnLostFocus and the scrollbar focus handlers clear both. OnMouseDown reads
			/// them to choose between toggle and range selection.
			/// </summary>
			bool isCtrlPressed = false, isShiftPressed = false;
			bool isMethodSetVScrollValueCalled = false;
			/// <summary>
			/// updateLock gates Draw (see BeginUpdate/EndUpdate). refreshLock makes OnResize,
			/// ResizeVert, ResizeHor and CheckVisibleRows return early (see
			/// BeginRefresh/EndRefresh).
			/// </summary>
			TzEventLocker updateLock = new TzEventLocker(true, null);
			TzEventLocker refreshLock = new TzEventLocker(true, null);
			bool allowFiltering = true;
			bool sortable = true;
			bool allowDelete = true;
			bool confirmDelete = true;
			public event System.EventHandler DataNeeded;
			#endregion

			/* internal State*/
			bool isDisposing=false;
			bool isDisposed=false;
			/* internal State
				include other controls, create from designer
			*/
			private System.Windows.Forms.Form parentForm;
			/* from desiger */
			private TzGridDrawReadOnly _gridDraw;
			private TzFieldChooserReadOnly FieldChooser;
			private TzContextMenuStrip cm_Columns;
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
			private TzMenuItem itemDelete;
			private HScrollBar hScrollBar;
			private TzVScrollBar vScrollBar;
			private TzColumnReadOnly _EditingColumn = null;
			bool isUserMenu=true;
			bool allowMultiSelect = true;
			private bool m_configActive = true;
			private bool onColumns = false;
			private TzColumnReadOnly columnCurrentActive;
			private Control workControl;
			private bool isEscapeClicked = false;
			private System.Object temp_cancel;
			/// <summary>
			/// Held while OnMouseDown gives the grid focus, so that OnEnter does not auto-select
			/// row 0 before the click selects the row under the mouse.
			/// </summary>
			TzEventLocker lockSelectFirstRow = new TzEventLocker(true, null);
			/// <summary>
			/// Blocks re-entry into info_ValueChanged while a search-row value is turned into a
			/// filter. Filter writes the new TzSearchInfo back into the search control's Value,
			/// which may raise ValueChanged again.
			/// </summary>
			bool valueChangedLocked = false;
			#region Special_TzGridReadOnly_interface
			[Category("Editing grid"), Description("Raised after deleting rows")]
			public event RowsReadOnlyEventHandler AfterRowsDeleted;
			[Category("Action"), Description("Raised after double click")]
			public event System.EventHandler MouseDoubleClicked;
			[Category("Action"), Description("Occurs when user press button 'Filter' in search row and before filter form is shown")]
			public event ColumnReadOnlyCancelEventHandler SearchClicked;
			#endregion
			#region Seach control
			/// <summary>
			/// The part of the control's rectangle that was on screen at the last form move.
			/// form_LocationChanged uses it to invalidate only the newly exposed strips. It starts
			/// as the primary screen bounds.
			/// </summary>
			Rectangle intersectRect = Screen.PrimaryScreen.Bounds;
			protected TzSearchControl searchControl = new TzSearchControl();
			protected TzEventLocker lockFilter = new TzEventLocker(true, null);
			/// <summary>
			/// Height in pixels of the header, the search row and every data row. All vertical
			/// geometry derives from it: the header sits at y 0, or at y 17 when CanSearch is set.
			/// </summary>
			int defaultRowHeight = 17;
			#endregion		
			#region Events from designer
			
			/// <summary>
			/// Occurs when [restore required].
			/// </summary>
		[Category("Config"), Description("Raised when user press 'Restore' button in fieldChooser")]
			public static event GridReadOnlyRestoreEventHandler GridRestoreRequired;
			protected virtual void OnMouseDoubleClicked(object sender, System.EventArgs args)
			{
				if(MouseDoubleClicked!=null)
					MouseDoubleClicked(sender,args);
			}
			protected virtual void OnSearchClicked(TzColumnReadOnly column, ref bool cancel)
			{
				if(SearchClicked!=null)
					SearchClicked(column,cancel);
			}
			[Category("Action"), Description("Raised when selected row is changed")]
			public event EventHandler SelectedIndexChanged;			
		#endregion
			#region Delete and sort constraints
			private bool showExportExcel = true; 
			#endregion
	#endregion
		#region Constructors and destructors 
		/// <summary>
		/// ResizeRedraw is turned off because OnResize already rebuilds the back buffer and redraws
		/// through EndUpdate. With UserPaint and AllPaintingInWmPaint, all screen output goes
		/// through OnPaintBackground.
		/// </summary>
		public TzGridReadOnly()
		{
			base.SetStyle(ControlStyles.ResizeRedraw, false);
			SetStyle(ControlStyles.DoubleBuffer|ControlStyles.AllPaintingInWmPaint|ControlStyles.UserPaint,true);
			InitControl();
		}
		/// <summary>
		/// Creates the scrollbars, the column collection, the context menu and the search control
		/// as children of the grid. The order matters: Columns must exist before any menu or
		/// drawing code runs, and the menu items must exist before the MenuItem*ID setters assign
		/// their IDs.
		/// </summary>
		private void InitControl()
		{
			BackColor = Color.White;
			AllowDrop = true;
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			t_bitmap = new Bitmap(Width, Height);
			t_graphics = Graphics.FromImage(t_bitmap);
			t_DeleteCaption = new TzLocalizationString("Deleting...");
			t_DeleteCaption.LocalizeString += new TzLocalizeStringEventHandler(t_DeleteCaption_LocalizeString);
			t_DeleteMessage = new TzLocalizationString("Delete Row?");
			t_DeleteMessage.LocalizeString += new TzLocalizeStringEventHandler(t_DeleteMessage_LocalizeString);
			t_StrFormat.LineAlignment = StringAlignment.Center;
			t_StrFormat.Trimming = StringTrimming.EllipsisCharacter;
			t_StrFormat.FormatFlags = StringFormatFlags.NoWrap;
		
		#region Designer controls&methods
			#region ScrollBar&columns
			// The vertical bar stays visible and is only enabled or disabled. Once ResizeVert
			// enables it, Maximum is the row count minus 1 and LargeChange is the number of
			// visible rows, so Value equals the first visible row index.
			vScrollBar = new TzVScrollBar();
			vScrollBar.Enabled = false;
			vScrollBar.Visible = true;
			vScrollBar.Anchor = 0;
			vScrollBar.Name = "vScrollBar";
			vScrollBar.SmallChange = 1;
			vScrollBar.LargeChange = 10;
			vScrollBar.Minimum = 0;
			vScrollBar.Value = 0;
			vScrollBar.Maximum = 0;
			vScrollBar.ValueChanged += new System.EventHandler(vScrollBar_ValueChanged);
			vScrollBar.MouseEnter+=new System.EventHandler(vScrollBar_MouseEnter);
			vScrollBar.Leave+=new System.EventHandler(vScrollBar_Leave);
			vScrollBar.TabStop = false;
			Controls.Add(vScrollBar);
			// 
			// hScrollBar
			// 
			hScrollBar = new System.Windows.Forms.HScrollBar();
			// The horizontal bar works in pixels and stays hidden until ResizeHor finds the
			// visible columns wider than the client area. Its VisibleChanged handler recomputes
			// the client height.
			hScrollBar.Visible = false;
			hScrollBar.Anchor = 0;
			hScrollBar.Name = "hScrollBar";
			hScrollBar.SmallChange = 1;
			hScrollBar.LargeChange = 10;
			hScrollBar.Minimum = 0;
			hScrollBar.Maximum = 0;
			hScrollBar.ValueChanged += new System.EventHandler(hScrollBar_ValueChanged);
			hScrollBar.VisibleChanged += new System.EventHandler(hScrollBar_VisibleChanged);
			hScrollBar.LostFocus+=new System.EventHandler(hScrollBar_LostFocus);
			hScrollBar.TabStop = false;
			Controls.Add(hScrollBar);
			// 
			// columns
			// 
			columnCollection = new TzColumnCollectionReadOnly();
			// Gives the collection a back reference to this grid. DoneControl clears it to null
			// before disposing the collection.
			Columns.Grid = this;
			#endregion
			#region Menu items
			// 
			// itemSortUp
			// 
			itemSortUp = new TzMenuItem("Sort Up", itemSortUp_Click);
			itemSortUp.Image = Resources.SortUp.ToBitmap();
			// 
			// itemSortDown
			// 
			itemSortDown = new TzMenuItem("Sort Down", itemSortDown_Click);
			itemSortDown.Image = Resources.SortDown.ToBitmap();
			// 
			// itemRemove
			// 
			itemRemove = new TzMenuItem("Remove Column", itemRemoveColumn_Click);
			// 
			// itemFieldChooser
			// 
			itemFieldChooser = new TzMenuItem("Choose Columns", FieldChooser_Click);
			itemFieldChooser.Image = Resources.Choose.ToBitmap();
			// 
			// itemDelete
			// 
			itemDelete = new TzMenuItem("Delete Row", itemDelete_OnItemClick );
			itemDelete.Image = Resources.Delete.ToBitmap();
			itemDelete.ShortcutKeys = Keys.Delete;
			// 
			// copy cell value
			// 
			itemCopyCellValue = new TzMenuItem("Copy cell value", itemCopyCellValue_OnItemClick);
			itemCopyCellValue.TextID = 510194;
			// 
			// itemExportExcel
			// 
			itemExportExcel = new TzMenuItem("Export to Excel");
			itemExportExcel.TextID = 36208;
			itemExportExcel.Image = Resources.Xls.ToBitmap();
			itemExportExcel_All = new TzMenuItem("Filtered", itemExportExcel_OnItemClick);
			itemExportExcel_All.TextID = 258509;
			itemExportExcel_All.ShortcutKeys = Keys.Control | Keys.E;
			itemExportExcel.DropDownItems.Add(itemExportExcel_All);
			itemExportExcel_Selected = new TzMenuItem("Selected", itemExportExcel_OnItemClick);
			itemExportExcel_Selected.TextID = 258510;
			itemExportExcel.DropDownItems.Add(itemExportExcel_Selected);

			itemExportCSV = new TzMenuItem("Export to CSV");
			itemExportCSV.TextID = 510148;

			itemExportCSV_All = new TzMenuItem("Filtered", itemExportCSV_OnItemClick);
			itemExportCSV_All.TextID = 258509;
			itemExportCSV.DropDownItems.Add(itemExportCSV_All);
			itemExportCSV_Selected = new TzMenuItem("Selected", itemExportCSV_OnItemClick);
			itemExportCSV_Selected.TextID = 258510;
			itemExportCSV.DropDownItems.Add(itemExportCSV_Selected);
				
			// 
			// cm_Columns
			// 
			cm_Columns = new TzContextMenuStrip();
			// The menu is rebuilt on every right click (see OnMouseDown), so this Opening handler
			// is only a hook for subclasses.
			cm_Columns.Opening += new System.ComponentModel.CancelEventHandler(OnContextMenuOpening);
			cm_Columns.Name = "cm_Grid";
			// AddMenuItem inserts at the top, so the final order is the reverse of these calls:
			// Export CSV, Export Excel, Copy cell value, Delete Row, Sort Up, Sort Down, Remove
			// Column, Choose Columns.
			AddMenuItem(itemFieldChooser, TzContextMenuItemEnabled.OnColumns);
			
			AddMenuItem(itemRemove, TzContextMenuItemEnabled.OnColumn);
			
			AddMenuItem(itemSortDown, TzContextMenuItemEnabled.OnColumnCanSort);
			AddMenuItem(itemSortUp, TzContextMenuItemEnabled.OnColumnCanSort);

			AddMenuItem(itemDelete, TzContextMenuItemEnabled.OnRow);

			AddMenuItem(itemCopyCellValue, TzContextMenuItemEnabled.OnCell);

			// Read during construction, when the field still holds its initializer value true.
			// Setting ShowExportExcel to false later takes effect through the check in the
			// right-click handler.
			if (ShowExportExcel)
			{
				AddMenuItem(itemExportExcel, TzContextMenuItemEnabled.OnRows);
				AddMenuItem(itemExportCSV, TzContextMenuItemEnabled.OnRows);
			}

			// From now on the first AddMenuItem call inserts a separator above the built-in items,
			// so items added by users stay visually apart from them.
			isUserMenu = false;	
			
			MenuItemSortUpID = 520008;
			MenuItemSortDownID = 520009;
			MenuItemRemoveID = 520010;
			MenuItemFieldChooserID = 520011;
			DeleteCaptionID = 520014;//"Deleting..."
			DeleteMessageID = 520015; //"Delete Row?"

			#endregion
  
#region Search control
			// The search control starts hidden. SetControl places it over the search row cell of
			// the column being filtered.
			searchControl.Visible = false;
			searchControl.SearchClick += new EventHandler(searchControl_SearchClick);
			searchControl.DeletePressed += new EventHandler(searchControl_DeletePressed);
			Controls.Add(searchControl);
#endregion
#endregion
			// The static TzLocalization events hold a reference to this grid until DoneControl
			// removes the handlers.
			InitializeComponent();				
			TzLocalization.BeginLocalization += new EventHandler(TzLocalization_BeginLocalization);
			TzLocalization.EndLocalization += new EventHandler(TzLocalization_EndLocalization);
			// The gray assigned here replaces the WhiteSmoke initializer, so an unfocused grid
			// starts with a gray highlight.
			unFocusedSelectedColor = Color.Gray;
			if(!Focused)
				selectedRowColor = UnFocusedSelectedColor;
			
		}
		/// <summary>
		/// Teardown that runs at most once, guarded by isDisposed. The configuration is saved
		/// first, while the columns still exist. Both lockers are then locked so that no Draw or
		/// layout work runs against half-disposed fields. Handlers are removed from static and
		/// child events before the references are dropped.
		/// </summary>
		private void DoneControl() 
		{
			if (this.isDisposed == true)
				return;
			   
	    	// A save with useDefault false returns without saving while Ctrl+Shift is held.
	    	SaveConfig(false);
			this.isDisposing = true;
			// Locked and never unlocked again, so from here on EndUpdate cannot draw and OnResize
			// does nothing.
			this.updateLock.Lock();
			this.refreshLock.Lock();
			// These events are static, so without this removal they would keep the grid reachable
			// after disposal.
			TzLocalization.BeginLocalization -= new EventHandler(TzLocalization_BeginLocalization);
			TzLocalization.EndLocalization -= new EventHandler(TzLocalization_EndLocalization);
			
			#region Custom Control resources
					
			if(t_DeleteMessage!=null) 
			{
				t_DeleteMessage.LocalizeString -= new TzLocalizeStringEventHandler(t_DeleteMessage_LocalizeString);
				t_DeleteMessage.Dispose();
				t_DeleteMessage= null;
			}
			if(t_DeleteCaption!=null)
			{
				t_DeleteCaption.LocalizeString -= new TzLocalizeStringEventHandler(t_DeleteCaption_LocalizeString);
					t_DeleteCaption.Dispose();
					t_DeleteCaption=null;
			}
			if(searchControl!=null)
			{
				searchControl.SearchClick-=new EventHandler(searchControl_SearchClick);			
				searchControl.DeletePressed-=new EventHandler(searchControl_DeletePressed);
				searchControl = null;
			}
			ht_ColumnsLeft.Clear();
			ht_ContextMenu.Clear();
			if(t_saveBitmap!=null) 
			{t_saveBitmap.Dispose(); t_saveBitmap=null;}
			if(t_control_graphics!=null) 
			{t_control_graphics.Dispose(); t_control_graphics=null;}
			if(_gridDraw != null) 
			{_gridDraw.Dispose(); _gridDraw = null;}
			if(FieldChooser!=null) 
			{FieldChooser.Dispose(); FieldChooser=null;}
			if(_ResizingColumn!=null) 
			{_ResizingColumn=null;}
			if(t_StrFormat!=null) 
			{t_StrFormat.Dispose(); t_StrFormat=null;}
			if(t_bitmap != null) 
			{t_bitmap.Dispose(); t_bitmap=null;}
			if(t_graphics != null) 
			{t_graphics.Dispose();t_graphics=null;}
			// The scrollbars and the search control are children in Controls, so only their
			// handlers are detached and the fields cleared here; base.Dispose disposes the
			// children.
			if(vScrollBar != null) 
			{ 
				vScrollBar.ValueChanged -= new EventHandler(vScrollBar_ValueChanged);
				vScrollBar.MouseEnter-=new EventHandler(vScrollBar_MouseEnter);
				vScrollBar=null;
			}
			if(hScrollBar != null) 
			{
				hScrollBar.ValueChanged -= new EventHandler(hScrollBar_ValueChanged);
				hScrollBar.VisibleChanged -= new EventHandler(hScrollBar_VisibleChanged);
				hScrollBar=null;
			}
			Pens.Dispose();
			Brushes.Dispose();
			if(cm_Columns!=null) 
			{
				cm_Columns.Opening -= new System.ComponentModel.CancelEventHandler(OnContextMenuOpening);
				cm_Columns.Dispose(); cm_Columns=null;
			}
			if(columnCollection!=null)
			{
				columnCollection.Grid = null;
				columnCollection.Dispose();
				columnCollection=null;
			}
			if(parentForm!=null) 
			{
				parentForm.LocationChanged -= new EventHandler(form_LocationChanged);
				parentForm=null;
			}	
#endregion
			isDisposed = true;
					
		}
		#endregion
		#region Dataneeds 
		/// <summary>
		/// Every row index used in this class (selection, drawing, editing, deletion) is a position
		/// in this view. Its Sort and RowFilter therefore decide which row an index means.
		/// </summary>
		public System.Data.DataView DataSource
		{
			get
			{
				if(dt!=null)
					return dt.DefaultView;
				return null;
			}
		}
		public int DataSourceRowsCount
		{
			get
			{
				if(this.DataSource!=null)
					return this.DataSource.Count;
				return 0;
			}
		}
		/// <summary>
		/// The live list, not a copy. Callers that change it directly get no SelectedIndexChanged
		/// event and no redraw.
		/// </summary>
		public System.Collections.Generic.List<int> SelectedRowIndexes {get{return this.selectedRowIndexes;}}
		public virtual void OnSelectedIndexChanged()
		{
			if(SelectedIndexChanged != null)
				SelectedIndexChanged(null, EventArgs.Empty);
		}
		/// <summary>
		/// Selects one row (or -1 for the search row) and scrolls it into view. toClear replaces
		/// the current selection. toSelect=false only clears and scrolls, which the Up/Down keys
		/// use before setting the selection themselves.
		/// </summary>
		public void SelectRow(int index, bool toClear, bool toSelect = true)
		{	
			// On an empty source only -1 (the search row) can be selected.
			if(DataSourceRowsCount == 0 && index!=-1) return;
			// An index past the end is ignored. An already selected index is ignored unless the
			// selection is being replaced, which keeps duplicates out of the list.
			if(index>=DataSourceRowsCount || (SelectedRowIndexes.Contains(index) && !toClear)) return;

			BeginUpdate();
			if(toClear)
				SelectedRowIndexes.Clear();
			if(toSelect)
			{
				SelectedRowIndexes.Add(index);
				OnSelectedIndexChanged();
			}

			// Scrolls by exactly the distance the row lies outside the window. Example: first=10
			// and index=7 subtract 3 from Value, so row 7 becomes the top row. With rows 0..19
			// visible, index=25 adds 6, which shows rows 6..25.
			if(_firstVisibleRowIndex>index && index!=-1 || _lastVisibleRowIndex<index)
			{
				if(index<vScrollBar.Value)
					vScrollBar.Value += index - _firstVisibleRowIndex;
				else
					vScrollBar.Value += index - _lastVisibleRowIndex;
			}
			EndUpdate();
		}

		/// <summary>
		/// Looks up a row by dataSouceIdColumnName in the whole table through DataTable.Select,
		/// which ignores the view's RowFilter. It returns null when no id column is set, when there
		/// is no table, or unless exactly one row matches. Duplicate keys therefore give null.
		/// </summary>
		public DataRow GetDataRowByID( Object value)
		{
			if(this.dataSouceIdColumnName == string.Empty)
				return null;
			if(this.dt == null) return null;
			// The value is compared as a quoted string literal, e.g. id column ID and value 42
			// give "ID='42'". A null value throws on ToString.
			DataRow[] rows = dt.Select(this.dataSouceIdColumnName+"='"+EscapeFilterValue(value.ToString())+"'");
			if(rows.Length != 1)
				return null;
			else
				return (DataRow)rows.GetValue(0);
		}

		/// <summary>
		/// Returns null for -1 (the search row) and for positions at or past the end of the view.
		/// </summary>
		public DataRow GetRowByIndex (int index)
		{
			if(index == -1) return null;
			if(index >= this.DataSource.Count) return null;
			return DataSource[index].Row;
		}
		/// <summary>
		/// Name of a helper column that SetDataSource and Grid_Sorted add to the table. It holds a
		/// copy of the sorted column's values, and the view is sorted on it.
		/// </summary>
		protected string ColumnSortName { get {return "SORT_ORDER";}}
		/// <summary>
		/// Replaces the table while keeping the sort: it clears the selection, closes any editor,
		/// and remembers the current view's Sort. If there was no view yet, the sort comes from the
		/// first column with a SortType. It then rebuilds SORT_ORDER in the new table, applies the
		/// sort, and either reapplies the column filters or just refreshes the scroll range.
		/// </summary>
		public void SetDataSource(string id, System.Data.DataTable dt) 
		{	
			this.SelectedRowIndexes.Clear();
			this.ControlLostFocus(true,true);
			// isLast=true closes the editor without refocusing the grid. The old view's Sort is
			// read before the table is swapped, because DataSource follows dt.
			string _sort = this.DataSource!=null?this.DataSource.Sort: string.Empty;
			// With no previous view the sort string is built from the column settings, e.g.
			// "SORT_ORDER DESC" for a column sorted Descending.
			if(this.DataSource==null)
				foreach(TzColumnReadOnly colum in this.Columns )
					if(colum.SortType != 0)
					{
						_sort = this.ColumnSortName +( colum.SortType == SortOrder.Ascending?" ASC":" DESC");
						break;
					}
			// From this line on, DataSource returns the new table's DefaultView, which has no sort
			// and no filter yet.
			this.dt = dt;
			dataSouceIdColumnName = id;
			if(this.dt!=null && _sort!=string.Empty)
			{
				string name = string.Empty;
				foreach(TzColumnReadOnly colum in this.Columns )
					if(colum.SortType != 0)
					{
						name = colum.Name;
						break;
					}
				// The copy is only made when the sorted column exists in the new table. Any
				// existing SORT_ORDER column is removed first, so Add does not throw on a
				// duplicate name.
				if(name!=string.Empty && this.dt.Columns.Contains(name) )
				{		
					this.DataSource.Sort = string.Empty;
					if(this.dt.Columns.Contains(ColumnSortName))
					{
						dt.Columns.Remove(ColumnSortName);
					}
                
					// The copy takes the source column's type and default value, so new rows get
					// the same default. Values are copied once, so later edits to the source
					// column do not update SORT_ORDER until the next sort or SetDataSource.
					this.dt.Columns.Add(ColumnSortName, this.dt.Columns[name].DataType);
					this.dt.Columns[ColumnSortName].DefaultValue = this.dt.Columns[name].DefaultValue;
					for(int i = 0; i <this.dt.Rows.Count; i ++)
					{
						this.dt.Rows[i][ColumnSortName] = this.dt.Rows[i][name];										
					}
				}
			}
			// OnDataSourceSort lets subclasses rewrite the sort expression before it reaches the
			// view.
			if(_sort!=string.Empty && DataSource!=null)
			{
				DataSource.Sort = this.OnDataSourceSort(_sort);			
			}
			// A new DefaultView has no RowFilter, so active column filters must be rebuilt by
			// OnSetFilter, which also raises RowsCountChanged. Otherwise Rows_CountChanged
			// recomputes the scroll range and redraws.
			if(this.IsFiltered)
				this.OnSetFilter();
			else
				this.Rows_CountChanged();
		}
		protected virtual string OnDataSourceSort(string sort)
		{
			return sort;
		}
		/// <summary>
		/// Loads the table and then selects the row whose id column equals value. The match is
		/// found by briefly filtering the view down to that key, then walking the restored view to
		/// learn its position.
		/// </summary>
		public void SetDataSource(string id, System.Data.DataTable dt, Object value)
		{
			SetDataSource ( id, dt);
			if(value != null && DataSource != null && id!=string.Empty)
			{
				// The filter applies to the view only for this lookup; the previous RowFilter is
				// put back before the position is searched. Only a single match counts.
				string temp = DataSource.RowFilter;
				DataSource.RowFilter = id+ " ='"+EscapeFilterValue(value.ToString())+"'";
				DataRowView findedRow = null;
				if(DataSource.Count == 1)
					findedRow = DataSource[0];
				DataSource.RowFilter = temp;
				int index = 0;
				bool find = false;
				// Counts view positions until the matched DataRowView is met (compared with ==).
				// If it is never met, the selection stays empty and no second Rows_CountChanged
				// call is made.
				if(findedRow != null)
				foreach(System.Object o in DataSource)
				{
					if(o == findedRow)
					{
						find = true;
						break;
					}
					index ++;
				}
				// The selection is cleared whether or not the row was found.
				SelectedRowIndexes.Clear();
				if(find)
				{
					SelectedRowIndexes.Add(index);
					OnSelectedIndexChanged();
					Rows_CountChanged();
				}
			}
		}
		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted DataColumn expression literal,
		/// e.g. it's becomes it''s. Null stays null.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion
		#region Properties
		#region Cached field
		/// <summary>
		/// Created on first use with the form that holds the grid at that moment. The drag-and-drop
		/// and field chooser code reach their floating forms through it.
		/// </summary>
		private TzGridDrawReadOnly GridDraw
		{
			get 
			{
				if (this._gridDraw == null) this._gridDraw = new TzGridDrawReadOnly(this.FindForm(), this); return this._gridDraw; }
		}
		/// <summary>
		/// Returns the custom drawing rectangle (border and scrollbars excluded) rather than
		/// Control.ClientRectangle, and all layout in this class uses it.
		/// </summary>
		private Rectangle ClientRectangle
		{
			get {return clientRectangle;}
		}
		/// <summary>
		/// Top y of the first data row: 17 without a search row, 34 with one (search row at 0..16,
		/// header at 17..33).
		/// </summary>
		private int RowsTop
		{
			get 
			{
				if(CanSearch) 
					return 2*DefaultRowHeight;
				return DefaultRowHeight;
			}
		}
		[Browsable(false)]
		private int ColumnsLeft
		{
			get { return columnsLeft;}
		}
		/// <summary>
		/// Total width of the visible columns. ResizeHor compares it with the client width to show
		/// or hide the horizontal bar.
		/// </summary>
		private int ColumnsWidth
		{
			get
			{
				int width = 0;
				foreach(TzColumnReadOnly column in Columns)
					if(column.Visible)
						width+=column.Width;
				return width;
			}
		}
		protected Control SearchControl { get { return this.searchControl; } }
		/// <summary>
		/// The setter redraws through BeginUpdate/EndUpdate only when the color actually changes.
		/// </summary>
		private Color SelectedRowColor
		{
			get{return selectedRowColor;}
  			set
			{	 
			  if (value != selectedRowColor)
					{
					BeginUpdate();
				   selectedRowColor = value;
				   EndUpdate();
				 }		
			}
		}
		/// <summary>
		/// Same test as the public Filtered property: true when any column's filter is active.
		/// </summary>
		private bool IsFiltered 
		{
			get 
			{
				foreach(TzColumnReadOnly column in this.Columns)
					if(column.Filter.Filtered) return true;
				return false;
			}
		}
		/// <summary>
		/// True while a cell editor or the search control is shown over the grid.
		/// </summary>
		public bool IsEditing  {get { return this.workControl != null; } }
		#endregion

		#region Colors properties
		[Browsable(true), Category("Appearance"),
		Description("Color of selected row, when grid is not active"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color UnFocusedSelectedColor
		{
			get{return unFocusedSelectedColor;}
			// No redraw here; the new color is used the next time OnLeave assigns it to
			// SelectedRowColor.
			set
			{	 
				if (value != unFocusedSelectedColor)
				{
					unFocusedSelectedColor = value;
				}
			}
		}
		[Browsable(true), Category("Appearance"),
		Description("Get or set color of lines between rows"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color LineColor
		{
			get{return lineColor;}
			set
			{	 
				if (value != lineColor)
				{
					BeginUpdate();
					lineColor = value;
					EndUpdate();
				}
			}
		}
		[Browsable(true), Category("Appearance"),
		Description("Get or set backColor of column headers"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color ColumnBackColor
		{
			get{return columnBackColor;}
			set
			{	 
				if (value != columnBackColor)
				{
					BeginUpdate();
					columnBackColor = value;
					EndUpdate();
				}
			}
		}
		[Browsable(true), Category("Appearance"),
		Description("Get or set DashStyle of lines between rows"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DashStyle DashStyle
		{
			get {return dashStyle;} 
			set 
			{
				if(value != dashStyle)
				{
					BeginUpdate();
					dashStyle = value;
					EndUpdate();
				}
			}
		}
		[Browsable(true), Category("Appearance"),
		Description("Get or set border of control"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public BorderStyle BorderStyle 
		{
			get 
			{
                return borderStyle;
			}
			set 
			{
				// The border takes 1 pixel on each side unless the style is None, so a style
				// change must rerun layout through OnResize.
				if(value != borderStyle)
				{
					borderStyle = value;
					OnResize(EventArgs.Empty);
				}
			}
		}
		#endregion
		#region Setting
		[Browsable(false),
		Category("Appearance"),
		Description("Height of rows")]
		private int DefaultRowHeight
		{
			get
			{
				return defaultRowHeight;
			}
		}
		[Browsable(false),
		Category("Appearance"),
		Description("Get maximum visiblerows count according to grid height")]
		public int VisibleRowsCount
		{
			get 
			{
				// Integer division counts only whole rows. Example: client height 200 without a
				// search row gives (200-17)/17 = 10; with a search row it gives (200-34)/17 = 9.
				return (ClientRectangle.Height-RowsTop)/DefaultRowHeight;
			}
		}
		[Category("Misc"),
		Description("Ask Dana what does it mean"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ConfigActive 
		{
			get {return m_configActive;}
			set {m_configActive = value;}
		}
		
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		]
		public bool ShowExportExcel
		{
			get { return showExportExcel;}
			set { showExportExcel = value;}
		}
		
		[TzConfigItemAttribute,
		Category("Data"),
		Description("Get column collection"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor(typeof(TzColumnCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public virtual TzColumnCollectionReadOnly Columns
		{
				get 
				{
					return columnCollection;
				}
		}
		[Category("Behavior"),
		Description("Get or set can user filter grid data"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowFiltering
		{
			get {return allowFiltering;}
			set 
			{
				// Turning filtering off clears each column's filter object and recomputes the
				// scroll range. While it is off, the Filter methods return without doing anything.
				if(value != allowFiltering)
				{
					allowFiltering = value;
					if(!value)
					{
						foreach(TzColumnReadOnly column in Columns)
							column.Filter.Clear();
						ResizeVert();
					}
				}
			}
		}
		[Category("Behavior"),
		Description("Is filter row visible"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CanSearch
		{
			get{ return canSearch;}
			set 
			{
				if(value != canSearch)
				{
					BeginUpdate();
					canSearch = value;
					EndUpdate();
				}
			}
		}
		[Browsable(false),
		Category("Behavior"),
		Description("Get or set user can sort columns"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Sortable
		{
			get { return sortable;}
			set 
			{
				// Each column's AllowSort follows this flag. Turning it off also resets any active
				// sort order to None.
				sortable = value;
				foreach(TzColumnReadOnly column in Columns)
				{
					if(!value && column.SortType != SortOrder.None)
						column.SortType = SortOrder.None;
					column.AllowSort = value;
				}
			}
		}
		[Category("Behavior"),
		Description("Get or set to allow user select more then one row"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowMultiSelect
		{
			get { return allowMultiSelect;}
			set { allowMultiSelect=value;}
		}
		[Browsable(false)]
		public TzContextMenuStrip ContextMenu { get { return cm_Columns;}}
		[Browsable(false)]
		public bool Filtered
		{
			get
			{
					foreach(TzColumnReadOnly column in this.Columns)
						if(column.Filter.Filtered) return true;
					return false;
			}
		}
		[Browsable(false)]
		public bool DesignMode
		{ 
			get { return base.DesignMode; }
		}
		[Browsable(false)]
		public string DeleteCaption
		{
			get{ return this.t_DeleteCaption.Text;}
		}
		[Browsable(false)]
		public string DeleteMessage
		{
			get{ return this.t_DeleteMessage.Text;}
		}
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DeleteCaptionID
		{
            // Write-only setters that pass localization IDs to the delete caption and message
            // strings.
            set { this.t_DeleteCaption.LocalizationID = value; }
		}
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DeleteMessageID
		{
            set { this.t_DeleteMessage.LocalizationID = value; }
		}
		[Category("Behavior"),
		Description("Get or set if user can delete rows"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowDelete
		{
			get { return allowDelete; }
			set { allowDelete = value; }
		}
		[Category("Behavior"),
		Description("If set to true, messageBox will be shown to confirm deleting"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ConfirmDelete
		{
			get { return this.confirmDelete;}
			set { this.confirmDelete = value;}
		}
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MenuItemRemoveID
		{
            set { this.itemRemove.TextID =value; }
		}
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MenuItemFieldChooserID
		{
            set { this.itemFieldChooser.TextID = value; }
		}
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MenuItemSortDownID
		{
            set { this.itemSortDown.TextID = value; }
		}
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MenuItemSortUpID
		{
            set { this.itemSortUp.TextID = value; }
		}
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MenuItemDeleteID
		{
            set { this.itemDelete.TextID = value;}
		}
		[Browsable(false)]
		public bool NowEditing
		{
			get 
			{
				if(this.workControl != null)
					return true;
				return false;
			}
		}
		public int RowsCount
		{
			get
			{
				if(DataSource!=null)
					return DataSource.Count;
				return 0;
			}
		}
		#endregion
		#endregion
		#region Methods
			#region Bitmap
			private int GetColumnVisibleWidth(TzColumnReadOnly column)
			{
				if(column.Visible)
					return column.Width;
				return 0;
			}
			/// <summary>
			/// Draws the splitter line while a column border is dragged. The first call snapshots
			/// the back buffer and opens a Graphics on the window. Each later call repaints that
			/// snapshot to erase the previous line, then draws the new line at x from y 1 to
			/// Height-2.
			/// </summary>
			private void DrawLines(bool isFirst, int left)
			{
				if(t_graphics != null && t_bitmap != null) 
				{
					if(isFirst)
					{
						t_control_graphics = Graphics.FromHwnd(this.Handle);	     
						t_saveBitmap = new Bitmap(t_bitmap);
					}
					else 
					{
						t_control_graphics.DrawImageUnscaled(t_saveBitmap, ClientRectangle);						
					}		
					t_control_graphics.DrawLine(Pens[Color.DarkGray], left, 1, left, Height - 2);
				}
			}
			/// <summary>
			/// Rebuilds the whole back buffer, then pushes it to the window at once through
			/// InvokePaintBackground, without waiting for a WM_PAINT. Rows are drawn before the
			/// header so the header band overlays them. Nothing is drawn while the grid is hidden
			/// or being disposed.
			/// </summary>
			private void Draw()
			{
				if(!Visible || t_graphics==null || isDisposing) return;
				if (this.Enabled)
					t_graphics.FillRectangle(Brushes[BackColor], 0,0,t_bitmap.Width,t_bitmap.Height);
				else 
					t_graphics.FillRectangle(Brushes[SystemColors.ControlLight] , 0,0,t_bitmap.Width,t_bitmap.Height);
				// вывод 
				if(Columns.Count > 0)
				{
					DrawRows();
				}			
				DrawColumns();
				using(Graphics g = CreateGraphics())
					InvokePaintBackground(this,new PaintEventArgs(g,ClientRectangle));
			}	
			/// <summary>
			/// Copies the back buffer to the window at the client rectangle's offset, then draws
			/// the border. The base class is not called, so no default background fill runs under
			/// the bitmap.
			/// </summary>
			protected override void OnPaintBackground(PaintEventArgs pevent)
			{
				if(isDisposing)
					return;

				// draw border
				Graphics g = pevent.Graphics;
				g.DrawImageUnscaled( t_bitmap, ClientRectangle);
				// FixedSingle draws all four edges in dark gray. Fixed3D draws the top and left
				// edges gray and the right and bottom edges white.
				if (this.BorderStyle == BorderStyle.FixedSingle)
				{
					Pen pen = Pens[Color.DarkGray];
					g.DrawLine(pen,0,0,this.Width,0);
					g.DrawLine(pen,0,0,0,this.Height);
					g.DrawLine(pen,this.Width-1,this.Height,this.Width-1,0);
					g.DrawLine(pen,this.Width,this.Height-1,0,this.Height-1);
				}
				else if(this.BorderStyle == BorderStyle.Fixed3D)
				{
					System.Drawing.Pen pen = Pens[Color.Gray];
					g.DrawLine(pen, 0,0,Width,0);
					g.DrawLine(pen, 0,0,0,Height);
					pen = Pens[Color.White];
					g.DrawLine(pen, Width-1,Height,Width-1,0);
					g.DrawLine(pen, Width,Height-1,0,Height-1);
				}
			}
			  #endregion
			#region Drawing
			/// <summary>
			/// Отрисовывает шапку гриды 
			/// </summary>
			private void DrawColumns()
			{
				// The header band is 17 pixels high, at y 0 or at y 17 when the search row sits
				// above it. Each caption box starts 2 pixels right of its column's left edge and
				// is 3 pixels narrower than the column.
				t_rect.Width = ClientRectangle.Width;
				t_rect.Height = DefaultRowHeight;
				t_rect.X = 0;
				t_rect.Y = this.CanSearch?DefaultRowHeight:0;
				Pen linePen = Pens[LineColor,DashStyle];
				t_graphics.FillRectangle(Brushes[ColumnBackColor], t_rect);
				if(Columns.Count > 0)
				{
					t_rect.Height-=2;
					t_rect.Y+=1;
					for(int i = 0;i<Columns.Count; i++)
					{
						TzColumnReadOnly column = Columns[i];
						if(column.Visible) 
						{
							t_rect.X = ht_ColumnsLeft[column.Name] + 2;
							t_rect.Width = column.Width-3;
							DrawColumn(t_graphics, t_rect, column);
						}
					}
				}
				linePen = Pens[Color.DarkGray, DashStyle.Solid];
				// A solid dark line at y=17. It is the header's lower edge without a search row,
				// and the line between the search row and the header with one.
				int yLine = DefaultRowHeight; 
				int xStart = 0; 
				int xEnd = Width;
				t_graphics.DrawLine(linePen,xStart,yLine,xEnd,yLine);
			}
			/// <summary>
			/// Отрисовывает отдельную колонку
			/// </summary>
			/// <param name="g">Поверхность рисования</param>
			/// <param name="rect">Размеры колонки+ее положение</param>
			/// <param name="column">колонка</param>
			private void DrawColumn(Graphics g, Rectangle rect, TzColumnReadOnly column) 
			{
				// Check box and radio button columns always center their caption. After the
				// alignment is set, an etched separator (gray, then white) is drawn just right of
				// the caption box.
				string columCaption = column.Caption;
				if(column.TextAlign==HorizontalAlignment.Right)
					this.t_StrFormat.Alignment = StringAlignment.Far;
				else if(column.TextAlign==HorizontalAlignment.Center || 
					column.EditControl.GetType()==typeof(TzGridCheckBox) || 
					column.EditControl.GetType()==typeof(TzGridRadioButton)
					)
					this.t_StrFormat.Alignment = StringAlignment.Center;
				else
					this.t_StrFormat.Alignment = StringAlignment.Near;
				g.DrawLine(Pens[Color.Gray],rect.Right+1,rect.Top+2,rect.Right+1,rect.Bottom-2);
				g.DrawLine(Pens[Color.White],rect.Right+2,rect.Y+2,rect.Right+2,rect.Bottom-2);
				rect.X+=2;
				rect.Width-=4;
				// A sorted column wider than one row height reserves a 15-pixel square at the
				// right for the arrow. Example: a 100-pixel column at left 0 has caption box x 4,
				// width 93; the caption gets width 78, and the arrow occupies x 83..98.
				if(column.SortType != SortOrder.None && rect.Width>DefaultRowHeight)
				{
					
					int SortButtonSize = DefaultRowHeight;
					rect.Width -= SortButtonSize;					
					rect.Width+=2;
					if(rect.Width>0)
						g.DrawString(columCaption, Font, Brushes[Color.Black], rect, t_StrFormat);
					// Restores the full width minus 1 before placing the arrow square flush with
					// the caption box's right edge.
					rect.Width+=SortButtonSize - 1;
					rect.X=rect.Right - DefaultRowHeight+2;
					rect.Height = DefaultRowHeight-2;
					rect.Width = DefaultRowHeight-2;;
					if(column.SortType == SortOrder.Ascending) 
					{DrawSortUp(g, rect);}
					else 
					{DrawSortDown(g, rect);}
				}
				else
					g.DrawString(columCaption, Font, Brushes[Color.Black], rect, t_StrFormat);
			}
			/// <summary>
			/// Up arrow: apex at the top center, base at the bottom, inset 4 pixels. The left edge
			/// is dark gray and the right edge and base are white, which gives a raised look.
			/// </summary>
			private void DrawSortUp(Graphics g, Rectangle rect)
			{		
				g.FillRectangle(Brushes[ColumnBackColor], rect);
				g.DrawLine(Pens[Color.DarkGray], rect.Left+4, rect.Bottom - 4, rect.Left + rect.Width/2, rect.Top+4);
				Pen pen = Pens[Color.White];
				g.DrawLine(pen, rect.Right - 4, rect.Bottom - 4, rect.Left + rect.Width/2, rect.Top + 4);
				g.DrawLine(pen, rect.Left+4, rect.Bottom - 4,rect.Right-4, rect.Bottom - 4);
			}
			/// <summary>
			/// Down arrow: apex at the bottom center, inset 5 pixels. The top and left edges are
			/// dark gray and the right edge is white.
			/// </summary>
			private void DrawSortDown(Graphics g, Rectangle rect)
			{		
				g.FillRectangle(Brushes[ColumnBackColor], rect);
				g.DrawLine(Pens[Color.White], rect.Right-5, rect.Top + 5 , rect.Left + rect.Width/2, rect.Bottom - 5);
				Pen pen = Pens[Color.DarkGray];
				g.DrawLine(pen,rect.Right-5, rect.Top + 5,rect.Left+5,rect.Top  + 5);
				g.DrawLine(pen, rect.Left+5, rect.Top + 5, rect.Left + rect.Width/2 ,rect.Bottom  - 5);
			}
			public event RowReadOnlyEventHandler DrawRowEvent;
			/// <summary>
			/// Called for every row before it is drawn, and for the clicked row before an editor
			/// opens. Handlers can set row BackColor, Enabled, and per-cell ForeColor or Visible. A
			/// new TzRowReadOnly wrapper is built for every call.
			/// </summary>
			protected virtual void OnDrawRow(TzRowReadOnly row)
			{
				if(DrawRowEvent!=null)
					DrawRowEvent(row);
			}
			private void DrawRows()
			{
				// NFColumn and NLColumn bound the columns that touch the screen, so off-screen
				// columns are skipped. Example: a column at left -50 with width 40 ends at -10 and
				// is skipped. The range can include hidden columns, which DrawRow skips itself.
				int NFColumn = 0;
				int NLColumn = -1;
				#region calculate column fists in lasts
				if(Columns.Count > 0)
				{
					while(NFColumn<Columns.Count && ht_ColumnsLeft[Columns[NFColumn].Name] + Columns[NFColumn].Width <= 0)
						NFColumn++;
					NLColumn = Columns.Count - 1;
					while(ht_ColumnsLeft[Columns[NLColumn].Name] >= ClientRectangle.Width && NLColumn > -1)
						NLColumn--;
				}
				#endregion
				t_rect.Width = ClientRectangle.Width;
				t_rect.Height = DefaultRowHeight - 1;
				t_rect.X = 0;
				// draw _SearchRow
				if(this.CanSearch)
				{
					// Starts at -1 because DrawRowSearch adds 1, which puts the search row at y 0.
					t_rect.Y = -1;
					DrawRowSearch(t_graphics, t_rect, NFColumn, NLColumn);
				}
				// draw _Rows
				int yRow = RowsTop;
				// One 17-pixel band per visible row, from RowsTop down.
				for(int RowIndex = _firstVisibleRowIndex; RowIndex <= _lastVisibleRowIndex; RowIndex++)
				{
					t_rect.Y = yRow;
					DrawRow(t_graphics, t_rect, RowIndex, NFColumn, NLColumn);
					yRow += DefaultRowHeight;
				}
				// rows
				System.Drawing.Pen linePen = Pens[LineColor, DashStyle];
				// Horizontal row lines continue to the bottom of the client area even below the
				// last data row.
				int yLine = RowsTop + DefaultRowHeight; 
				int xStart = 0;
				int xEnd = this.Width;
				for(; yLine < ClientRectangle.Height; yLine+= DefaultRowHeight)
				{
					t_graphics.DrawLine(linePen,xStart,yLine,xEnd,yLine);

				}
				// columnLines
				yRow++;
				// Below the last drawn row, column separators are extended to the bottom so that
				// empty space still shows the column grid.
				if(this.clientRectangle.Height - yRow > 0 )
				{
					for(int i = NFColumn; i <= NLColumn; i ++)
					{
						int drawX = this.columnRight(Columns[i]); 
						t_graphics.DrawLine(linePen ,drawX, yRow, drawX, this.clientRectangle.Height);
					}
				}
				if(this.CanSearch)
				{
					#region draw border
					linePen = Pens[Color.DarkGray, DashStyle.Solid];
					// With a search row, a solid line at RowsTop closes the header band from
					// below.
					int yBorderLine = this.RowsTop; 
					int xBorderStart = 0; 
					int xBorderEnd = this.Width;
					t_graphics.DrawLine(linePen,xBorderStart,yBorderLine,xBorderEnd,yBorderLine);
					#endregion
				}
			}

			private void DrawRowSearch(Graphics g, Rectangle rect, int NFColumn, int NLColumn) 
			{
				// The two color variables are swapped relative to their names. The row is filled
				// with the control's BackColor, and later DrawText gets BackColor as its text
				// color and ForeColor as its cell background.
				rect.Y+=1;
				Color foreColor = this.BackColor;
				Color backColor = this.ForeColor;
				g.FillRectangle(Brushes[foreColor], rect);

				// With no active filter and no open editor, a blue hint text runs across the row.
				// Otherwise column separators are drawn. In both cases the per-column filter cells
				// are drawn on top afterwards.
				if(!this.IsFiltered && !this.IsEditing)
				{					
					RectangleF rectTT = new RectangleF(rect.Location, rect.Size);
					rectTT.Offset(2,0);
					StringFormat strFormat = new StringFormat();
					strFormat.Alignment = StringAlignment.Near;
					strFormat.LineAlignment = StringAlignment.Center;
					g.DrawString(TzLocalization.CreateText(520097,"Click here to set filter..."), Font, 
						new SolidBrush(Color.Blue),
						rectTT,
						strFormat);
				}
				else
				{
					Pen linePen = Pens[LineColor, DashStyle];
					int yBorderLine = 0; 

					int xBorderEnd = DefaultRowHeight-1;
					for(int i = NFColumn; i <= NLColumn; i ++)
					{
						int drawX = this.columnRight(Columns[i]); 
						g.DrawLine(linePen,drawX, yBorderLine, drawX,xBorderEnd);
					}				
				
				}

				for(int i = NFColumn; i <= NLColumn; i ++)
				{
					TzColumnReadOnly column = Columns[i];
					object val = column.Filter;
					// Hidden columns report zero width and, like columns of 3 pixels or less, get
					// no filter cell.
					if(GetColumnVisibleWidth(column) <= 3) continue;
					rect.X = ht_ColumnsLeft[column.Name] + 2;
					rect.Width = column.Width - 2;
					#region  draw text
					// Boolean-style editors draw their filter state through the search control;
					// other columns show the filter's text form.
					if( column.EditControl.GetType()==typeof(TzGridCheckBox) 
						|| column.EditControl.GetType()==typeof(TzGridRadioButton) 
						|| column.EditControl.GetType()==typeof(TzGridBooleanPictureButton)
						)
						{
						searchControl.Draw(g,rect, val, Font, foreColor, backColor, true );
						continue;
						}
					string text = searchControl.TextValue(val);
					DrawText(g, foreColor, rect, text, Font, column.TextAlign,backColor);
					#endregion                   
				}
			}
			/// <summary>
			/// Draws one data row at view position rowIndex. Background: the selected color with
			/// white text if selected, otherwise the row's BackColor set by a DrawRowEvent handler,
			/// otherwise the control's BackColor. A disabled grid overrides both colors.
			/// </summary>
			private void DrawRow(Graphics g, Rectangle rect, int  rowIndex, int NFColumn, int NLColumn)
			{
				// Returns at once if the view has shrunk since the visible range was computed.
				if(DataSource.Count <= rowIndex) return;
				rect.Y+=1;
				TzRowReadOnly row = new TzRowReadOnly(this.DataSource[rowIndex]);
				OnDrawRow(row);
				bool selected = SelectedRowIndexes.Contains(rowIndex);
				Color backColor = selected? SelectedRowColor: row.BackColor != Color.Empty? row.BackColor:BackColor;
				Color foreColor = selected? Color.White:this.ForeColor;
				if(!this.Enabled)
				{
					foreColor = this.ForeColor;
					backColor = SystemColors.ControlLight;
				}
				g.FillRectangle(Brushes[backColor], rect);
				#region draw borders lines
				int yBorderLine = 0; 
				Pen linePen = Pens[LineColor, DashStyle];

				int xBorderEnd = DefaultRowHeight-1;
			
				// The separators span 17 pixels down from the row's top; xBorderEnd holds a y
				// value here.
				yBorderLine = rect.Top + 1;
				xBorderEnd = yBorderLine + DefaultRowHeight;
				for(int i = NFColumn; i <= NLColumn; i ++)
				{
					int drawX = this.columnRight(Columns[i]); 
					g.DrawLine(linePen,drawX, yBorderLine, drawX,xBorderEnd);
				}
				
				#endregion
				for (int i = NFColumn; i <= NLColumn; i++)
				{
					TzColumnReadOnly column = Columns[i];
					if(!column.Visible) continue;
					rect.X = ht_ColumnsLeft[column.Name]+1;
					rect.Width = column.Width-1;
					
					// Every column's EditControl must implement IControlsInfo. It decides whether
					// the cell is drawn as text or by the control itself.
					IControlsInfo info = this.info( column.Name);
					if (row[column.Name].Visible == true)
					{
						// A per-cell ForeColor applies only to unselected rows. A row disabled by
						// a handler draws in DarkGray when selected and LightGray otherwise.
						Color foreLocalColor = selected|| row[column.Name].ForeColor == Color.Empty?foreColor:row[column.Name].ForeColor;
						
						if(!row.Enabled)
						{
							foreLocalColor =selected? Color.DarkGray:Color.LightGray;
						}
						
						object  value = DataSourceRowsCount>rowIndex?DataSource[rowIndex][Columns[i].Name]:null;
						
						// Custom-drawn cells get no value when the column is 4 pixels or narrower,
						// except for bool values, which are always passed.
						if(!info.IsDefaultDrawing)
						{
							object drawObject = null;
							if(column.Width>4 || (value!=null && value.GetType()==typeof(bool)) )
								drawObject= value;
							info.Draw(g,rect,drawObject,this.Font,foreLocalColor, backColor, column.AllowEdit);
							continue;
						}
						#region  draw text
						string text = string.Empty;
						if(column.Width>4)
							text=info.TextValue(value);
						Font Font = this.Font;
						this.DrawText(g, foreLocalColor, rect, text, Font, column.TextAlign, backColor);
						#endregion
					}

				}		
			}
			/// <summary>
			/// Draws one line of cell text. The alignment comes from the column, 3 pixels of
			/// padding are kept on each side, and the text sits against the bottom of the box.
			/// </summary>
			private void DrawText(System.Drawing.Graphics g, Color foreColor, Rectangle rect, string value, Font font, HorizontalAlignment alignment, Color backColor)
			{	
				if(alignment == HorizontalAlignment.Left)
					this.t_StrFormat.Alignment = StringAlignment.Near;
				else if(alignment == HorizontalAlignment.Center)
					this.t_StrFormat.Alignment = StringAlignment.Center;
				else if(alignment == HorizontalAlignment.Right)
					this.t_StrFormat.Alignment = StringAlignment.Far;
				// The back buffer was already cleared with BackColor, so only other backgrounds
				// are filled.
				if(backColor!=this.BackColor)
					g.FillRectangle(Brushes[backColor],rect);
				rect.Width-=6;
				rect.X+=3;
				rect.Y-=2;
				this.t_StrFormat.LineAlignment = StringAlignment.Far;
				// Newlines become spaces so multi-line values stay on one line under NoWrap, e.g.
				// "a\nb" becomes "a b". value must not be null.
				if(value.IndexOf('\n')>-1)
					value = value.Replace('\n',' ');
				g.DrawString(value,font, Brushes[foreColor], rect, t_StrFormat);
				
			}
			#endregion
			#region Menu events handlers
				private void itemDelete_OnItemClick( object sender, EventArgs e)
				{
					RemoveRows();
				}
				private void itemCopyCellValue_OnItemClick( object sender, EventArgs e)
				{
					// Needs exactly one selected row and a column under the last mouse press. The
					// text is the column editor's TextValue of the cell; an empty text clears the
					// clipboard instead.
					if(SelectedRowIndexes.Count!=1 || ColumnCurrentActive==null) return;
					object cell = DataSource[SelectedRowIndexes[0]][ColumnCurrentActive.Name];
					string value = (ColumnCurrentActive.EditControl as IControlsInfo).TextValue(cell);
					if(value!=null && value!=string.Empty)
						Clipboard.SetText(value);
					else
						Clipboard.Clear();
				}
			#endregion
			#region Control actions
			/// <summary>
			/// ShowDeleteMessage handlers see the args first and can change the caption and
			/// message. Only OK returns true, and focus goes back to the grid after the modal box.
			/// </summary>
			public virtual bool OnShowDeleteMessage( GridDeleteMessageEventArgs args)
			{
				if(ShowDeleteMessage!=null)
					ShowDeleteMessage(args);
				if(MessageBox.Show(this,args.message, args.caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					if(!this.Focused) this.Focus(); 
					return true;
				}
				return false;
			}
		/// <summary>
		/// Occurs when [show delete message].
		/// </summary>
		public event GridDeleteMessageEventHandler ShowDeleteMessage;
		/// <summary>
		/// With ConfirmDelete off, deletion proceeds without asking.
		/// </summary>
		private bool toDeleteRow()
			{
                if (!ConfirmDelete)
                {
                    return true;
                }

				GridDeleteMessageEventArgs args = new GridDeleteMessageEventArgs(
					this.DeleteCaption, this.DeleteMessage, null);
				return this.OnShowDeleteMessage(args);
			}
			
			/// <summary>
			/// Occurs when [before rows deleted].
			/// </summary>
		[Category("Editing grid"), Description("Occurs when user try to delete rows")]	
		public event RowsReadOnlyBeforeEventHandler BeforeRowsDeleted;
			protected virtual void OnBeforeRowsDeleted(GridEventArgs args, TzRowReadOnly[] rows)
			{
				if(BeforeRowsDeleted!=null)
					BeforeRowsDeleted( args, rows);
			}
			/// <summary>
			/// Deletes every selected data row after the AllowDelete, selection and confirmation
			/// checks. BeforeRowsDeleted can cancel through args.Cancel. Afterwards the selection
			/// is cleared, the scroll range recomputed, and AfterRowsDeleted and RowsCountChanged
			/// raised.
			/// </summary>
			public void RemoveRows()
			{
                if (!AllowDelete || SelectedRowIndexes.Count <= 0 || !toDeleteRow())
                {
                    return;
                }

					GridEventArgs args = new GridEventArgs();
					if(!this.Focused) this.Focus();
					List<TzRowReadOnly> deletedRows = new List<TzRowReadOnly>();
					// The search-row marker -1 is left out of the rows reported to handlers.
					List<int> temp = SelectedRowIndexes.Where(i => i != -1).ToList();
					if (temp.Count == 0)
						return;
					foreach(int index in temp)
						deletedRows.Add( new TzRowReadOnly(DataSource[index]));
					this.OnBeforeRowsDeleted(args,deletedRows.ToArray());
					if(!args.Cancel)
					{					
						BeginUpdate();

						// Each deletion shifts later view positions up by one, so every remaining
						// selected index above the deleted one is decremented. Example: [2,5,3]
						// deletes 2, giving [2,4,2]; then 4 (the old 5); then 2 (the old 3).
						for(int i=0; i < SelectedRowIndexes.Count; i++)
						{
							DataSource.Delete(SelectedRowIndexes[i]);
							for(int j = i + 1; j < SelectedRowIndexes.Count; j++)
								if(SelectedRowIndexes[j] > SelectedRowIndexes[i])
									SelectedRowIndexes[j]--;
						}
						SelectedRowIndexes.Clear();
						ResizeVert();
						OnSelectedIndexChanged();
						EndUpdate();
						if(this.AfterRowsDeleted!=null)
							this.AfterRowsDeleted(deletedRows.ToArray());
						this.OnRowsCountChanged();
					}
			}		
			/// <summary>
			/// The tooltip is only reset when the hovered header column changes, not on every mouse
			/// move. Null removes all tooltips.
			/// </summary>
			private void ShowToolTip(TzColumnReadOnly column)
			{
				if(column != toolTipObject) 
				{
					toolTipObject= column;
					if(column != null)
						toolTip.SetToolTip(this,column.Description);
					else
					{
						toolTip.RemoveAll();
					}
				}
				
			}
			#endregion
			#region other for control rigth
			/// <summary>
			/// Recomputes the visible-row range and the vertical scroll range. The bar is enabled
			/// only when rows*17 exceeds the space below the header. It does nothing while
			/// refresh-locked.
			/// </summary>
			private void ResizeVert()
			{
				if(refreshLock.Locked) return;
				int height = this.RowsTop;
				CheckVisibleRows();
				if(ClientRectangle.Height - height > 0)
				{
					// Example: 30 rows need 510 pixels against 183 available, so the bar is
					// enabled with Maximum 29 and LargeChange 10. Value then reaches at most
					// 29-10+1 = 20, which shows rows 20..29.
					int DataHeight = this.DataSourceRowsCount * DefaultRowHeight;
					int ctrlheight = ClientRectangle.Height- height;
					if(ctrlheight < DataHeight && !vScrollBar.Enabled)
					{
						vScrollBar.Enabled = true;
						vScrollBar.Value = 0;
						if(!vScrollBar.Enabled)
							vScrollBar.Maximum = DataSourceRowsCount - 1;
					}
					else if(ctrlheight >= DataHeight &&  vScrollBar.Enabled)
					{
						vScrollBar.Value = 0;
						vScrollBar.Enabled = false;
					}
					// LargeChange is kept at 1 or more so an empty visible area still gives a
					// valid scrollbar.
					if(vScrollBar.Enabled)
					{
						int visRowsCount = VisibleRowsCount;
						if(vScrollBar.Maximum != this.DataSourceRowsCount-1)
							vScrollBar.Maximum = this.DataSourceRowsCount-1;
						if(vScrollBar.LargeChange != visRowsCount)
							vScrollBar.LargeChange = System.Math.Max(visRowsCount,1);
					}
				}
			}
			/// <summary>
			/// Hidden columns contribute no width, so their right edge equals their left.
			/// </summary>
			private int columnRight(TzColumnReadOnly column)
			{
				int left = ht_ColumnsLeft[column.Name];
				if(column.Visible)
					return left + column.Width;
				return left;
			}
			/// <summary>
			/// Recomputes the client height after the horizontal bar appears or disappears, then
			/// the vertical layout. The height is kept at 1 or more so the back buffer bitmap can
			/// always be created. OnResizeCore also calls this directly with a null sender.
			/// </summary>
			private void hScrollBar_VisibleChanged(object sender, System.EventArgs e)
			{
				int bsize = 0;
				if(BorderStyle != BorderStyle.None)
					bsize = 1;
				if(hScrollBar.Visible)
					clientRectangle.Height = Height - hScrollBar.Height - 2*bsize;
				else
					clientRectangle.Height = Height - 2*bsize;
				// A height of zero would make new Bitmap throw in OnResizeCore.
				if(clientRectangle.Height < 1)
					clientRectangle.Height = 1;
				ResizeVert();
			}
			/// <summary>
			/// Shows the horizontal bar when the visible columns are wider than the client area and
			/// hides it when they become narrower. Equal widths leave it as it is.
			/// </summary>
			private void ResizeHor()
			{
				if(refreshLock.Locked) return;
				#region Resize columns width
				if(Height > 0)
				{
					int vwidth = this.ColumnsWidth;
					// Before hiding, Value is reset to 0, so the ValueChanged handler moves the
					// columns back to offset 0.
					if(vwidth > ClientRectangle.Width &&
							!hScrollBar.Visible ||
								hScrollBar.Visible &&
									vwidth < ClientRectangle.Width)
						{
							if(hScrollBar.Visible)
								hScrollBar.Value = 0;
							hScrollBar.Visible = !hScrollBar.Visible;
						}
					// The bar measures pixels: Maximum is the total width and LargeChange the
					// client width. Example: 500 pixels of columns in a 300-pixel area give
					// offsets 0..201.
					if(ClientRectangle.Width > 0 && hScrollBar.Visible)
					{
						hScrollBar.Maximum = vwidth;
						hScrollBar.LargeChange = ClientRectangle.Width;
					}
				}
				#endregion			
			}
			/// <summary>
			/// An event whose value equals the last recorded one is ignored. Otherwise the open
			/// editor is closed, since it sits over a specific screen row, and the visible range is
			/// recomputed and redrawn.
			/// </summary>
			private void vScrollBar_ValueChanged(object sender, System.EventArgs e)
			{          	
				if(vScrollBar.Value == int_vs_newPosition)
					return;
				// Editors are tied to a screen position, so they cannot stay open across a
				// vertical scroll.
				ControlLostFocus(false);
				int_vs_oldPosition = int_vs_newPosition;
				int_vs_newPosition = vScrollBar.Value;
				if(isMethodSetVScrollValueCalled) return;
				this.BeginUpdate();
				CheckVisibleRows();
				EndUpdate();
			}
			/// <summary>
			/// The columns shift left by the scroll value. The left-edge table is rebuilt before
			/// the redraw uses it.
			/// </summary>
			private void hScrollBar_ValueChanged(object sender, System.EventArgs e)
			{
				this.BeginUpdate();
				columnsLeft = - hScrollBar.Value;
				CheckColumnsLeftRight();
				EndUpdate();
			}
			private IControlsInfo info( string ColumnName)
			{
				return this.Columns[ColumnName].EditControl as IControlsInfo;
			}
			#region drap & drop 
			/// <summary>
			/// Gives code elsewhere in the assembly the base drag-drop behavior, bypassing this
			/// class's OnDragDrop override.
			/// </summary>
			internal void MakeDragDrop(DragEventArgs drgevent)
			{
				base.OnDragDrop(drgevent);
			}
			#endregion
			/// <summary>
			/// Returns the column whose interior contains x, leaving out 2 pixels at each edge for
			/// border hits. Example: left 100, width 80 matches x 103..177. Hidden columns never
			/// match.
			/// </summary>
			private TzColumnReadOnly columnByX(int x)
			{
				for(int index=0; index<Columns.Count; index++)
				{
					TzColumnReadOnly column = Columns[index];
					int right = columnRight(column);
					int width = GetColumnVisibleWidth(column);
					if(right - width + 2 < x && right - 2 > x)
						return column;
				}
				return null;
			}
			/// <summary>
			/// Returns the first column, in collection order, whose right edge lies within 2 pixels
			/// of x, e.g. x 178..182 for a right edge at 180.
			/// </summary>
			private TzColumnReadOnly columnBorderByX(int x)
			{
				for(int index=0; index<Columns.Count; index++)
				{
					TzColumnReadOnly column = Columns[index];
					int right = columnRight(column);
					if(right + 2 >= x && right - 2 <= x)
						return column;
				}
				return null;
			}
			/// <summary>
			/// Rebuilds the left-edge table from the current scroll offset. Example: offset -30
			/// with widths 50, hidden, 70 gives lefts -30, 20, 20.
			/// </summary>
			private void CheckColumnsLeftRight()
			{
				ht_ColumnsLeft.Clear();
				int left = this.ColumnsLeft;
				for(int index=0; index<Columns.Count; index++)
				{
					TzColumnReadOnly current = Columns[index];
					ht_ColumnsLeft.Add(current.Name, left);
					left += GetColumnVisibleWidth(Columns[index]);
				}
			}
			/// <summary>
			/// Scrolls so a column is on screen before an editor opens over it. If its left edge is
			/// off-screen, the bar goes back to 0. If its right edge passes the client width, the
			/// bar moves right by the overflow, e.g. right 350 with width 300 adds 50.
			/// </summary>
			private void CheckFutureColumnLeft(TzColumnReadOnly column)
			{
				if(ht_ColumnsLeft[column.Name]<0)
				{
					hScrollBar.Value = 0;
					return;
				}
				int dif = this.columnRight(column) - clientRectangle.Width; 
				if(dif>0)
				{
					hScrollBar.Value+=dif;
				}
			}
			/// <summary>
			/// Sets the visible-row range from the scroll value, clipped to the row count. It does
			/// nothing while refresh-locked.
			/// </summary>
			private void CheckVisibleRows()
			{
				if(refreshLock.Locked) return;
				if(!vScrollBar.Enabled)
					vScrollBar.Value = 0;
				// Example: Value 20, 10 visible rows and 25 rows give rows 20..24. With 0 rows the
				// range is 0..-1, and nothing is drawn.
				int lastVisIndex = VisibleRowsCount + vScrollBar.Value;
				_firstVisibleRowIndex = vScrollBar.Value;
				_lastVisibleRowIndex = System.Math.Min(lastVisIndex, DataSourceRowsCount) - 1;
				// If the view shrank below the scroll position, Value goes back to 0; the
				// ValueChanged handler then recomputes the range.
				if(_firstVisibleRowIndex > _lastVisibleRowIndex)
				{
					vScrollBar.Value = 0;
				}
				int_vs_oldPosition = int_vs_newPosition;
			}
		#endregion
		/// <summary>
		/// Steps from a column index in one direction to the next column that is both visible and
		/// filterable, or returns -1. Starting from -1 (no editing column) and moving forward
		/// begins at column 0.
		/// </summary>
		private int findCell(bool forward, int currColumnIndex)
		{
			int inc = forward?1:-1;
			currColumnIndex+=inc;
			while(currColumnIndex>=0 && currColumnIndex<Columns.Count)
			{
				if(Columns[currColumnIndex].AllowFiltering && Columns[currColumnIndex].Visible)
					return currColumnIndex;
				currColumnIndex+=inc;
			}
			return -1;
		}
		/// <summary>
		/// Moves the editor to the neighbouring filterable column on the same row (Ctrl+Left here,
		/// Tab in FindNextCell). The current editor is always closed first. When no target exists,
		/// the editor stays closed and false is returned.
		/// </summary>
		private bool FindPreviousCell()
		{
            int currColumnIndex = Columns.IndexOf(_EditingColumn);
			int newColumnIndex = findCell(false, currColumnIndex);
			if(newColumnIndex!=-1 && newColumnIndex!=currColumnIndex)
			{
				ControlLostFocus(false);
				CheckFutureColumnLeft(Columns[newColumnIndex]);
				SetControl(Columns[newColumnIndex],false);
				return true;
			}
			ControlLostFocus(false);
			return false;
		}
		private bool FindNextCell()
		{
			int currColumnIndex = Columns.IndexOf(_EditingColumn);
			int newColumnIndex = findCell(true, currColumnIndex);
			if(newColumnIndex!=-1 && newColumnIndex!=currColumnIndex)
			{
				ControlLostFocus(false);
				CheckFutureColumnLeft(Columns[newColumnIndex]);
				SetControl(Columns[newColumnIndex],false);
				return true;
			}
			ControlLostFocus(false);
			return false;
		}		
		/// <summary>
		/// Export is done by TzTableDescriptor's managers. onlySelected picks between the selected
		/// rows and the whole filtered view, matching the Selected and Filtered menu items.
		/// </summary>
		public void ExportToExcel (bool onlySelected)
		{
			TzTableDescriptor.TzExcelManager.ExportGrid(this,onlySelected,string.Empty);
		}

		public void ExportToCSV(bool onlySelected)
		{
			TzTableDescriptor.TzCSVManager.ExportGrid(this, onlySelected);
		}

		/// <summary>
		/// Empty hook for subclasses. The right-click handler has already filled the menu when this
		/// runs.
		/// </summary>
		protected virtual void OnContextMenuOpening(object sender,CancelEventArgs e)
		{
		}	
		/// <summary>
		/// Maps a y position to a view position. Points at or above RowsTop give -1. Example: y=60
		/// with RowsTop 17 gives (43)/17 = 2, that is _firstVisibleRowIndex+2. The result can
		/// exceed the last row when the view is short, so callers check it against the count.
		/// </summary>
		public int GetRowIndexAt(int y)
		{
			if(y > RowsTop) 
			{
				int index = (y - RowsTop )/ DefaultRowHeight;
				if(index> -1 && index <VisibleRowsCount)
				{
					return _firstVisibleRowIndex + index;
				}
			}
			return -1;
		}
		#region Lock&Refresh&Udate 
		/// <summary>
		/// While refresh-locked, OnResize and the layout helpers return at once. EndRefresh runs
		/// OnResize once the locker reports unlocked, to apply whatever was skipped.
		/// </summary>
		public virtual void BeginRefresh()
		{
			refreshLock.Lock();
		}
		public virtual void EndRefresh()
		{
			refreshLock.Unlock();
			if(refreshLock.Unlocked)
				OnResize(EventArgs.Empty);
		}
		/// <summary>
		/// Every BeginUpdate needs a matching EndUpdate. EndUpdate redraws only when the locker
		/// reports unlocked after its own Unlock.
		/// </summary>
		public virtual void BeginUpdate()
		{
			updateLock.Lock();
		}
		public void EndUpdate()
		{
			updateLock.Unlock();
			if(updateLock.Unlocked)
				Draw();
		}



		#endregion
		#region Sorting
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
			Sort(Columns[columnName], sortType);
		}
		public void Sort(int columnIndex, SortOrder sortType)
		{
			Sort(Columns[columnIndex], sortType);
		}
		/// <summary>
		/// Cycles None to Ascending to Descending to Ascending, but only sets the column's
		/// SortType; the view itself is sorted by Grid_Sorted. Nothing happens unless both the
		/// column and the grid allow sorting.
		/// </summary>
		protected void Sort(TzColumnReadOnly column)
		{
			if(column != null && column.AllowSort && Sortable)
			{
				if(column.SortType==SortOrder.None)
					column.SortType = SortOrder.Ascending;
				else if(column.SortType==SortOrder.Ascending)
					column.SortType = SortOrder.Descending;
				else
					column.SortType = SortOrder.Ascending;
			}
		}
		/// <summary>
		/// Sets an explicit order under the same AllowSort and Sortable checks; used by the Sort Up
		/// and Sort Down menu items.
		/// </summary>
		private void Sort(TzColumnReadOnly column, SortOrder sortType)
		{
			if(column != null && column.AllowSort && Sortable)
			{
				column.SortType = sortType;
			}
		}			
		#endregion
		#region Search
		/// <summary>
		/// Public entry for forwarding wheel events into this grid's scrolling.
		/// </summary>
		public void ProcessMouseWheel(MouseEventArgs e)
		{
			this.OnMouseWheel(e);
		}
		/// <summary>
		/// The search control's delete key removes the editing column's filter.
		/// </summary>
		private void searchControl_DeletePressed(object sender, EventArgs e)
		{
			this.FilterDisable(this._EditingColumn);
		}
		/// <summary>
		/// Handlers get a chance to cancel, then the column's filter control is shown in a modal
		/// filter form. The filter control is removed from the form before the form is disposed,
		/// because disposing a form disposes its child controls.
		/// </summary>
		private void searchControl_SearchClick(object sender, EventArgs e)
		{
			bool cancel = false;
			this.OnSearchClicked(this._EditingColumn, ref cancel);
			if(!cancel)
			{
				TzFilterControl filterControl = (_EditingColumn.EditControl as IControlsInfo).FilterControl;
				if(filterControl!=null)
				{
					TzFormFilterReadOnly form = new TzFormFilterReadOnly(this, _EditingColumn, filterControl);
					form.ShowDialog();
					form.Controls.Remove(filterControl);
					form.Dispose();
				}
			}
		}
		
		
		/// <summary>
		/// Applies the text typed into the search row as filter of the editing column.
		/// </summary>
		/// <param name="text">The text.</param>
		private bool searchControl_Filtered(string text)
		{
			if(this._EditingColumn!=null)
			{
				object minValue = null;
				object maxValue = null;
				object value = null;
				bool isEqual = true,isEmp = false, isInvert = false;
				// Whitespace-only text removes the filter.
				string valueTrim = text.Trim();
				if(string.IsNullOrEmpty(valueTrim))
				{
					this.FilterDisable(this._EditingColumn);
					return true;
				}
				// The column's edit info parses the text into either an exact value or a min/max
				// range plus flags. Text it cannot parse returns false and leaves the filter
				// unchanged.
				if(_EditingColumn.IEditInfo.ParseFilter(valueTrim, ref value, ref minValue, ref maxValue,
					ref isEqual, ref isInvert, ref isEmp))
				{
					this.Filter(this._EditingColumn, value, minValue, maxValue,
						isEqual, isInvert, isEmp);
					return true;
				}
				
			}
			return false;
		}
		/// <summary>
		/// Disables all filters in control
		/// </summary>
		public void ClearFilters()
		{
			// Each active filter is cleared and the RowFilter rebuilt through FilterDisableCore,
			// under one update bracket, so the grid is drawn once.
			this.BeginUpdate();
			for(int i=0;i<Columns.Count;i++)
			{
				TzColumnReadOnly column = this.Columns[i];
				if(column.Filter.Filtered)
					this.FilterDisableCore(column);
			}
			this.EndUpdate();
		}
		public virtual void FilterDisable(TzColumnReadOnly column)
		{
			if(!column.Filter.Filtered) return;
			this.BeginUpdate();
			FilterDisableCore(column);
			this.EndUpdate();
		}
		private void FilterDisableCore(TzColumnReadOnly column)
		{
			// Setting isEscapeClicked makes the following ControlLostFocus skip pushing the
			// editor's value, which would otherwise reapply the filter just cleared.
			// ControlLostFocus resets the flag.
			this.isEscapeClicked = true;
			column.Filter.Clear();
			ControlLostFocus(false);
			OnSetFilter();
		}
		/// <summary>
		/// Turns a filter value into what the search control shows. For enum-valued combo box
		/// columns an int becomes the combo item at that index; other values pass through.
		/// </summary>
		protected object GetStringForFilterObject(TzColumnReadOnly column, object obj)
		{
			if(obj==null)
				return null;
			if( column.EditControl.GetType()==typeof(TzGridComboBox))
			{
				TzGridComboBox combo = (TzGridComboBox)column.EditControl;
				if(combo.EnumValue && obj!=null && obj is int)
					return combo.Items[(int)obj];
			}
			return obj;
		}
		/// <summary>
		/// Filters the specified column.
		/// </summary>
		/// <param name="column">The column.</param>
		/// <param name="value">The value.</param>
		/// <param name="isEqual">If set to <see langword="true"/> then column's filter type equals to '=', otherwise '<' or '>'.</param>
		/// <param name="isInvert">If set to <see langword="true"/> values less or more than value filtered, otherwise equals' value'.</param>
		public void Filter(TzColumnReadOnly column, object value, bool isEqual, bool isInvert ,bool isEmpty)
		{
			// Does nothing when filtering is off, when the column is not in this grid, or when
			// value is null. An exact-value filter clears any range.
			if(!AllowFiltering || this.Columns.IndexOf(column)==-1 || value==null) return;
			this.BeginUpdate();
			column.Filter.MinValue = column.Filter.MaxValue = null;
			column.Filter.Value = value;
			column.Filter.IsEqual = isEqual;
			column.Filter.IsInvert = isInvert;
			column.Filter.IsEmpty = isEmpty;
			this.OnSetFilter();
			// If the search editor is open on this column, it is updated to show the new filter.
			// Date-picker columns are flagged so the editor can format dates.
			if(column == _EditingColumn)
			{
				TzSearchInfo info = new TzSearchInfo(
					this.GetStringForFilterObject(column,value),
					null, 
					null, 
					column.EditControl.GetType()==typeof(TzGridDatePicker),
					isEqual,isInvert,isEmpty);
				(SearchControl as IControlsInfo).Value = info;
			}
			this.EndUpdate();
		}
		/// <summary>
		/// Filters the specified column.
		/// </summary>
		/// <param name="column">The column.</param>
		/// <param name="minValue">The min value.</param>
		/// <param name="maxValue">The max value.</param>
		public void Filter(TzColumnReadOnly column, object minValue,object maxValue, bool isEqual, bool isInvert, bool isEmpty)
		{
			if(!AllowFiltering || this.Columns.IndexOf(column)==-1 || (minValue==null && maxValue==null)) return;
			this.BeginUpdate();
			column.Filter.Value = null;
			column.Filter.MinValue = minValue;
			column.Filter.MaxValue = maxValue;
			column.Filter.IsEqual = isEqual;
			column.Filter.IsInvert = isInvert;
			column.Filter.IsEmpty = isEmpty;
			this.OnSetFilter();
			if(column == _EditingColumn)
			{
				TzSearchInfo info = new TzSearchInfo(null,
					this.GetStringForFilterObject(column,minValue) ,
					this.GetStringForFilterObject(column,maxValue) ,
					column.EditControl.GetType()==typeof(TzGridDatePicker),
					isEqual,isInvert,isEmpty);
				(SearchControl as IControlsInfo).Value = info;
			}
			this.EndUpdate();
		}
		/// <summary>
		/// An exact value wins over a range. With neither, the column's filter is removed.
		/// </summary>
		public void Filter(TzColumnReadOnly column, object Value, object minValue,object maxValue, bool isEqual, bool isInvert, bool isEmpty)
		{
			if(Value != null)
			{
				Filter(column,Value, isEqual, isInvert,isEmpty);
			}
			else if(minValue != null || maxValue != null)
			{
				Filter(column,minValue,maxValue, isEqual, isInvert,isEmpty);
			}	
			else
			{
				FilterDisable(column);
			}
			
		}
		#endregion
		/// <summary>
		/// Public entry to this grid's keyboard command handling.
		/// </summary>
		public bool ProcessKeys(ref System.Windows.Forms.Message msg, Keys keyData)
		{
			return ProcessCmdKey(ref msg, keyData);
		}
		/// <summary>
		/// Sets a cell through the normal edit path: it selects the row, opens the column's editor,
		/// assigns the value, then closes the editor. Closing lets info_ValueChanged write the cell
		/// and raise the edit events. Columns that are not editable, and unknown names, return
		/// false.
		/// </summary>
		public bool SetCellValue(int rowIndex, string columnName, object value)
		{
			if(!Columns.Contains(columnName) || rowIndex<0 || rowIndex>DataSourceRowsCount)
				return false;
			TzColumnReadOnly column = Columns[columnName];
			if(!column.AllowEdit)
				return false;
			// Replacing the selection with this one row is needed because SetControl only opens
			// editors for a single selected row.
			SelectRow(rowIndex, true);
			SetControl(column, true);
			// SetActiveControl focused the editor, so the grid's ActiveControl is that editor if
			// it opened.
			IControlsInfo info=this.ActiveControl as IControlsInfo;
			if(info!=null)
			{
				info.Value=value;
				ControlLostFocus(false);
				return true;
			}
			return false;
		}
		#region Properties
		/// <summary>
		/// OnColumns and ColumnCurrentActive are recomputed on every mouse press and describe where
		/// it landed.
		/// </summary>
		public bool OnColumns { get { return this.onColumns;}}
		public TzColumnReadOnly ColumnCurrentActive { get { return this.columnCurrentActive;}}
		#endregion
		/// <summary>
		/// Empty hook for subclasses. It runs after a right click has adjusted the selection and
		/// before the menu is built.
		/// </summary>
		protected virtual void OnBeforeRightMouseClick(MouseEventArgs e)
		{
		}

		#endregion
		#region Handlers
		/// <summary>
		/// Handles left and right presses for header, border, search row and data rows, and keeps
		/// ColumnCurrentActive and OnColumns up to date for the context menu and copy commands.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			int x = e.X - ClientRectangle.Left;
			int y = e.Y - ClientRectangle.Top;
			// Focus is taken under the lock so OnEnter does not select row 0 before this click
			// selects its own row.
			if(!Focused)
			{
				lockSelectFirstRow.Lock();
				Focus();
				lockSelectFirstRow.Unlock();
			}
			columnCurrentActive = columnByX(x);
			onColumns = false;
			// True only strictly inside the header band, e.g. 17 < y < 34 with a search row.
			int temp = this.CanSearch? DefaultRowHeight:0;
			if(y>temp && y < temp + DefaultRowHeight)
				onColumns = true;
			toolTip.RemoveAll();
			int rowIndex = this.GetRowIndexAt(y);
			switch(e.Button)
			{	
				case MouseButtons.Left:
					// A press inside a header's interior becomes DownColumn, which sorts on
					// release or starts a drag on move. A press near a column's right edge becomes
					// DownBorder, and _SplitterSize starts at the mouse's distance from the
					// column's left edge.
					if(onColumns)		// if user clicked on columns
					{
						if(columnCurrentActive!=null)		
						{
							_movingPoint.X = e.X;
							_movingPoint.Y = e.Y;
							_MState = TzGridReadOnly.TzMouseState.DownColumn;
							_ResizingColumn = columnCurrentActive;
						}
						else 	if(e.X <= this.ColumnsWidth + 2) 
						{
							// Reached when the press is within the total column width (plus 2
							// pixels) but not inside any column's interior.
							columnCurrentActive = columnBorderByX(x);
							if(columnCurrentActive != null && columnCurrentActive.AllowResize) 
							{
								_MState = TzGridReadOnly.TzMouseState.DownBorder;
								_SplitterSize = x - ht_ColumnsLeft[columnCurrentActive.Name];
								_ResizingColumn = columnCurrentActive;
								DrawLines(true, e.X);
							}
						}
					}
					else if(!onColumns && e.Clicks == 1)		// if user clicked on row
					{						
						// A click outside an open editor closes it before the selection changes.
						_ResizingColumn = columnCurrentActive;
						if(this.workControl!=null)
						{
							if(!this.workControl.Bounds.Contains(e.X,e.Y))
								ControlLostFocus(false);
						}
						// A plain click replaces the selection; rowIndex -1 selects the search
						// row. An editor opens if the press is in the search row while filtering
						// is allowed, or on an editable cell of a real row.
						if(!isCtrlPressed && !isShiftPressed)
						{
							SelectRow(rowIndex,true);
							if(columnCurrentActive!=null &&
								(CanSearch && AllowFiltering && e.Y<DefaultRowHeight
								|| rowIndex!=-1 && columnCurrentActive.AllowEdit && rowIndex<DataSourceRowsCount))
							{
								bool firstDo = true;
								TzRowReadOnly row = null;
								// The row is run through DrawRowEvent to learn whether the cell is
								// visible; hidden cells get no editor.
								if(rowIndex!=-1)
								{
									row = new TzRowReadOnly(this.DataSource[rowIndex]); 
									OnDrawRow(row);
									firstDo = row[columnCurrentActive.Name].Visible;
								}
								if(firstDo)
								{
									this.BeginUpdate();
									// CellActivated is raised before the editor appears, inside
									// one update bracket.
									OnCellActivated(row, columnCurrentActive);
									SetControl(columnCurrentActive, true);
									this.EndUpdate();
								}
							}										
						}
						else if(isCtrlPressed && rowIndex!=-1)
						{
							// Ctrl+click toggles one row in or out of the selection.
							this.BeginUpdate();
							if(SelectedRowIndexes.Contains(rowIndex))
								SelectedRowIndexes.Remove(rowIndex);
							else
								SelectedRowIndexes.Add(rowIndex);
							OnSelectedIndexChanged();
							this.EndUpdate();
						}
						else if(isShiftPressed && rowIndex!=-1)
						{
							// Shift+click adds every row between the smallest and largest of the
							// clicked row and the current selection. Example: selection {3}, click
							// 7 adds 4..7; selection {3,10}, click 7 fills 3..10.
							this.BeginUpdate();
							int maxIndex = System.Math.Min(rowIndex, RowsCount-1);
							int minIndex = rowIndex;
							foreach(int i in SelectedRowIndexes)
							{
								maxIndex = System.Math.Max(maxIndex, i);
								minIndex = System.Math.Min(minIndex, i);
							}
							for(int i=minIndex;i<=maxIndex;i++)
								if(!SelectedRowIndexes.Contains(i))
									SelectedRowIndexes.Add(i);
							OnSelectedIndexChanged();
							
							this.EndUpdate();
						}
						if(!Focused && this.workControl==null) Focus();
					}
					else if(!onColumns && e.Clicks == 2 && e.Y > RowsTop)
					{
						// A double click below the header raises MouseDoubleClicked and returns
						// before base.OnMouseDown.
						OnMouseDoubleClicked(this, EventArgs.Empty);
						return;
					}
					break;
				case MouseButtons.Right:
					// A right click on an unselected row makes it the only selection; a right
					// click inside a multi-row selection keeps it.
					if(!SelectedRowIndexes.Contains(rowIndex))
						SelectRow(rowIndex, true);
					this.OnBeforeRightMouseClick(e);
					#region enabled menu items

						// isRowActive means a data or search row was hit. notIsRowActive means
						// anywhere below the header band, including empty space under the last
						// row.
						bool isRowActive = rowIndex!=-1;
						bool notIsRowActive = y > temp + DefaultRowHeight;
						// The menu is rebuilt from MenuItems on every right click. Each TzMenuItem
						// appears only if its rule from ht_ContextMenu holds; separators always go
						// in.
						cm_Columns.Items.Clear();
						foreach(ToolStripItem item in MenuItems)
						{
							if(item is TzMenuItem) 
							{
								TzContextMenuItemEnabled menEnabled = ht_ContextMenu[item];
								bool enabled = false;
								switch(menEnabled)
								{
									case TzContextMenuItemEnabled.Always: enabled = true; break;
									case TzContextMenuItemEnabled.OnColumn: enabled = onColumns && columnCurrentActive != null; break;
									case TzContextMenuItemEnabled.OnColumnCanSort: enabled = onColumns && columnCurrentActive != null && columnCurrentActive.AllowSort; break;
									case TzContextMenuItemEnabled.OnColumns: enabled = onColumns; break;
									case TzContextMenuItemEnabled.OnOneRow: enabled = isRowActive; item.Enabled = rowIndex!=-1; break;
									case TzContextMenuItemEnabled.OnRow: 
										enabled = rowIndex!=-1; 
										if(item == this.itemDelete)
											enabled = enabled && this.AllowDelete;
										break;
									// Export items appear for any click below the header band.
									case TzContextMenuItemEnabled.OnRows: enabled = notIsRowActive; break;
									case TzContextMenuItemEnabled.OnCell: enabled = isRowActive && columnCurrentActive != null;
										break;
								}
								// ShowExportExcel is checked here because the constructor read it
								// before callers could change it.
								if(!ShowExportExcel && (item == itemExportExcel || item == itemExportCSV))
									enabled = false;
								if(enabled)
									cm_Columns.Items.Add(item);
							}
							else
								cm_Columns.Items.Add(item);
						}
						// Rules can remove items around a separator, so a separator left at the
						// top or bottom is trimmed.
						if(cm_Columns.Items.Count>0 && cm_Columns.Items[0] is ToolStripSeparator)
							cm_Columns.Items.RemoveAt(0);
						if(cm_Columns.Items.Count>0 && cm_Columns.Items[cm_Columns.Items.Count-1] is ToolStripSeparator)
							cm_Columns.Items.RemoveAt(cm_Columns.Items.Count-1);
						// The sort and remove menu handlers act on this column.
						_ResizingColumn = columnCurrentActive;
						if(cm_Columns.Items.Count>0)
							cm_Columns.Show(PointToScreen(new Point(e.X, e.Y)));
						#endregion
					break;
			}			
			base.OnMouseDown(e);
		}
		/// <summary>
		/// Completes what OnMouseDown started. A header press without a drag sorts the column under
		/// the release point; a dragged border applies the new width; an unmoved border press
		/// repaints to erase the splitter line.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			int x = e.X - ClientRectangle.Left;
			switch(_MState)
			{
				// Sort toggles the order of the column under the release point.
				case TzMouseState.DownColumn:
					TzColumnReadOnly column = columnByX(x);
					if(column!=null && column.AllowSort)
						Sort(column.Name);
					break;
				// An unchanged width still runs an update bracket so the splitter line drawn on
				// the window is painted over.
				case TzMouseState.Move:
					if(_ResizingColumn.Width!=_SplitterSize)
						_ResizingColumn.Width = _SplitterSize;
					else
					{
						this.BeginUpdate();
						this.EndUpdate();
					}
					Cursor = Cursors.Default;
					_ResizingColumn = null;
					break;
				// A press on a border without any movement still drew a splitter line, which
				// Invalidate removes.
				case TzMouseState.DownBorder:
					Invalidate();
					break;
			}
			_MState = TzMouseState.None;
			base.OnMouseUp(e);
		}
		/// <summary>
		/// Advances the mouse state machine: it shows header tooltips, starts drags, tracks the
		/// resize line and sets the split cursor.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int x = e.X - ClientRectangle.Left;
			int y = e.Y - ClientRectangle.Top;
			int temp = this.CanSearch? DefaultRowHeight:0;
			bool msInDefRowHeightRegion = y>temp && y < temp + DefaultRowHeight;
			// Hovering the header band while idle switches to OnBorder so the cursor logic below
			// runs.
			if(msInDefRowHeightRegion && (int)_MState==0)
				_MState = TzMouseState.OnBorder;
			// Uses the raw e.X, unlike the other hit tests here, which subtract the border offset
			// first.
			TzColumnReadOnly column = columnByX(e.X);
			if (msInDefRowHeightRegion && column!=null)
				ShowToolTip(column);
			int delta;
			switch (_MState)
			{
				// The first move after a border press switches to Move; the line follows from the
				// next move.
				case TzMouseState.DownBorder:
					#region Resize head
					_MState = TzMouseState.Move;
					#endregion
					break;
				case TzMouseState.DownColumn:
					#region Starting Drag&Drop
					// The drag starts after more than 5 pixels of combined horizontal and vertical
					// movement, and only if AllowDrop is set.
					if (Math.Abs(e.X - _movingPoint.X) + Math.Abs(e.Y - _movingPoint.Y) > 5
						&& AllowDrop)
					{
					_MState = TzMouseState.None;
						TzFieldInfoReadOnly fieldInfo;
						// Columns of 10 pixels or less are reported with width 10.
						if(_ResizingColumn.Width>10)
							fieldInfo = new TzFieldInfoReadOnly(_ResizingColumn.Name, _ResizingColumn.Caption, _ResizingColumn.Width, this);
						else
							fieldInfo = new TzFieldInfoReadOnly(_ResizingColumn.Name, _ResizingColumn.Caption, 10, this);
						// A floating copy of the header is shown at the cursor, offset by half the
						// column width and one row height plus 2.
						GridDraw._dxdy.Height=DefaultRowHeight+2;
						GridDraw._dxdy.Width=_ResizingColumn.Width/2;
						GridDraw.DrawColumn(_ResizingColumn.Caption, _ResizingColumn.Width);
						GridDraw._formColumn.ColRectSize = new Size(_ResizingColumn.Width, 17);
						GridDraw._formArrows = new TzFormArrowsReadOnly(this);
						GridDraw._formColumn.SetCoordDrag(Control.MousePosition - GridDraw._dxdy);
						GridDraw._formColumn.Show();
						GridDraw._formColumn.BringToFront();
						_ResizingColumn=null;
						// DoDragDrop returns only when the drag ends, so the arrows form can be
						// disposed right after it.
						this.DoDragDrop(fieldInfo, DragDropEffects.Move);
						GridDraw._formArrows.Dispose();
					}
					#endregion
					break;
				case TzMouseState.Move:
					// New width = mouse x minus the column's left edge, accepted only above 10 and
					// while the mouse is inside the client area. Example: left 100, x 160 gives
					// 60.
					delta = x - ht_ColumnsLeft[_ResizingColumn.Name];
					if(delta > 10 && e.X < ClientRectangle.Right) 
					{
						_SplitterSize = delta;
						DrawLines(false, e.X);
					}
					break;
				case TzMouseState.OnBorder:
					// The split cursor shows only in the header band, outside every column
					// interior, within the scrolled column width and right of the left border.
					if(msInDefRowHeightRegion && column==null && x <= ColumnsWidth - hScrollBar.Value + 2 && x > ClientRectangle.Left) 
					{
						Cursor = Cursors.VSplit;	
					}
					else
					{
						_MState = TzMouseState.None;
						Cursor = Cursors.Default;
					}
					break;
			}
		}
		/// <summary>
		/// Each standard wheel notch (Delta 120) moves one row. Scrolling down stops once the last
		/// page is reached: with 30 rows and LargeChange 10, Value stays at 20 or below.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// The new value is checked against 0 and the page limit before it is applied.
			int temp = vScrollBar.Value-e.Delta/120;
			if(vScrollBar.Enabled && temp>=0)
			{
				// Upward scrolling (positive Delta) skips the page limit check.
				if(temp <= vScrollBar.Maximum - vScrollBar.LargeChange+1 || e.Delta>0) 
					vScrollBar.Value = temp;
			}
			base.OnMouseWheel(e);
		}
		/// <summary>
		/// Accepts only a column dragged from this same grid; other data goes to the base class.
		/// The insertion index depends on which half of a column the cursor is over.
		/// </summary>
		protected override void OnDragOver(DragEventArgs drgevent)
		{
			if(DesignMode || !this.AllowDrop) return;
			// The field info names the grid it came from, so columns from another grid fall
			// through to the base class.
			if(drgevent.Data.GetDataPresent(typeof(TzFieldInfoReadOnly)) && (drgevent.Data.GetData(typeof(TzFieldInfoReadOnly)) as TzFieldInfoReadOnly).Grid == this)
			{
				int x = 0,
					gridXStartColumn = 0, 
					columnXleft	=0, 
					columnXhalf	=0, 
					columnXright	=0;
				bool flagfixed = false;
				System.Drawing.Point dropPoint = PointToClient(Control.MousePosition);
				// Left half of a column inserts before it, right half after it. Example: a column
				// at 100..180 has its half at 140, so x 130 gives its index and x 150 gives its
				// index+1.
				foreach(TzColumnReadOnly column in Columns)
				{
					if ( !column.Visible) continue;
					columnXleft	= ht_ColumnsLeft[column.Name];
					columnXhalf = columnXleft + column.Width/2;
					columnXright	= columnXleft + column.Width;
					if (dropPoint.X >=columnXleft && dropPoint.X <= columnXhalf) 
					{
						flagfixed = true;
						_NDDEndColumn = Columns.IndexOf(column);
						break;
					}
					else if(dropPoint.X>=columnXhalf && dropPoint.X <= columnXright) 
					{
						flagfixed = true;
						_NDDEndColumn = Columns.IndexOf(column)+1;
						break;
					}
				}
				// Past the last visible column's right edge, the column goes to the end. In a gap
				// between columns the previous target is kept.
				if(!flagfixed && dropPoint.X>columnXright) 
				{
					_NDDEndColumn = Columns.Count;
				}
				// The arrow marker sits at the target column's left edge, or at the right edge of
				// the last column when appending.
				if(_NDDEndColumn<Columns.Count)
					x = ht_ColumnsLeft[Columns[_NDDEndColumn].Name];
				else
					x = ht_ColumnsLeft[Columns[_NDDEndColumn-1].Name] + Columns[_NDDEndColumn-1].Width;
				
				// Near the vertical scrollbar the marker is hidden.
				if( x < Width - vScrollBar.Width)
				{
					TzFieldInfoReadOnly fieldInfo = drgevent.Data.GetData(typeof(TzFieldInfoReadOnly)) as TzFieldInfoReadOnly;
					if( fieldInfo!=null && Columns.Contains(Columns[fieldInfo.Name]) )
					{
						drgevent.Effect = DragDropEffects.Move;
					
						if(!GridDraw._formArrows.Visible)
							GridDraw._formArrows.Show();
					}
				}
				else
						GridDraw._formArrows.Hide();
				// The arrows sit 12 pixels above the header's top edge, which is y 17 with a
				// search row.
				int temp = -12;
				if(this.CanSearch)
					temp += DefaultRowHeight;
				GridDraw._formArrows.SetCoordArrows(this.PointToScreen(new Point(x-5,temp)));	
			}
			else 
				base.OnDragOver(drgevent);
		}
		/// <summary>
		/// Moves the dragged column to the index computed by OnDragOver. Hidden columns dragged in
		/// from the field chooser are also made visible and resizable. If OnDragOver never set an
		/// index, nothing moves.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			if(DesignMode || !this.AllowDrop) return;
			if(drgevent.Data.GetDataPresent(typeof(TzFieldInfoReadOnly)))
			{
				TzFieldInfoReadOnly fieldInfo = drgevent.Data.GetData(typeof(TzFieldInfoReadOnly)) as TzFieldInfoReadOnly;
				if( fieldInfo!=null && _NDDEndColumn != -1)
				{
					this.BeginUpdate();
					// Marks the drag payload as moved.
					fieldInfo.IsMoved = true;
					int ind = Columns.IndexOf(Columns[fieldInfo.Name]);
					Columns[fieldInfo.Name].AllowResize=true;
					Columns[fieldInfo.Name].Visible=true;
					// Done in one update bracket, so the grid is drawn once after the move.
					Columns.ChangePlace(ind, _NDDEndColumn);
					this.EndUpdate();
				}
			}
			else
				base.OnDragDrop(drgevent);
		}
		/// <summary>
		/// The arrows stay up if the cursor left the grid onto the arrows form itself.
		/// </summary>
		protected override void OnDragLeave(EventArgs e)
		{
			if(DesignMode || !this.AllowDrop) return;
			if(!GridDraw._formArrows.Region.IsVisible(Control.MousePosition))
				GridDraw._formArrows.Hide();
			base.OnDragLeave(e);
		}
		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			if(DesignMode || !this.AllowDrop) return;
			if(drgevent.Data.GetDataPresent(typeof(TzFieldInfoReadOnly)) && (drgevent.Data.GetData(typeof(TzFieldInfoReadOnly)) as TzFieldInfoReadOnly).Grid == this)
			{
				GridDraw._formArrows.Show();
			}
			base.OnDragEnter(drgevent);
		}
		/// <summary>
		/// At drop or cancel the floating header is hidden, and the arrows too unless the cursor is
		/// over them. While the drag continues, the floating header follows the cursor.
		/// </summary>
		protected override void OnQueryContinueDrag(QueryContinueDragEventArgs qcdevent)
		{
			if(DesignMode || !this.AllowDrop) return;
			// Continue means the drag is still in progress; any other action ends it.
			if(qcdevent.Action != DragAction.Continue)
			{
				GridDraw._formColumn.Hide();
				if(GridDraw == null || GridDraw._formArrows == null || GridDraw._formArrows.Region == null)
					return;
				if(!GridDraw._formArrows.Region.IsVisible(Control.MousePosition))
				{
					GridDraw._formArrows.Hide();
					return;
				}
			}
			else
			{
				// Keeps the floating header at the same offset from the cursor.
				GridDraw._formColumn.SetCoordDrag(Control.MousePosition - GridDraw._dxdy);
			}
		}
		#region behaivor controls handlers
		/// <summary>
		/// Draw skips hidden grids, so becoming visible reruns layout and drawing. Skipped while an
		/// update is open.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);		
			if(Visible && updateLock.Unlocked)
			{
				BeginUpdate();
				OnResize(EventArgs.Empty);
				EndUpdate();
			}
		}
		/// <summary>
		/// Skipped while refresh-locked; EndRefresh calls it again later.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			if(refreshLock.Locked)return;
			OnResizeCore();
			base.OnResize(e);
		}
		/// <summary>
		/// Called when [resize core].
		/// </summary>
		private void OnResizeCore()
		{
			// Lays out both scrollbars inside the border, derives the client rectangle from them,
			// reruns horizontal and vertical layout, and recreates the back buffer at the new
			// size. The final EndUpdate draws it.
			BeginUpdate();
			int bsize = 0;
			if(BorderStyle != BorderStyle.None)
				bsize = 1;
			// The vertical bar runs the full inner height at the right. The horizontal bar sits at
			// the bottom and leaves room for the vertical bar.
			this.vScrollBar.Location = new System.Drawing.Point(Width-vScrollBar.Width-bsize, bsize);
			vScrollBar.Height = Height-2*bsize;
			hScrollBar.Location = new System.Drawing.Point(bsize, Height-hScrollBar.Height-bsize);
			hScrollBar.Width = Width-vScrollBar.Width-2*bsize;
			clientRectangle.X = clientRectangle.Y = bsize;
			// The vertical bar is always visible, so its width is always taken from the client
			// width.
			clientRectangle.Width = Width - vScrollBar.Width-2*bsize;
			if(clientRectangle.Width < 1)
				clientRectangle.Width = 1;
			// ResizeHor may show or hide the horizontal bar. The client height is then computed by
			// hScrollBar_VisibleChanged either way.
			ResizeHor();
			hScrollBar_VisibleChanged(null, EventArgs.Empty);
			if(t_bitmap != null) 
			{t_bitmap.Dispose(); t_bitmap=null;}
			if(t_graphics != null) 
			{t_graphics.Dispose();t_graphics=null;}
			// The old buffer was disposed above, and the new one matches the client rectangle
			// exactly.
			t_bitmap = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
			t_graphics = Graphics.FromImage(t_bitmap);			
			EndUpdate();
		}

		/// <summary>
		/// Switches the highlight to the focused color.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{	
			SelectedRowColor=defSelectedRowColor;
			base.OnEnter(e);
			// Entering by keyboard with nothing selected selects row 0. An entry caused by a mouse
			// press is skipped through the lock, and an empty source is ignored by SelectRow.
			if(lockSelectFirstRow.Unlocked && SelectedRowIndexes.Count == 0)
			{
				SelectRow(0,true);
			}
		}
		/// <summary>
		/// Ctrl takes precedence, so Ctrl+Shift records only Ctrl.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if(Focused)
			{
				if(e.Control)
					isCtrlPressed = true;
				else if(e.Shift)
					isShiftPressed = true;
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
		/// Grid keyboard commands. These keys also reach this method while a child editor has
		/// focus, so the arrow keys can move an open editor from row to row.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
		{
			switch(keyData)
			{
				// Enter ends the edit and is swallowed; without an editor it goes to the base
				// class.
				case Keys.Enter:
					{
						if(workControl!=null)
						{
							ControlLostFocus(false);
							return true;
						}
						break;
					}
				// Escape only collapses a multi-row selection to nothing. Editor cancellation goes
				// through isEscapeClicked instead.
				case Keys.Escape:
					{
						if(SelectedRowIndexes.Count > 1)
						{
							this.BeginUpdate();
							SelectedRowIndexes.Clear();
							OnSelectedIndexChanged();
							this.EndUpdate();
						}
					}
					break;
				// All three Delete variants go through RemoveRows with its checks and
				// confirmation.
				case Keys.Delete:
				case Keys.Control|Keys.Delete:
				case Keys.Shift|Keys.Delete:
					{
						RemoveRows();
					}
					break;
				// Ctrl+Left and Tab move the open editor between columns. Without an editor they
				// go to the base class.
				case Keys.Left | Keys.Control:
					if(workControl!=null)
					{
						FindPreviousCell();
						return true;
					}
					break;
				case Keys.Tab:
					if(workControl!=null)
					{
						FindNextCell();
						return true;
					}
					break;
				// Up moves the single selection up one row and reopens the editor in the same
				// column. Example: selection [5] scrolls row 4 into view, then selects 4. With
				// nothing selected and 12 rows, the last row (11) is selected.
				case Keys.Up:
				{					
					// SelectRow with toSelect=false only scrolls; the selection list is changed
					// directly below.
					if(SelectedRowIndexes.Count == 1 && SelectedRowIndexes[0]>0)
						SelectRow(SelectedRowIndexes[0]-1, false, false);
					// z is the current row, or -1 when the move cannot be made.
					int z = (SelectedRowIndexes.Count == 1 && SelectedRowIndexes[0] > 0)? SelectedRowIndexes[0]: -1;
					// An empty selection starts from one past the last row, so the z-1 below
					// selects the last row.
					if(z == -1 && SelectedRowIndexes.Count == 0 && DataSourceRowsCount > 0)
						z = DataSourceRowsCount;
					if(z > 0)
					{
						this.BeginUpdate();
						TzColumnReadOnly column = _EditingColumn;
						if(column != null)
							ControlLostFocus(false);
						if(SelectedRowIndexes.Count == 0)
							SelectedRowIndexes.Add(z - 1);
						else
							SelectedRowIndexes[0] = z - 1;
						if(column != null)
							SetControl(column, false);
						this.EndUpdate();
					}
				}
					return true;
				// Down mirrors Up: selection [5] becomes [6], with the editor reopened in the same
				// column. The key is always swallowed, so focus does not move.
				case Keys.Down:
				{					
					if(SelectedRowIndexes.Count == 1 && SelectedRowIndexes[0]<DataSourceRowsCount-1)
						SelectRow(SelectedRowIndexes[0]+1, false, false);
					int z = (SelectedRowIndexes.Count == 1 && SelectedRowIndexes[0]< DataSourceRowsCount-1)?
													SelectedRowIndexes[0]: -1;
					if(z == -1 && SelectedRowIndexes.Count == 0 && DataSourceRowsCount > 1)
						z = 0;
					if(z > -1)
					{
						this.BeginUpdate();
						TzColumnReadOnly column = _EditingColumn;
						if(column != null)
							ControlLostFocus(false);
						if(SelectedRowIndexes.Count == 0)
							SelectedRowIndexes.Add(z + 1);
						else
							SelectedRowIndexes[0] = z + 1;
						if(column != null)
							SetControl(column, false);
						this.EndUpdate();
					}
				}
					return true;
				// PageDown and PageUp jump by VisibleRowsCount and clamp at the ends. Example: 10
				// visible rows at position 25 of 30 rows lands on 29.
				case Keys.PageDown:
				{
					if(SelectedRowIndexes.Count == 1 && DataSource != null)
					{
						int z = Math.Min(DataSourceRowsCount - 1, SelectedRowIndexes[0] + VisibleRowsCount);
						SelectRow(z, true);
					}
				}
					return true;
				case Keys.PageUp:
				{
					if(SelectedRowIndexes.Count == 1 && DataSource != null)
					{
						int z = Math.Max(0, SelectedRowIndexes[0] - VisibleRowsCount);
						SelectRow(z, true);
					}
				}
					return true;
				case Keys.Home | Keys.Control:
				{
					if(DataSourceRowsCount > 0)
						SelectRow(0, true);
				}
					return true;
				case Keys.End | Keys.Control:
				{
					if(DataSourceRowsCount > 0)
						SelectRow(DataSourceRowsCount - 1, true);
				}
					return true;
				// The context-menu key opens the menu at the mouse through a synthetic right
				// click, and only while the mouse is over the client area.
				case Keys.Apps:
				{
					Point topPoint = PointToScreen(Point.Empty);
					Rectangle cRect = new Rectangle(clientRectangle.Location, clientRectangle.Size);
					cRect.Offset(topPoint);
					if(cRect.Contains(Control.MousePosition))
					{
						Point mp = PointToClient(Control.MousePosition);
						MouseEventArgs msevarg = new MouseEventArgs(MouseButtons.Right,1,mp.X,mp.Y,0);
						OnMouseDown(msevarg);
					}
				}
					break;
				// Insert is swallowed so it reaches neither the base class nor the editors.
				case Keys.Insert:
				case Keys.Control | Keys.Insert:
				{
					return true;
				}
				// Selects every row of the current view.
				case Keys.Control | Keys.A:
					if(DataSource != null)
					{
						BeginUpdate();
						SelectedRowIndexes.Clear();
						for(int i=0;i < this.DataSourceRowsCount;i++)
							SelectedRowIndexes.Add(i);
						OnSelectedIndexChanged();
						EndUpdate();
					}
					break;
				// Same action as the Filtered item under Export to Excel.
				case Keys.Alt | Keys.Control | Keys.E:
					this.itemExportExcel_All.PerformClick();
					return true;
				// F5 asks handlers to reload data through DataNeeded.
				case Keys.F5:
					if(this.DataNeeded!=null)
						this.DataNeeded(this,EventArgs.Empty);
					break;
				// Left and Right scroll horizontally by one pixel when no editor is open.
				case Keys.Right:
						if(workControl==null && hScrollBar.Enabled)
						{
							if(hScrollBar.Value+hScrollBar.LargeChange < hScrollBar.Maximum)
								hScrollBar.Value+=1;
							return true;
						}
						break;
				case Keys.Left:
					{
						if(workControl==null && hScrollBar.Enabled)
						{
							if(hScrollBar.Value >0 )
								hScrollBar.Value-=1;
							return true;
						}
						break;
					}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		/// <summary>
		/// Recomputes both scroll ranges and redraws with the enabled or disabled colors.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			this.BeginUpdate();
			ResizeHor();
			ResizeVert();
			this.EndUpdate();
			base.OnEnabledChanged(e);
		}
		/// <summary>
		/// Any open edit is committed without pulling focus back to the grid, and the unfocused
		/// highlight color is applied.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			isShiftPressed = false;
			isCtrlPressed = false;
			// toFocus=false, because focus is leaving and must not be taken back.
			if(workControl!=null)
				ControlLostFocus(false,false);
			SelectedRowColor = UnFocusedSelectedColor;
			base.OnLeave(e);
		}
		/// <summary>
		/// If a column drag was under way, a cancel is simulated so the floating forms are hidden.
		/// </summary>
		protected override void OnLostFocus(EventArgs e)
		{
			isShiftPressed = false;
			isCtrlPressed = false;
			// The field is checked directly so the GridDraw getter does not create the helper.
			if (this._gridDraw!=null && GridDraw.StartDD)
			{
				GridDraw.StartDD = false;
				QueryContinueDragEventArgs sd = new QueryContinueDragEventArgs(0,false,DragAction.Cancel);
				this.OnQueryContinueDrag(sd);
			}
			base.OnLostFocus(e);
		}
		protected override void OnBackColorChanged(EventArgs e)
		{
			this.BeginUpdate();
			this.EndUpdate();
			base.OnBackColorChanged(e);
		}
		protected override void OnForeColorChanged(EventArgs e)
		{
			this.BeginUpdate();
			this.EndUpdate();
			base.OnForeColorChanged(e);
		}
		/// <summary>
		/// When the grid is placed in a parent, its stored configuration is loaded. When removed
		/// (outside Dispose), the configuration is saved. Then the owning form is tracked for
		/// moves, or the old form's handler is removed.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			// Config load and save happen only when ConfigActive is set.
			if (this.ConfigActive)
			{
				if(Parent != null)
					LoadConfig();
				else if (!Disposing)
					SaveConfig();
			}
			base.OnParentChanged(e);
			// Parent_ParentChanged finds the form now, or waits until an ancestor reaches one.
			if(Parent != null) 
			{
				Parent_ParentChanged(Parent,EventArgs.Empty);
			}
			else 
			{
				if(parentForm!=null) 
				{
					parentForm.LocationChanged -= new EventHandler(form_LocationChanged);
					parentForm=null;
				}
			}
		}
		/// <summary>
		/// DoneControl runs only for managed disposal (disposing true).
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				DoneControl();
			base.Dispose(disposing);
		}

		protected override AccessibleObject CreateAccessibilityInstance() 
		{ // Accessibility
             return new TzGridReadOnlyAccessible(this);
		}
		#endregion
		#region Edit control section
		/// <summary>
		/// Opens an editor for a column on the current row. A selection of exactly [-1] means the
		/// search row and uses the shared search control; otherwise the column's own EditControl is
		/// used, placed over the selected data row.
		/// </summary>
		private void SetControl(TzColumnReadOnly column, bool fromMouseClick)
		{	
			// Runs first: the scroll it may cause rebuilds the left-edge table, which the editor
			// position below reads.
			CheckFutureColumnLeft(column);
			bool hasBorder = this.BorderStyle != BorderStyle.None;

			int bsize = hasBorder ? 1 : 0;
			// True only for a single selection that is the search row.
			bool isFilterConcrete = SelectedRowIndexes.Count == 1 && SelectedRowIndexes[0]==-1;
			Control control =null;
			Point point = Point.Empty;
			if(isFilterConcrete)
			{
				// The search editor type follows the column's editor: boolean-style controls use a
				// boolean mask, TzPersonRoleControl an enum mask, everything else a string mask.
				point = new Point(ht_ColumnsLeft[column.Name] +1 + bsize, 0 + bsize);
				TzSearchType type = 
					column.EditControl.GetType()==typeof(TzGridCheckBox)
					||column.EditControl.GetType()==typeof(TzGridRadioButton)
					||column.EditControl.GetType()==typeof(TzGridBooleanPictureButton)
					?TzSearchType.BooleanMask:
						column.EditControl.GetType()==typeof(TzPersonRoleControl)?
						TzSearchType.EnumMask:TzSearchType.StringMask;
				searchControl.SearchType = type;
				searchControl.EditReadOnly = column.SearchEntryEnabled;
				control=SearchControl;
			}
			else
			{
				if(!column.AllowEdit || SelectedRowIndexes.Count!=1)
					return;
				// y = RowsTop + (row - first visible) * 17 + 1. Example: RowsTop 17, row 12, first
				// visible 10 gives 52.
				int index =  RowsTop + (SelectedRowIndexes[0] - _firstVisibleRowIndex) * DefaultRowHeight + 1;
				point =  new Point(ht_ColumnsLeft[column.Name] +1 + bsize, index);
				control = column.EditControl;
			}
			this._EditingColumn = column;
			// The editor covers the cell minus its grid lines: column width - 1 by 16 pixels.
			Size size = new Size(column.Width - 1, DefaultRowHeight - 1);
			if(control.Focused)
				Focus();
			this.SetActiveControl(control,point,size,this.Font, fromMouseClick);
		}
		/// <summary>
		/// Loads the current value into the editor, subscribes info_ValueChanged (ControlLostFocus
		/// removes it again), moves the editor's window into place and focuses it.
		/// </summary>
		private void SetActiveControl( Control control, Point location, Size size, Font font, bool fromMouseClick)
		{
			this.workControl = control;
			IControlsInfo iControl=control as IControlsInfo;
			if (iControl != null)
			{		
				// The search row edits the column's filter object; a data row edits the cell
				// value.
				if(this.SelectedRowIndexes[0] == -1) 
						iControl.Value = _EditingColumn.Filter;
				else
				{
					object obj = DataSource[SelectedRowIndexes[0]][_EditingColumn.Name];
					iControl.Value = obj;
					// The value as it was when the editor opened, restored if a BeforeRowEdited
					// handler cancels.
					temp_cancel = obj;
				}
				if(!control.Font.Equals(font)) 
					control.Font = font;
				
				// Each subscription here is matched by the removal in ControlLostFocus.
				iControl.ValueChanged += new EventHandler(info_ValueChanged);
				// Position and size are set on the native window in one call.
				NativeWindowMethods.MoveWindow(control.Handle, location.X, location.Y, size.Width, size.Height, true);
				control.Visible = true;
				control.Focus();
			}
			// Empty values (null or DBNull), and editors asking for it when opened by a mouse
			// click, get NativeWindowMethods.GenerateButtonClick at Point.Empty.
			if(iControl.Value==null || Convert.IsDBNull(iControl.Value) || (iControl.EmulateMouseClick && fromMouseClick ) )
				NativeWindowMethods.GenerateButtonClick(Point.Empty, control.Handle);
		}
		#region ControlLost
		/// <summary>
		/// Ends the current edit. The steps run in this order because info_ValueChanged needs
		/// _EditingColumn and the selection: push the editor's value unless Escape cleared a
		/// filter, unsubscribe, raise CellDeactivated, clear the column, optionally refocus the
		/// grid, hide the editor. Without an open editor it does nothing.
		/// </summary>
		private void ControlLostFocus(bool isLast, bool toFocus = true)
		{
			if(workControl!=null)
			{
				IControlsInfo iControl = workControl as IControlsInfo;
				if(iControl!=null)
				{
					// Editors that report GenerateValueChangedOnLeaving have their value pushed
					// once more on close. After an Escape path the flag is only reset.
					if(!isEscapeClicked && iControl.GenerateValueChangedOnLeaving)
						info_ValueChanged(workControl, EventArgs.Empty);
					else
						isEscapeClicked = false;
					iControl.ValueChanged -= new EventHandler(info_ValueChanged);
					// CellDeactivated is raised for data rows only, with the column from the last
					// mouse press.
					if(SelectedRowIndexes.Count>0 && columnCurrentActive !=null && SelectedRowIndexes[0] >=0)
					{
						TzRowReadOnly r = new TzRowReadOnly(this.DataSource[SelectedRowIndexes[0]]); 
						OnCellDeactivated(r, columnCurrentActive);
					}
				}
				_EditingColumn = null;
				// isLast is used when the data is being replaced; toFocus=false when focus is
				// leaving the grid.
				if(!isLast&&toFocus) 
					Focus();
				if(workControl!=null)
				{
					workControl.Visible = false;
					workControl = null;
				}
			}
		}
		#endregion
			/// <summary>
			/// Writes an editor's new value. In the search row it becomes a filter; in a data row
			/// it becomes the cell value, after which BeforeRowEdited can cancel and AfterRowEdited
			/// is raised.
			/// </summary>
			private void info_ValueChanged(object sender, EventArgs e)
			{		
				// Set while a search value is applied as a filter, because that path writes back
				// into the search control.
				if(valueChangedLocked) return;
				object value = (workControl as IControlsInfo).Value;
				bool editRow = false;
				bool isSearchingControl = SelectedRowIndexes[0] == -1;
				int rowIndex = SelectedRowIndexes[0];
				// The old value is the column's filter for the search row, or the cell value for a
				// data row.
				object oldvalue = isSearchingControl?_EditingColumn.Filter:DataSource[rowIndex][_EditingColumn.Name];
				
				if(value == null && oldvalue != null || value != null && !value.Equals(oldvalue))
				{
					// Values with equal text count as unchanged, e.g. 5 as int and 5 as decimal
					// both print "5".
					if(value != null && oldvalue != null && value.ToString() == oldvalue.ToString())
						return;
					editRow = true;
					// The value's text is parsed into a filter, as if typed into the search row.
					if(isSearchingControl)
					{
						valueChangedLocked = true;
						this.searchControl_Filtered(value.ToString());
						valueChangedLocked = false;
					}
					else
						DataSource[rowIndex][_EditingColumn.Name] = value;
					// The cell has already been written when BeforeRowEdited runs. A cancel writes
					// back the value from when the editor opened, not the previous pending value.
					if(!isSearchingControl)
					{
						GridEventArgs args = new GridEventArgs();
						OnBeforeRowEdited(args,rowIndex,_EditingColumn.Name);
						if(args.Cancel)
						{
							DataSource[rowIndex][_EditingColumn.Name] = temp_cancel;
							editRow=false;
						}
					}
					// The search row also gets here, so AfterRowEdited handlers can receive
					// rowIndex -1.
					if(editRow && _EditingColumn != null) 
					{
						BeginUpdate();
						OnAfterRowEdited( rowIndex, _EditingColumn.Name);
						EndUpdate();
					}
				}				
			}
			/// <summary>
			/// Occurs when [before row edited].
			/// </summary>
		[Category("Editing grid"), Description("Raised after row edited,before data changed")]
		public event RowReadOnlyBeforeEditedEventHandler BeforeRowEdited;
		/// <summary>
		/// Occurs when [after row edited].
		/// </summary>
			[Category("Editing grid"), Description("Raised after row edited")]
		public event RowReadOnlyAfterEditedEventHandler AfterRowEdited;
			protected virtual void OnBeforeRowEdited(GridEventArgs args, int rowIndex, string columnName)
			{
				if(BeforeRowEdited!=null)
					BeforeRowEdited(args, rowIndex, columnName );
			}
			protected virtual void OnAfterRowEdited( int rowIndex, string columnName)
			{
				if(AfterRowEdited!=null)
					AfterRowEdited(rowIndex, columnName );
			}

		/// <summary>
		/// CellActivated runs before a mouse-opened editor appears; CellDeactivated runs when
		/// ControlLostFocus closes one on a data row.
		/// </summary>
		protected virtual void OnCellActivated(TzRowReadOnly row, TzColumnReadOnly column)
		{
			if(CellActivated!=null)
				CellActivated(row, column);
		}
		protected virtual void OnCellDeactivated(TzRowReadOnly row, TzColumnReadOnly column)
		{
			if(CellDeactivated!=null)
				CellDeactivated(row, column);
		}
		#region Events
		public event CellROColumnEventHandler CellActivated;

        public event CellROColumnEventHandler CellDeactivated;

		#endregion	
		#endregion
        /// <summary>
        /// Both scrollbar handlers clear the Ctrl/Shift flags by calling OnKeyUp, which also raises
        /// the grid's KeyUp event with Keys.Capital.
        /// </summary>
        private void hScrollBar_LostFocus(object sender, System.EventArgs e)
        {
			OnKeyUp(new KeyEventArgs(Keys.Capital));
        }
        private void vScrollBar_Leave(object sender, System.EventArgs e)
        {
			OnKeyUp(new KeyEventArgs(Keys.Capital));
        }
		private void vScrollBar_MouseEnter(object sender, System.EventArgs e)
		{
			if(this.Cursor != Cursors.Default) 	
				this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// One handler serves both export sub-items; the sender decides between Selected and
		/// Filtered.
		/// </summary>
		private void itemExportExcel_OnItemClick( object sender, EventArgs e)
		{
			bool onlySelected = (TzMenuItem)sender == this.itemExportExcel_Selected;
			this.ExportToExcel(onlySelected);
		}

		private void itemExportCSV_OnItemClick( object sender, EventArgs e)
		{
			bool onlySelected = (TzMenuItem)sender == this.itemExportCSV_Selected;
			this.ExportToCSV(onlySelected);
		}

		/// <summary>
		/// Shows the field chooser listing the hidden columns. It is created once and owned by the
		/// form holding the grid, and its list is refilled on every open.
		/// </summary>
		private void FieldChooser_Click(object sender, System.EventArgs e)
		{
			if(this.FieldChooser==null)
			{
				this.FieldChooser = new TzFieldChooserReadOnly(this, this.GridDraw);
				this.FieldChooser.Name = this.Name + "_FieldChooser";
				FindForm().AddOwnedForm(this.FieldChooser);
			}
			// Only hidden columns are listed.
			this.FieldChooser.ListBox.Clear();	
			for( int i = 0; i < Columns.Count; i++)	
			{
				// Widths under 100 are listed as 100, e.g. 40 becomes 100 while 150 stays 150.
				if(!(this.Columns[i]).Visible)
				{
					if(this.Columns[i].Width>100)
				FieldChooser.ListBox.AddField(new TzFieldInfoReadOnly(this.Columns[i].Name, this.Columns[i].Caption, this.Columns[i].Width, this));				
				else
						FieldChooser.ListBox.AddField(new TzFieldInfoReadOnly(this.Columns[i].Name, this.Columns[i].Caption, 100, this));
				}				
			}
			// Opened at (15,15) from the grid's top-left corner.
			this.FieldChooser.Show(PointToScreen(new Point(15,15)));
			// Subscribed on every open and removed again in FieldChooser_Closing, so handlers do
			// not pile up.
			this.FieldChooser.Closing += new CancelEventHandler(FieldChooser_Closing);
		}


		/// <summary>
		/// _ResizingColumn was set by the right click that opened the menu.
		/// </summary>
		private void itemSortUp_Click(object sender, System.EventArgs e)
		{
			this.Sort(_ResizingColumn.Name,SortOrder.Ascending);
		}

		private void itemSortDown_Click(object sender, System.EventArgs e)
		{
			this.Sort(_ResizingColumn.Name,SortOrder.Descending);
		}

		/// <summary>
		/// Hides the column under the last right click and lists it in an open field chooser.
		/// </summary>
		private void itemRemoveColumn_Click(object sender, System.EventArgs e)
		{				
			if( this.FieldChooser != null)
				this.FieldChooser.ListBox.AddField(new TzFieldInfoReadOnly(_ResizingColumn.Name, _ResizingColumn.Caption,_ResizingColumn.Width, this));				
			if(_ResizingColumn!=null)
				_ResizingColumn.Visible=false;
		}
		/// <summary>
		/// Every item and separator ever added, in display order. The context menu's Items are
		/// cleared and refilled on each right click, so this list, not cm_Columns.Items, is what
		/// the menu is built from.
		/// </summary>
		private System.Collections.ArrayList MenuItems = new System.Collections.ArrayList();
		/// <summary>
		/// Puts the full list back into the menu before an insert, so positions are computed
		/// against all items rather than a filtered menu.
		/// </summary>
		private void RestoreMenuItems()
		{
			cm_Columns.Items.Clear();
			foreach (ToolStripItem item in MenuItems)
				cm_Columns.Items.Add(item);
		}
		private void ReHashMenuItems()
		{
			MenuItems.Clear();
			foreach (object obj in this.cm_Columns.Items)
			{
				MenuItems.Add(obj);
			}
		}
		/// <summary>
		/// Inserts an item at the top of the menu with its enablement rule. The first call after
		/// construction puts a separator between user items and the built-in ones. An item can be
		/// added only once, because the rule table rejects duplicate keys.
		/// </summary>
		public void AddMenuItem(TzMenuItem item, TzContextMenuItemEnabled menuEnabled)
		{
			RestoreMenuItems();
			// isUserMenu is false only between construction and the first user call.
			if(!this.isUserMenu)
			{                                                  
				ToolStripSeparator msep = new ToolStripSeparator();
				cm_Columns.Items.Insert(0, msep);						
				this.isUserMenu = true;
			}
			cm_Columns.Items.Insert(0, item);
			// After the insert the master list is re-snapshotted from the menu.
			ht_ContextMenu.Add(item, menuEnabled);
			ReHashMenuItems();
		}

		/// <summary>
		/// Appends an item at the bottom, optionally after a new separator.
		/// </summary>
		public void AddMenuItemToBottom(TzMenuItem item, TzContextMenuItemEnabled menuEnabled, bool withSplitter)
		{
			RestoreMenuItems();
			if(withSplitter == true )
			{
				ToolStripSeparator msep = new ToolStripSeparator();
				cm_Columns.Items.Add(msep);						
				this.isUserMenu = true;
			}
			cm_Columns.Items.Add(item);
			ht_ContextMenu.Add(item, menuEnabled);
			ReHashMenuItems();
		}
		protected virtual void OnFieldChooserClosed()
		{
		}
		/// <summary>
		/// Raises the restore required event.
		/// </summary>
		public virtual void RestoreRequired()
		{
			// The event is static, so one handler receives restore requests from every grid,
			// identified by the sender argument.
			if(GridRestoreRequired!=null)
				GridRestoreRequired(this);
		}
		/// <summary>
		/// Fieldchoosers the closing.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
		private void FieldChooser_Closing(object sender,CancelEventArgs e)
		{
			this.FieldChooser.Closing -= new CancelEventHandler(FieldChooser_Closing);
			OnFieldChooserClosed();
		}
		private void t_DeleteCaption_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
		}

		private void t_DeleteMessage_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
		}

		/// <summary>
		/// Localization begin and end freeze and unfreeze drawing. When raised off the UI thread,
		/// the call is marshalled with Invoke.
		/// </summary>
		private void TzLocalization_BeginLocalization(object sender, EventArgs e)
		{
			// The localization events are static, so every grid instance receives them.
			if (InvokeRequired)
			{
				NullEventHandler ephandler = new NullEventHandler(BeginUpdate);
				this.Invoke(ephandler);
				return;
			}
			BeginUpdate();
		}
		private void TzLocalization_EndLocalization(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				NullEventHandler ephandler = new NullEventHandler(EndUpdate);
				this.Invoke(ephandler);
				return;
			}
			EndUpdate();
		}		

		/// <summary>
		/// Keeps sorting to one column: every other column's order is reset to None.
		/// </summary>
		protected virtual void OnColumnSorted(TzColumnReadOnly column)
		{
			foreach(TzColumnReadOnly col in Columns)
			{
				if(col != column)
				{
					if(col.SortType != SortOrder.None)
						col.SortType = SortOrder.None;
				}
			}
		}

		#endregion
		#region Olders
		#region Add event handlers
		/// <summary>
		/// Column order changed, so the left edges and the horizontal range are recomputed.
		/// </summary>
		internal void Columns_ChangedPlaces(TzColumnReadOnly column)
		{
			this.CheckColumnsLeftRight();
			this.ResizeHor();
		}
		internal void Grid_ClearColumns()
		{
			BeginUpdate();
			CheckColumnsLeftRight();
			ResizeHor();
			EndUpdate();
		}
		/// <summary>
		/// A new column's editor becomes a hidden child of the grid so SetActiveControl can
		/// position it later. An editor shared by several columns is added once.
		/// </summary>
		internal void Grid_AddedColumn(TzColumnReadOnly column)
		{
			BeginUpdate(); {
            Control editControl = column.EditControl;
			// The Contains check keeps a shared editor from being added twice.
			if(!Controls.Contains(editControl))
			{
				Controls.Add(editControl);
				editControl.Visible = false;
			}
			CheckColumnsLeftRight();
			ResizeHor();
			} EndUpdate();
		}
		#endregion
		#region Removed events handlers
		/// <summary>
		/// A removed column only needs the left-edge table rebuilt.
		/// </summary>
		internal void Grid_RemovedColumn(TzColumnReadOnly column, int index)
		{
			BeginUpdate();
			CheckColumnsLeftRight();
			EndUpdate();
		}
		#endregion
		#region Column width change events handlers
		/// <summary>
		/// A full OnResize is run because total width affects the horizontal bar and the layout.
		/// </summary>
		internal void Grid_ColumnWidthChanged(TzColumnReadOnly column)
		{
			BeginUpdate();
			CheckColumnsLeftRight();
			OnResize(EventArgs.Empty);
			EndUpdate();
		}
		#endregion
		#region data source sorting
		protected virtual string OnDataSourceSort(TzColumnReadOnly column, string sortName)
		{
			return sortName + (column.SortType == SortOrder.Ascending ? " ASC" : " DESC");
		}
		/// <summary>
		/// Applies a column's sort to the view. The values are copied into SORT_ORDER and the view
		/// is sorted on that copy. SortType None returns at once, so there is no unsorted state
		/// through this path.
		/// </summary>
		internal void Grid_Sorted(TzColumnReadOnly column)
		{
			if(column.SortType == SortOrder.None) 
				return;
			// The open editor is closed first, because row positions change under it.
			ControlLostFocus(false);
			BeginUpdate();
			OnColumnSorted(column);
			string colName = column.Name;
			// If the column is not in the table, only the other columns' orders are reset.
			if(this.DataSource != null && this.DataSource.Table.Columns.Contains(colName))
			{				
				this.DataSource.Sort = string.Empty;
				if(dt.Columns.Contains(ColumnSortName))
				{
					dt.Columns.Remove(ColumnSortName);
				}
                dt.Columns.Add(ColumnSortName, dt.Columns[colName].DataType);
				dt.Columns[ColumnSortName].DefaultValue = dt.Columns[colName].DefaultValue;
				for(int i = 0; i < dt.Rows.Count; i ++)
				{
					dt.Rows[i][ColumnSortName] = dt.Rows[i][colName];
				}
				// OnDataSourceSort builds the expression, e.g. "SORT_ORDER DESC"; subclasses may
				// change it.
				this.DataSource.Sort = OnDataSourceSort(column, ColumnSortName);
			}
			EndUpdate();
		}
		#endregion
		#region Column changed events
		internal void Grid_ColumnNameChanged(TzColumnReadOnly column)
		{
			this.BeginUpdate();
			CheckColumnsLeftRight();
			EndUpdate();
		}
		#endregion
		#region column changes bounds
		internal void Grid_UpdateBounds(TzColumnReadOnly column)
		{
			#region old
			Rectangle rect = Rectangle.Empty;;
			
			if(column != null && Visible)
			{ 
				int right = columnRight(column);
				int left = right - column.Width;
				if(right > 1)
				{
					if(left < ClientRectangle.Width)
					{
						rect.Size = new Size(column.Width -3, this.defaultRowHeight -2);
						rect.Y = this.CanSearch?DefaultRowHeight:0;
						rect.X = left +1;
						rect.Location = PointToScreen(rect.Location);
					}
				}
			}
			#endregion
		}
		#endregion
		/// <summary>
		/// Visibility changes width, so the left edges and full layout are recomputed.
		/// </summary>
		internal void Grid_ColumnVisibleChanged(TzColumnReadOnly column)
		{
			BeginUpdate();
			CheckColumnsLeftRight();
			OnResize(EventArgs.Empty);
			EndUpdate();
		}
		internal void Grid_FilterAllowChanged(TzColumnReadOnly column)
		{
		}
	
		#region Call RowsCountChanged event

		/// <summary>
		/// Occurs when [rows count changed].
		/// </summary>
		public event EventHandler RowsCountChanged;

		protected virtual void OnRowsCountChanged()
		{
			if(RowsCountChanged!=null)
				RowsCountChanged(this, EventArgs.Empty);
		}
		#endregion
		/// <summary>
		/// Reacts to a changed row count by recomputing the scroll range. A single selected row
		/// outside the visible window is scrolled back in, with the same delta rule as SelectRow.
		/// RowsCountChanged is raised after the redraw.
		/// </summary>
		internal void Rows_CountChanged()
		{
			if(this.isDisposing) return;
			BeginUpdate();
			ResizeVert();
			// Only when scrolling is active and exactly one row is selected.
			if(this.vScrollBar != null && this.vScrollBar.Enabled && SelectedRowIndexes.Count == 1 && VisibleRowsCount<=RowsCount)
			{
				if( _firstVisibleRowIndex 
					> SelectedRowIndexes[0] || _firstVisibleRowIndex 
					+ VisibleRowsCount < SelectedRowIndexes[0])
				{
					int newValue = SelectedRowIndexes[0];
					// Example: first visible 0, last 9, selected 15 adds 6 to Value.
					vScrollBar.Value += newValue-(newValue<vScrollBar.Value?_firstVisibleRowIndex:_lastVisibleRowIndex);
				}
			}
			EndUpdate();
			// Raised outside the update bracket, after drawing.
			OnRowsCountChanged();
		}
		/// <summary>
		/// Only the visible range is recomputed here; no redraw is triggered.
		/// </summary>
		internal void Rows_Sorted()
		{
			CheckVisibleRows();
		}

		#region Config 
		/// <summary>
		/// Loads the stored column layout into the grid. A normal load first saves the current
		/// state when columns exist. Holding Ctrl+Shift skips both, so the stored layout is
		/// bypassed.
		/// </summary>
		public void LoadConfig(bool useDefault = false)
		{
			if (!useDefault)
			{
				// Only when columns exist, so an empty grid never writes a config.
				if (this.Columns.Count > 0)
					SaveConfig(true);
				if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
					return;
			}
			// Current order numbers are recorded before the load, so SetColumnsOrder only moves
			// columns whose loaded number differs.
			GetColumnsOrder();
			BeginUpdate();
			TzConfigManager.Instance.LoadItem(this);
			SetColumnsOrder();
			OnLoadConfig();
			EndUpdate();
		}
		protected virtual void OnLoadConfig()
		{
		}

		/// <summary>
		/// Saves the column layout through TzConfigManager, unless the grid is disposed or, for a
		/// normal save, Ctrl+Shift is held.
		/// </summary>
		public void SaveConfig(bool useDefault = false)
		{	
			if (this.isDisposed == true)
				return;
            if (!useDefault && Control.ModifierKeys == (Keys.Shift | Keys.Control))
			{return;}
			// Order numbers are refreshed so the saved config matches the on-screen order.
			this.GetColumnsOrder();
			if(useDefault==true)
				TzConfigManager.Instance.SaveItem(this);
			else
				TzConfigManager.Instance.SaveItem(this);
		}
		/// <summary>
		/// Writes each column's current position into its OrderNumber.
		/// </summary>
		public void GetColumnsOrder()
		{
			foreach(TzColumnReadOnly column in this.Columns)
			{
				column.OrderNumber = this.Columns.IndexOf(column); 
			}
		}
		/// <summary>
		/// Moves every column whose OrderNumber differs from its position, one ChangePlace call per
		/// column, inside one update bracket.
		/// </summary>
		public void SetColumnsOrder()
		{
			BeginUpdate();
			System.Collections.ArrayList changedList = new System.Collections.ArrayList();
			foreach(TzColumnReadOnly column in this.Columns)
			{
				if(column.OrderNumber != this.Columns.IndexOf(column))
					changedList.Add(column);
			}
			foreach(TzColumnReadOnly col in changedList) 
			{
				this.Columns.ChangePlace( this.Columns.IndexOf(col), col.OrderNumber);
			}
			EndUpdate();
		}
		
		#endregion
		/// <summary>
		/// Rebuilds the view's RowFilter from all column filters joined by AND. An exact value uses
		/// &lt;&gt; when inverted, = for equality or non-string columns, and LIKE '*v*' for partial
		/// string matches. Ranges use &gt;=/&lt;= when IsEqual and &gt;/&lt; otherwise. Example:
		/// "Name LIKE '*ab*' AND Price &gt;= '1' AND Price &lt;= '9'".
		/// </summary>
		protected virtual void OnSetFilter()
		{
			if(this.dt == null || Columns == null) return ;
			BeginUpdate();
			// Layout is suspended while the filter changes; EndRefresh then runs OnResize, which
			// recomputes the scroll range for the new row count.
			BeginRefresh();
			string filtr = string.Empty;
			foreach(TzColumnReadOnly columnRO in this.Columns)
			{	
				if(columnRO.Filter.Filtered)
				{
					// Column names are inserted without brackets, so they must be plain
					// identifiers for the expression to parse.
					if(filtr.Trim() != string.Empty) {filtr+= " AND ";}
					filtr += columnRO.Name;
					TzSearchInfo info = columnRO.Filter;
					object value = info.Value;
					if(value!=null)
					{
						// Dates use ToShortDateString in the current culture. Every value is
						// quoted, and the DataColumn expression converts the literal to the
						// column's type.
						string valueString = EscapeFilterValue((value is System.DateTime)?((DateTime)value).ToShortDateString():value.ToString());
						filtr += info.IsInvert ? " <> '"+valueString+"'" : 
							(info.IsEqual || dt.Columns[columnRO.Name].DataType != typeof(string))? " = '" + valueString + "'": " LIKE '*"+ valueString + "*'";
					}
					else if(info.MinValue!= null && info.MaxValue!=null)
					{
						string minString = EscapeFilterValue((info.MinValue is System.DateTime)?((DateTime)info.MinValue).ToShortDateString():info.MinValue.ToString());
						string maxString = EscapeFilterValue((info.MaxValue is System.DateTime)?((DateTime)info.MaxValue).ToShortDateString():info.MaxValue.ToString());
						// Both bounds repeat the column name, because each comparison stands alone
						// in the expression.
						filtr += (info.IsEqual?" >= '":" > '") + minString + "' AND " + columnRO.Name + (info.IsEqual?" <= '":" < '") + maxString + "'";
					}
					else if(info.MinValue!= null) 
					{
						string minString = EscapeFilterValue((info.MinValue is System.DateTime)?((DateTime)info.MinValue).ToShortDateString():info.MinValue.ToString());
						filtr += (info.IsEqual?" >= '":" > '")+ minString + "'";
					}
					else if(info.MaxValue!= null)
					{
						string maxString = EscapeFilterValue((info.MaxValue is System.DateTime)?((DateTime)info.MaxValue).ToShortDateString():info.MaxValue.ToString());
						filtr += (info.IsEqual?" <= '":" < '")+ maxString + "'";
					}
					filtr += " ";
				}
			}	
			// An expression the view rejects is reported in a warning box instead of being thrown
			// to the caller.
			try
			{
				this.DataSource.RowFilter = filtr;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, 
					TzLocalization.CreateText(520105,"Error setting filter"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
			}
			EndRefresh();
			EndUpdate();
			// Raised even when the filter failed, after drawing is unlocked.
			OnRowsCountChanged();
		}
		protected virtual void OnDataNeedRequest(int firstVisiblePosition, ref bool processed, bool moveDown)
		{
		}


		protected virtual void OnGenerateDataNeedRequest()
		{		
		}
		
		#endregion
		#region Functions
		/// <summary>
		/// Hooks LocationChanged of the form holding the grid. When the grid is not on a form yet,
		/// it subscribes to the topmost ancestor's ParentChanged and retries once that ancestor is
		/// attached somewhere.
		/// </summary>
		private void Parent_ParentChanged(object sender, EventArgs e)
		{
			if(this.isDisposed == true)
				return;
			Control sen = sender as Control;
			if(sen == null) return;
			// The sender is unsubscribed first, so each retry leaves at most one live
			// subscription.
			sen.ParentChanged -= new EventHandler(Parent_ParentChanged);
			parentForm = this.FindForm();
			if(parentForm == null)
			{
				// Walks up to the topmost ancestor.
				for(; sen.Parent != null; sen = sen.Parent);
				sen.ParentChanged += new EventHandler(Parent_ParentChanged);
			}
			else
			{									
				parentForm.LocationChanged += new EventHandler(form_LocationChanged);
			}
		}		
		/// <summary>
		/// Forms the location changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void form_LocationChanged(object sender, EventArgs e)
		{
			// When the form moves and the grid is partly outside the screen that holds its
			// top-left point, only the strips that have come back onto the screen since the last
			// move are invalidated.
			if(this.isDisposed == true)
				return;
			Point p = this.PointToScreen(new Point(Left, Top));
			foreach(Screen screen in Screen.AllScreens)
			{
				if(screen.Bounds.Contains(p))
				{
					Rectangle control = new Rectangle(p.X, p.Y, Width, Height);
					Rectangle intersect = Rectangle.Intersect(screen.Bounds, control);
					// Nothing is done when the grid is fully on screen or fully off it.
					if(intersect != Rectangle.Empty && intersect != control)
					{
						Rectangle newXrect = Rectangle.Empty;
						// Example: visible width grew from 200 to 260, so x 200..259 is
						// invalidated across the full height.
						if (intersectRect.Width > 0 && intersectRect.Width < intersect.Width)
						{
							newXrect = new Rectangle(intersectRect.Width, 0, intersect.Width - intersectRect.Width, Height);
							Invalidate(newXrect);
						}
						// Vertically, the strip starts one row above the previous visible bottom
						// (not below 0) and extends two rows past the newly exposed height.
						if (intersectRect.Height > 0 && intersectRect.Height < intersect.Height)
						{
							int val = (intersectRect.Height - defaultRowHeight) > 0? (intersectRect.Height - defaultRowHeight) : 0;
							Rectangle newYrect = new Rectangle(
								0,
								val,
								Width,
								intersect.Height - intersectRect.Height + this.defaultRowHeight*2);
							Invalidate(newYrect);
						}
						// The new visible part becomes the baseline for the next move.
						intersectRect = intersect;
					}
				}
			}
		}
#endregion
		#region Designer support
		/// <summary>
		/// Sets the default name and size (144 by 150) used when the grid is created.
		/// </summary>
		void InitializeComponent()
		{
			// 
			// TzGrid
			// 
			this.Name = "TzGrid";
			this.Size = new System.Drawing.Size(144, 150);
		}
		#endregion
		#region TzMouseState
		/// <summary>
		/// States of the mouse state machine: None is idle, and OnMouseMove tests it as the value
		/// 0. DownColumn is a press inside a header, DownBorder a press on a column border, Move a
		/// border drag in progress, and OnBorder hovering the header band.
		/// </summary>
		private enum TzMouseState{
			None = 0,
			DownColumn = 1,
			DownBorder = 2,
			DD = 3,
			OnBorder = 4,
			Move = 5,
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// A button edit that a grid column uses as its editor for a table lookup. The grid gives it no
	/// emulated click on entry and searches it like a drop-down.
	/// Its table side: the owner hands it a DataTable (ImportFromTable) with the ID column and the
	/// columns to show; the button opens TableButtonEditForm on that table, and the row chosen there
	/// becomes SelectedRow. Disabled items are listed but cannot be chosen.
	/// </summary>
	public class TableButtonEdit : TzButtonEdit
	{
		private readonly TzContextMenuStrip dropDown = new TzContextMenuStrip();
		private DataRow selectedRow;
		private string idColumn;

		/// <summary>The row that was selected when the lookup form opened.</summary>
		public DataRow previousSelectedRow;

		/// <summary>Raised when a row is chosen in the lookup form.</summary>
		public event EventHandler SelectedRowChanged;

		/// <summary>Raised when the lookup form is about to close; cancelling keeps it open.</summary>
		public event CancelEventHandler FormClosing;

		/// <summary>Raised for each shown column of the lookup grid, to format it.</summary>
		public event Action<DataGridViewColumn> GridColumnProcessing;

		/// <summary>Raised after the lookup grid was filled.</summary>
		public event Action<DataGridView> GridRefreshed;

		/// <summary>The owner creates a record (the form's New); it sets the ID of the new record.</summary>
		public event EventHandler<TableButtonEditDataEventArgs> NewDataRequested;

		/// <summary>The owner edits the record of the ID (the form's Properties).</summary>
		public event EventHandler<TableButtonEditDataEventArgs> PropertiesRequested;

		/// <summary>The rows to choose from.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataTable DataTable { get; private set; }

		/// <summary>The column that holds a row's ID (an int).</summary>
		public string IDColumnDef { get; set; } = "ID";

		/// <summary>The column a found row is identified by; the ID column unless set.</summary>
		public string IDColumn
		{
			get { return idColumn ?? IDColumnDef; }
			set { idColumn = value; }
		}

		/// <summary>The column the list is sorted by and the edit shows; the first shown column unless set.</summary>
		public string SortedColumn { get; set; }

		/// <summary>The columns the lookup grid shows, in display order; the table's other columns are hidden.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new TableButtonEditColumns Columns { get; } = new TableButtonEditColumns();

		/// <summary>The IDs (as text) of the rows that are listed but cannot be chosen.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HashSet<string> DisabledItems { get; } = new HashSet<string>();

		/// <summary>The menu items the lookup form shows as its toolbar.</summary>
		[Browsable(false)]
		public ToolStripItemCollection DropDownItems => dropDown.Items;

		/// <summary>What the owner runs after the form closed with Retry (New, Properties); null after Cancel.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Action RetryAction { get; set; }

		/// <summary>Reads the table again (F5 in the lookup form); null when the table cannot be reloaded.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Func<DataTable> LoadData { get; set; }

		/// <summary>The chosen row; setting it shows the row's sorted-column text in the edit.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataRow SelectedRow
		{
			get { return selectedRow; }
			set
			{
				selectedRow = value;
				EditText = value == null || SortedColumn == null ? string.Empty : Convert.ToString(value[SortedColumn]);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DataRow SelectedItem => SelectedRow;

		/// <summary>The index of the chosen row in the table; -1 for none.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get { return selectedRow == null || DataTable == null ? -1 : DataTable.Rows.IndexOf(selectedRow); }
			set { SelectedRow = DataTable != null && value >= 0 && value < DataTable.Rows.Count ? DataTable.Rows[value] : null; }
		}

		/// <summary>The ID of the chosen row; -1 for none.</summary>
		[Browsable(false)]
		public int SelectedDataID => selectedRow == null ? -1 : Convert.ToInt32(selectedRow[IDColumnDef]);

		/// <summary>
		/// Takes the rows to choose from. Without column definitions every column of the table is
		/// shown and searched; the sorted column defaults to the first shown one. A chosen row that
		/// the new table lacks is dropped.
		/// </summary>
		public override void ImportFromTable(DataTable dt)
		{
			int id = SelectedDataID;
			DataTable = dt;
			if (Columns.Count == 0)
				foreach (DataColumn column in dt.Columns)
					Columns.Add(new TableButtonEditColumn(column.ColumnName, column.Caption));
			if (SortedColumn == null || !dt.Columns.Contains(SortedColumn))
				SortedColumn = Columns.Count > 0 ? Columns[0].Name : dt.Columns[0].ColumnName;
			SelectedIndex = id == -1 ? -1 : FindIndexById(id.ToString());
		}

		/// <summary>Opens the lookup form on the table; after Retry it runs the form's action (New, Properties).</summary>
		public override void ShowEditForm()
		{
			if (DataTable == null)
				return;
			RetryAction = null;
			previousSelectedRow = selectedRow;
			DialogResult result;
			using (var form = new TableButtonEditForm(this))
			{
				if (!string.IsNullOrEmpty(Caption))
					form.Text = Caption;
				result = form.ShowDialog(FindForm());
			}
			Action retry = RetryAction;
			RetryAction = null;
			if (result == DialogResult.Retry && retry != null)
				retry();
			if (m_Edit != null)
				m_Edit.Focus();
		}

		/// <summary>The index in the table of the row whose ID reads id; -1 when there is none.</summary>
		public int FindIndexById(string id)
		{
			if (DataTable == null || id == null)
				return -1;
			for (int i = 0; i < DataTable.Rows.Count; i++)
				if (Convert.ToString(DataTable.Rows[i][IDColumnDef]) == id)
					return i;
			return -1;
		}

		/// <summary>Whether the row at the index is disabled.</summary>
		public bool IsItemDisabled(int index)
		{
			return DataTable != null && index >= 0 && index < DataTable.Rows.Count && DisabledItems.Contains(Convert.ToString(DataTable.Rows[index][IDColumnDef]));
		}

		/// <summary>The rows whose value in the column starts with the text (any case), in the sorted column's order.</summary>
		public DataRow[] FindRows(string columnName, string text)
		{
			if (DataTable == null || !DataTable.Columns.Contains(columnName))
				return new DataRow[0];
			return DataTable.Rows.Cast<DataRow>()
				.Where(r => Convert.ToString(r[columnName]).StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
				.OrderBy(r => Convert.ToString(r[SortedColumn ?? columnName]), StringComparer.CurrentCultureIgnoreCase)
				.ToArray();
		}

		/// <summary>The value a row is found by in the lookup grid.</summary>
		public object GetID(DataRow row) => row[IDColumn];

		/// <summary>Reads the table again through LoadData; false when there is nothing to read it with.</summary>
		public bool RefreshDataTable()
		{
			DataTable table = LoadData?.Invoke();
			if (table == null)
				return false;
			ImportFromTable(table);
			return true;
		}

		/// <summary>Asks the owner for a new record and chooses it; force asks even when the edit is read-only.</summary>
		public bool NewData(bool force = false)
		{
			if (NewDataRequested == null || (ReadOnly && !force))
				return false;
			var args = new TableButtonEditDataEventArgs(-1);
			NewDataRequested(this, args);
			return args.ID != -1 && ChooseAfterEdit(args.ID);
		}

		/// <summary>Asks the owner to edit the record of the ID and chooses it again; force asks even when read-only.</summary>
		public bool GetProperties(int id, bool force = false)
		{
			if (PropertiesRequested == null || (ReadOnly && !force))
				return false;
			var args = new TableButtonEditDataEventArgs(id);
			PropertiesRequested(this, args);
			return args.ID != -1 && ChooseAfterEdit(args.ID);
		}

		public void OnFormClosing(TableButtonEditForm form, CancelEventArgs e) => FormClosing?.Invoke(form, e);

		public void OnGridColumnProcessing(DataGridViewColumn column) => GridColumnProcessing?.Invoke(column);

		public void OnRefreshGrid(DataGridView grid) => GridRefreshed?.Invoke(grid);

		/// <summary>Raises SelectedRowChanged for the chosen row.</summary>
		public void OnSelectedItem()
		{
			previousSelectedRow = selectedRow;
			SelectedRowChanged?.Invoke(this, EventArgs.Empty);
		}

		private bool ChooseAfterEdit(int id)
		{
			RefreshDataTable();
			SelectedIndex = FindIndexById(id.ToString());
			OnSelectedItem();
			return selectedRow != null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				dropDown.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>The record a lookup's New or Properties is about.</summary>
	public class TableButtonEditDataEventArgs : EventArgs
	{
		public TableButtonEditDataEventArgs(int id)
		{
			ID = id;
		}

		/// <summary>The record's ID; the owner sets the new record's, or -1 when nothing was saved.</summary>
		public int ID { get; set; }
	}

	/// <summary>A column the lookup grid shows.</summary>
	public class TableButtonEditColumn
	{
		public TableButtonEditColumn(string name, string caption, bool isSearchColumn = true)
		{
			Name = name;
			Caption = caption;
			IsSearchColumn = isSearchColumn;
		}

		public string Name { get; }

		public string Caption { get; set; }

		/// <summary>The share of the grid's width (0: an equal share); the form keeps the user's.</summary>
		public int Width { get; set; }

		/// <summary>The display position.</summary>
		public int Index { get; internal set; }

		/// <summary>Whether typing in the form's find box searches this column.</summary>
		public bool IsSearchColumn { get; set; }
	}

	/// <summary>The shown columns of a lookup, in display order; looking up a name it lacks gives null.</summary>
	public class TableButtonEditColumns : IEnumerable<TableButtonEditColumn>
	{
		private readonly List<TableButtonEditColumn> columns = new List<TableButtonEditColumn>();

		public int Count => columns.Count;

		public TableButtonEditColumn this[int index] => columns[index];

		public TableButtonEditColumn this[string name] => columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

		public TableButtonEditColumn Add(TableButtonEditColumn column)
		{
			column.Index = columns.Count;
			columns.Add(column);
			return column;
		}

		public IEnumerator<TableButtonEditColumn> GetEnumerator() => columns.GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>One type-ahead search of the lookup form: the typed text, and the column and grid row it found.</summary>
	public class SearchData
	{
		public readonly string text;
		public string columnName;
		public int index = -1;

		public SearchData(string text)
		{
			this.text = text;
		}
	}

	/// <summary>The searched grid columns; Sort puts them in display order.</summary>
	public class DisplayColumns : List<DataGridViewColumn>
	{
		public new void Sort()
		{
			Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
		}
	}
}

/*
 * A grid row that owns one cell per grid column and keeps that list in step through the row
 * builder's add, remove and clear column events. The constructor subscribes first, then adds a
 * cell for each existing column. Indexers take a column index, a name or a column object and map
 * it to the cell through Columns.RealIndex. Editable and Enabled push their value to every cell,
 * while BackColor, selection and cell value changes are reported to the grid. Dispose
 * unsubscribes, clears the cells and disposes a disposable Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace PelriDor;

public class TzRow : IDisposable
{
	private TzRowBuilder rowBuilder;

	private TzCellCollection cells;

	private bool editable = true;

	private object tag;

	private bool selected;

	private bool enabled = true;

	private bool hasBorder;

	private Color backColor = Color.Empty;

	public Font font;

	public bool HasBorder
	{
		get
		{
			return hasBorder;
		}
		set
		{
			if (value != hasBorder)
			{
				hasBorder = value;
			}
		}
	}

	/// <summary>
	/// The index selects a column from Columns, and RealIndex of that column gives the position in
	/// cells.
	/// </summary>
	public TzCell this[int index]
	{
		get
		{
			TzColumnCollection columns = rowBuilder.Grid.Columns;
			return cells[columns.RealIndex(columns[index])];
		}
	}

	public TzCell this[string name]
	{
		get
		{
			TzColumnCollection columns = rowBuilder.Grid.Columns;
			// A name resolves to a column index and reuses the int indexer, so all three lookups
			// end in the same RealIndex mapping.
			return this[columns.IndexOf(columns[name])];
		}
	}

	public TzCell this[TzColumn column]
	{
		get
		{
			return this[rowBuilder.Grid.Columns.IndexOf(column)];
		}
	}

	public TzCellCollection Cells => cells;

	public bool Editable
	{
		get
		{
			return editable;
		}
		set
		{
			if (value != editable)
			{
				editable = value;
				foreach (TzCell cell in cells)
				{
					cell.Editable = value;
				}
			}
		}
	}

	public bool Enabled
	{
		get
		{
			return enabled;
		}
		set
		{
			if (value != enabled)
			{
				enabled = value;
				foreach (TzCell cell in cells)
				{
					cell.Enabled = value;
				}
			}
		}
	}

	public object Tag
	{
		get
		{
			return tag;
		}
		set
		{
			if (value != tag)
			{
				tag = value;
			}
		}
	}

	public Color BackColor
	{
		get
		{
			return backColor;
		}
		set
		{
			// Color.Empty is ignored, so this setter cannot clear a color once one is set.
			if (value != backColor && value != Color.Empty)
			{
				backColor = value;
				if (rowBuilder != null && rowBuilder.Grid != null)
				{
					rowBuilder.Grid.Row_BackColorChanged(this);
				}
			}
		}
	}

	private TzGrid grid => rowBuilder.Grid;

	public bool IsSelected => selected;

	internal bool Selected
	{
		get
		{
			return selected;
		}
		// Always calls Row_BackColorChanged, even when the value is unchanged.
		set
		{
			selected = value;
			if (rowBuilder != null && rowBuilder.Grid != null)
			{
				rowBuilder.Grid.Row_BackColorChanged(this);
			}
		}
	}

	internal TzRow(TzRowBuilder rowBuilder)
	{
		this.rowBuilder = rowBuilder;
		this.rowBuilder.AddColumn += rowBuilder_OnAddColumn;
		this.rowBuilder.RemoveColumn += rowBuilder_OnRemoveColumn;
		this.rowBuilder.ClearColumns += rowBuilder_OnClearColumns;
		cells = new TzCellCollection();
		foreach (TzColumn column in this.rowBuilder.Columns)
		{
			rowBuilder_OnAddColumn(column);
		}
		cells.OwnerRow = this;
	}

	internal int IndexOf(TzCell value)
	{
		return cells.IndexOf(value);
	}

	internal void CellValueChanged(TzCell cell)
	{
		// Forwards only while the row is in Rows or is the grid's RowNew or RowSearch.
		if (rowBuilder != null && rowBuilder.Grid != null && (grid.Rows.Contains(this) || grid.RowNew == this || grid.RowSearch == this))
		{
			rowBuilder.Grid.Cell_ValueChanged(cell);
		}
	}

	public void Remove()
	{
		grid.Rows.Remove(this);
	}

	private void Dispose(bool disposable)
	{
		if (!disposable)
		{
			return;
		}
		if (rowBuilder != null)
		{
			rowBuilder.AddColumn -= rowBuilder_OnAddColumn;
			rowBuilder.RemoveColumn -= rowBuilder_OnRemoveColumn;
			rowBuilder.ClearColumns -= rowBuilder_OnClearColumns;
			rowBuilder = null;
		}
		if (cells != null)
		{
			cells.OwnerRow = null;
			cells.Clear();
			cells = null;
		}
		if (Tag != null)
		{
			// Tag is disposed only if it implements IDisposable; either way the reference is
			// dropped.
			if (Tag is IDisposable)
			{
				((IDisposable)Tag).Dispose();
			}
			Tag = null;
		}
	}

	private void rowBuilder_OnAddColumn(TzColumn column)
	{
		int index = cells.Add(column.IEditInfo.DefaultValue);
		// The row that is grid.RowSearch takes editability from AllowFiltering; every other row
		// takes it from AllowEdit.
		cells[index].Editable = ((this == grid.RowSearch) ? column.AllowFiltering : column.AllowEdit);
	}

	private void rowBuilder_OnRemoveColumn(TzColumn column, int index)
	{
		// Removes by the index the builder passes, so cell positions must match that index.
		cells.RemoveAt(index);
	}

	private void rowBuilder_OnClearColumns(object sender, EventArgs e)
	{
		cells.Clear();
	}

	public void Dispose()
	{
		GC.SuppressFinalize(this);
		Dispose(disposable: true);
	}
}

/*
 * Relays column changes from a grid to its rows: each row subscribes to these events, and the
 * Invoke methods raise them, doing nothing when no row listens. Rows also read the grid and its
 * columns through it.
 */
using System;
using System.Windows.Forms;

namespace PelriDor;

internal class TzRowBuilder
{
	private TzGrid grid;

	public TzGrid Grid => grid;

	public TzColumnCollection Columns => grid.Columns;

	internal event ColumnDeleteEventHandler RemoveColumn;

	internal event ColumnEventHandler AddColumn;

	internal event EventHandler ClearColumns;

	public TzRowBuilder(TzGrid grid)
	{
		this.grid = grid;
	}

	internal void InvokeColumnClearEvent()
	{
		if (this.ClearColumns != null)
		{
			this.ClearColumns(null, EventArgs.Empty);
		}
	}

	internal void InvokeColumnAddEvent(TzColumn column)
	{
		if (this.AddColumn != null)
		{
			this.AddColumn(column);
		}
	}

	internal void InvokeColumnDeleteEvent(TzColumn column, int index)
	{
		if (this.RemoveColumn != null)
		{
			this.RemoveColumn(column, index);
		}
	}
}

/*
 * Holds two helpers for grid rows. TzRowsComparer orders rows by their sorted position in a
 * TzRowCollection. ExportValueEventArgs carries one cell's export value, which a handler may
 * replace through Value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PelriDor;

public class TzRowsComparer : IComparer<TzRow>
{
	private readonly TzRowCollection _rows;

	public TzRowsComparer(TzRowCollection rows)
	{
		_rows = rows;
	}

	/// <summary>
	/// Uses the collection's IndexOf, which returns the sorted position; a row not in the
	/// collection gets -1 and so comes before every member.
	/// </summary>
	public int Compare(TzRow x, TzRow y)
	{
		return _rows.IndexOf(x).CompareTo(_rows.IndexOf(y));
	}
}

public class ExportValueEventArgs : EventArgs
{
	public ExportValueKind ExportKind { get; }

	public TzRow Row { get; }

	public TzColumn Column { get; }

	public object Value { get; set; }

	/// <summary>
	/// Read from the row on each access, so it keeps the cell's value after a handler changes
	/// Value.
	/// </summary>
	public object CellValue => Row[Column].Value;

	public ExportValueEventArgs(ExportValueKind exportKind, TzRow row, TzColumn column, object value)
	{
		ExportKind = exportKind;
		Row = row;
		Column = column;
		Value = value;
	}
}

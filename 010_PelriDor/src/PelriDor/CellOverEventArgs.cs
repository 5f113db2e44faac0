/*
 * Event data pairing a cell and a column with a tooltip text that handlers can set.
 */
using System;

namespace PelriDor;

public class CellOverEventArgs : EventArgs
{
	public TzCell Cell
	{
		get;
		set;
	}

	public TzColumn Column
	{
		get;
		set;
	}

	public string TooltipText
	{
		get;
		set;
	}
}

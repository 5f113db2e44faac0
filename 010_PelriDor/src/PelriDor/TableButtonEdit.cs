namespace PelriDor
{
	/// <summary>
	/// A button edit that a grid column uses as its editor for a table lookup. The grid gives it no
	/// emulated click on entry and searches it like a drop-down.
	/// </summary>
	public class TableButtonEdit : TzButtonEdit
	{
	}
}

using System.Runtime.InteropServices;

namespace ObbenixLogicLayer
{
	/// <summary>
	/// A list of rows as the COM API (SAPI) shows it; DataRowList implements it, so an entity hands
	/// out its row lists (a transaction's postings) through it.
	/// </summary>
	[ComVisible(true)]
	public interface IData
	{
		int Count { get; }
	}
}

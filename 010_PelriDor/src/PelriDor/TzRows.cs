/*
 * An ArrayList whose indexer is typed to TzRow, casting on read.
 */
using System.Collections;

namespace PelriDor;

internal class TzRows : ArrayList
{
	public TzRow this[int index]
	{
		get
		{
			return (TzRow)base[index];
		}
		set
		{
			base[index] = value;
		}
	}
}

/*
 * Lets hash-based collections match Entry objects through Entry.AreEqual and ComputeHash, so
 * entries counted equal must also hash alike.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Collections;

namespace DrabeRelCode.Extensions
{ 
	internal sealed class EntryComparer : System.Collections.Generic.IEqualityComparer<Entry>
	{
		public bool Equals(Entry x, Entry y)
		{
			return Entry.AreEqual(x, y);
		}

		public int GetHashCode(Entry obj)
		{
			// A null entry gets one fixed hash from ConstantPool instead of calling ComputeHash on
			// it.
			if (((obj == null) ? 0 : 1) == 0)
			{
				return ConstantPool.GetInt32(3u);
			}
			return obj.ComputeHash();
		}
	}
}

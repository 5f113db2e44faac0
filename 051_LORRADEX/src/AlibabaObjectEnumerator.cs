/*
 * Cursor over an AlibabaEnumerableObject. The first MoveNext after construction or Reset calls
 * ReadFirst and later ones call ReadNext. Current always returns that same object, which then
 * holds the current record.
 */
using System.Runtime.Serialization;

namespace LORRADEX
{
	[DataContract]
	public class AlibabaObjectEnumerator
	{
		AlibabaEnumerableObject Obj;
		bool reset;

		public AlibabaObjectEnumerator(AlibabaEnumerableObject _obj)
		{
			Obj = _obj;
			Reset();
		}

		public void Reset()
		{
			reset = true;
		}

		public bool MoveFirst()
		{
			return Obj.ReadFirst();
		}

		public bool MoveNext()
		{
			if (reset)
			{
				reset = false;
				return Obj.ReadFirst();
			}
			return Obj.ReadNext();
		}

		public AlibabaEnumerableObject Current
		{
			get { return Obj; }
		}
	}
}

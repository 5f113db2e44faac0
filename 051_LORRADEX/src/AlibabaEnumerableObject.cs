using System.Runtime.Serialization;

namespace LORRADEX
{
	/// <summary>
	/// An engine object that is its own cursor over a table: ReadFirst and ReadNext move it, and its
	/// properties then read the record it stands on.
	/// </summary>
	[DataContract]
	public class AlibabaEnumerableObject : AlibabaObject
	{
		public AlibabaEnumerableObject(object _obj) : base(_obj)
		{
		}

		/// <summary>
		/// False when the table is empty; the engine answers 0 when it stands on a record.
		/// </summary>
		public bool ReadFirst()
		{
			return (short)InvokeMethod("Erster") == 0;
		}

		/// <summary>
		/// False after the last record.
		/// </summary>
		public bool ReadNext()
		{
			return (short)InvokeMethod("Naechster") == 0;
		}
	}
}

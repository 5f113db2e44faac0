/*
 * Holds a read-only float list and a boolean flag that are serialized to JSON as a float array and
 * a bool. A copy constructor copies both from another instance. A static lookup maps a few integer
 * codes to fixed negative numbers.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// OptIn means only members marked JsonProperty are written, so the list reaches JSON only
	/// through itiiok.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	internal class psscbh : psscbj
	{
		private IReadOnlyList<float> values;

		private bool flag;

		public IReadOnlyList<float> wggqpb
		{
			get
			{
				return values;
			}
			protected set
			{
				values = value;
			}
		}

		[JsonProperty]
		public float[] itiiok
		{
			get
			{
				// Each get builds a new array, and a null list yields null.
				IReadOnlyList<float> readOnlyList = wggqpb;
				if (readOnlyList != null)
				{
					return readOnlyList.ToArray();
				}
				return null;
			}
			protected set
			{
				// The incoming array itself becomes the stored list.
				wggqpb = value;
			}
		}

		[JsonProperty]
		public bool wggqpc
		{
			get
			{
				return flag;
			}
			protected set
			{
				flag = value;
			}
		}

		[JsonConstructor]
		internal psscbh()
		{
			wggqpb = new List<float>();
			wggqpc = (psscfa.kwbmit(0) != 0) ? true : false;
		}

		internal psscbh(psscbj parent)
		{
			wggqpb = new List<float>();
			wggqpc = (psscfa.kwbmit(0) != 0) ? true : false;
			// The flag value comes from the parent.
			wggqpc = parent.wggqpc;
			List<float> list = new List<float>();
			// The parent's items are copied into a new list, so this object does not share the
			// parent's list instance.
			foreach (float item in parent.wggqpb)
			{
				list.Add(item);
			}
			wggqpb = list;
		}

		internal static int lxxvib(int code)
		{
			switch (code)
			{
				case 100:
					return -54;
				case 103:
					return -31;
				case 104:
					return -28;
				case 105:
					return -26;
				case 106:
					return -15;
				case 108:
					return -62;
				case 113:
					return -29;
				case 118:
					return -30;
				case 119:
					return -32;
				// Any code not listed, for example 101, gives -1.
				default:
					return -1;
			}
		}
	}
}

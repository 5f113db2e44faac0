/*
 * Wraps one currency record whose getters read fields named by nameof, so renaming a property also
 * changes the field it reads.
 */
using System.Runtime.Serialization;

namespace LORRADEX
{
	[DataContract]
	public class AlibabaWaehrung : AlibabaEnumerableObject, IAlibabaWaehrung
	{
		public AlibabaWaehrung(object _obj) : base(_obj)
		{
		}

		public override string ObjectName
		{
			get
			{
				return "Waehrung";
			}
		}

		public float Kurs
		{
			get { return (float)GetProperty(nameof(Kurs)); }
		}

		public string Konto
		{
			get { return (string)GetProperty(nameof(Konto)); }
		}

		public short Einheit
		{
			get { return (short)GetProperty(nameof(Einheit)); }
		}

		/// <summary>
		/// Through this type, ID reads the wrapped "ID" field and hides the inherited ID that
		/// proxies use as the lookup key.
		/// </summary>
		public string ID
		{
			get { return (string)GetProperty(nameof(ID)); }
		}

		public short LoadByID(string _id)
		{
			return (short)InvokeMethod("Lesen", new object[] { _id });
		}
	}

}

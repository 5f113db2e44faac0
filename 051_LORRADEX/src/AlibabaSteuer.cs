/*
 * Wraps one tax-code record with typed read-only properties read by name through GetProperty;
 * LoadBySteuerID calls the wrapped "Lesen" with a tax ID and returns its short status. Prozent and
 * Quote unbox to float, so the wrapped values must be boxed as float.
 */
using System.Runtime.Serialization;

namespace LORRADEX
{
	[DataContract]
	public class AlibabaSteuer : AlibabaEnumerableObject, IAlibabaSteuer
	{
		public AlibabaSteuer(object _obj) : base(_obj)
		{
		}

		public override string ObjectName
		{
			get
			{
				return "Steuer";
			}
		}

		public bool IstEingabeNetto
		{
			get { return (bool)GetProperty("IstEingabeNetto"); }
		}

		public string Konto
		{
			get { return (string)GetProperty("Konto"); }
		}

		public float Prozent
		{
			get { return (float)GetProperty("Prozent"); }
		}

		public float Quote
		{
			get { return (float)GetProperty("Quote"); }
		}

		public string SteuerID
		{
			get { return (string)GetProperty("SteuerID"); }
		}

		public short LoadBySteuerID(string _id)
		{
			return (short)InvokeMethod("Lesen", new object[] { _id });
		}
	}

}

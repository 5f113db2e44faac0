/*
 * Wraps one payment-terms record, with typed getters read by field name through GetProperty.
 */
using System.Runtime.Serialization;

namespace LORRADEX
{
	[DataContract]
	public class AlibabaZahlbed : AlibabaEnumerableObject, IAlibabaZahlbed
	{
		public AlibabaZahlbed(object _obj) : base(_obj)
		{
		}

		public string ID
		{
			get { return (string)GetProperty("ID"); }
		}

		public override string ObjectName
		{
			get
			{
				return "Zahlbed";
			}
		}

		public decimal LimitMahn
		{
			get { return (decimal)GetProperty("LimitMahn"); }
		}

		/// <summary>
		/// Indexed values come from fields named by appending the number, so MahnGebuer(2) reads
		/// "MahnGebuer2". No range check happens here, and an unknown name fails inside
		/// GetProperty.
		/// </summary>
		public decimal MahnGebuer(int _n)
		{
			return (decimal)GetProperty("MahnGebuer" + _n.ToString());
		}

		public short MahnTage(int _n)
		{
			return (short)GetProperty("MahnTage" + _n.ToString());
		}

		public float Skonto(int _n)
		{
			return (float)GetProperty("Skonto" + _n.ToString());
		}

		public short Tage(int _n)
		{
			return (short)GetProperty("Tage" + _n.ToString());
		}

		public short TageNetto
		{
			get { return (short)GetProperty("TageNetto"); }
		}

		public string Text
		{
			get { return (string)GetProperty("Text"); }
		}
	}


}

/*
 * Wraps one open-item record of the underlying accounting object and exposes its fields as typed
 * read-only properties. Each getter calls the inherited GetProperty with a field name, which
 * either goes through an attached proxy or uses reflection on the wrapped object, and unboxes the
 * result to the declared type. LoadByOPNr calls the wrapped "Lesen" method with an open-item
 * number, after which the getters read that record.
 */
using System;
using System.Runtime.Serialization;

namespace LORRADEX
{
	[DataContract]
	public class AlibabaOP : AlibabaEnumerableObject, IAlibabaOP
	{
		public AlibabaOP(object _obj) : base(_obj)
		{
		}

		public string AdressId
		{
			// Reads the field "AdrId", whose name differs from the property's.
			get { return (string)GetProperty("AdrId"); }
		}

		public override string ObjectName
		{
			get
			{
				return "OP";
			}
		}

		public string BankId
		{
			get { return (string)GetProperty("BankId"); }
		}

		public string BankKto
		{
			get { return (string)GetProperty("BankKto"); }
		}

		public string BankNr
		{
			get { return (string)GetProperty("BankNr"); }
		}

		public decimal BetragFaktura
		{
			get { return (decimal)GetProperty("BetragFaktura"); }
		}

		public decimal Saldo
		{
			get { return (decimal)GetProperty("Saldo"); }
		}

		public decimal SaldoFW
		{
			get { return (decimal)GetProperty("SaldoFW"); }
		}

		public decimal BetragFakturaFW
		{
			get { return (decimal)GetProperty("BetragFakturaFW"); }
		}

		public DateTime Datum
		{
			get { return (DateTime)GetProperty("Datum"); }
		}

		public DateTime FibuDatum
		{
			get { return (DateTime)GetProperty("FibuDatum"); }
		}

		public DateTime Faellig
		{
			get { return (DateTime)GetProperty("Faellig"); }
		}

		public bool IstKredi
		{
			get { return (bool)GetProperty("IstKredi"); }
		}

		public string OPNr
		{
			get { return (string)GetProperty("OPNr"); }
		}

		public int PKNr
		{
			get { return (int)GetProperty("PKNr"); }
		}

		public string Referenz
		{
			get { return (string)GetProperty("Referenz"); }
		}

		public string SteuerID
		{
			get { return (string)GetProperty("SteuerID"); }
		}

		public string Text
		{
			get { return (string)GetProperty("Text"); }
		}

		public decimal Vortrag
		{
			get { return (decimal)GetProperty("Vortrag"); }
		}

		public decimal VortragFW
		{
			get { return (decimal)GetProperty("VortragFW"); }
		}

		public short Zahlungsart
		{
			// The cast unboxes, so the wrapped value must be boxed as exactly a short; a boxed int
			// would raise InvalidCastException.
			get { return (short)GetProperty("Zahlungsart"); }
		}

		public string ZbID
		{
			get { return (string)GetProperty("ZbID"); }
		}

		public short MahnStufe
		{
			get { return (short)GetProperty("MahnStufe"); }
		}

		/// <summary>
		/// Returns the short status code from "Lesen" unchanged; callers decide what a nonzero
		/// value means.
		/// </summary>
		public short LoadByOPNr(string OPNumber)
		{
			return (short)InvokeMethod("Lesen", new object[] { OPNumber });
		}
	}
}

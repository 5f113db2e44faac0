/*
 * Wraps one personal-account record and exposes its fields as typed read-only properties, each
 * read by name through the inherited GetProperty and unboxed to its declared type. LoadByPKNr
 * calls the wrapped "Lesen" method with an account number and returns its short status code as is.
 */
using System;
using System.Runtime.Serialization;
using System.Threading;

namespace LORRADEX
{
	[DataContract]
	public class AlibabaPK : AlibabaEnumerableObject, IAlibabaPK
	{
		public AlibabaPK(object _obj) : base(_obj)
		{
		}

		public string AdressID
		{
			get { return (string)GetProperty("AdressID"); }
		}

		public override string ObjectName
		{
			get
			{
				return "PK";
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

		public string Code
		{
			get { return (string)GetProperty("Code"); }
		}

		public string GKontoNr
		{
			get { return (string)GetProperty("GKontoNr"); }
		}

		public bool IstKredi
		{
			get { return (bool)GetProperty("IstKredi"); }
		}

		public string KontaktPerson
		{
			get { return (string) GetProperty("KontaktPerson"); }
		}

		public string KontaktTelefon
		{
			get { return (string) GetProperty("KontaktTelefon"); }
		}

		public string KontoNr
		{
			get { return (string)GetProperty("KontoNr"); }
		}

		public decimal Kreditlimite
		{
			get { return (decimal)GetProperty("Kreditlimite"); }
		}

		public string KundenNr
		{
			get { return (string)GetProperty("KundenNr"); }
		}

		public short Mahnlock
		{
			// Unboxing cast: the wrapped value must be boxed as short, otherwise
			// InvalidCastException is thrown.
			get { return (short)GetProperty("Mahnlock"); }
		}

		public string PkIndex
		{
			get { return (string)GetProperty("PkIndex"); }
		}

		public int PKNr
		{
			get { return (int)GetProperty("PKNr"); }
		}

		public decimal Umsatz
		{
			get { return (decimal)GetProperty("Umsatz"); }
		}

		public decimal Umsatz1
		{
			get { return (decimal)GetProperty("Umsatz1"); }
		}

		public decimal Umsatz2
		{
			get { return (decimal)GetProperty("Umsatz2"); }
		}

		public string Zahlungsbedingung
		{
			get { return (string)GetProperty("Zahlungsbedingung"); }
		}

		public short Zahlungsart
		{
			get { return (short)GetProperty("Zahlungsart"); }
		}

		public string IBAN
		{
			get
			{
				// IBAN is the only getter here that absorbs failures: any exception except a
				// thread abort, such as the field being absent on the wrapped object, yields an
				// empty string.
				try
				{
					return (string)GetProperty("IBAN");
				}
				catch (ThreadAbortException)
				{
					throw;
				}
				catch (Exception)
				{
					return string.Empty;
				}
			}
		}

		public short LoadByPKNr(int _pkNr)
		{
			// The number is passed boxed as int, so the wrapped "Lesen" receives an int argument.
			return (short)InvokeMethod("Lesen", new object[] { _pkNr });
		}
	}
}

/*
 * Wraps one node of an account structure. Getters and setters go through GetProperty and
 * SetProperty by field name, and the load methods call wrapped reading methods that return a short
 * status. SelectCoa is the only member here that checks that status itself.
 */
using System.Runtime.Serialization;

namespace LORRADEX
{
	[DataContract]
	public class AlibabaStruktur : AlibabaEnumerableObject, IAlibabaStruktur
	{
		public AlibabaStruktur(object _obj) : base(_obj)
		{
		}

		public override string ObjectName
		{
			get
			{
				return "Structur";
			}
		}

		public void SelectCoa(int _coaId)
		{
			// Calls the wrapped "Wechseln". Any nonzero status is thrown as AlibabaErrorException
			// with the code in its message, while zero returns quietly.
			short res = (short)InvokeMethod("Wechseln", new object[] { _coaId });
			if (res != 0)
				throw new AlibabaErrorException("Error selecting COA, result = " + res.ToString());
		}

		public short LoadByKeyNr(int _keyNr)
		{
			return (short)InvokeMethod("Lesen", new object[] { _keyNr });
		}

		public short LoadByKeyId(string _keyId, int _typ)
		{
			// Uses the separate wrapped method "Lesen2", which takes a key ID together with a
			// type, unlike LoadByKeyNr's single number.
			return (short)InvokeMethod("Lesen2", new object[] { _keyId, _typ });
		}

		public short AbstandVorher
		{
			get { return (short)GetProperty("AbstandVorher"); }
		}

		public string Bezeichnung
		{
			get { return (string)GetProperty("Bezeichnung"); }
			// The value returned by SetProperty is discarded, but its failures still throw.
			set { SetProperty("Bezeichnung", value); }
		}

		public string Bezeichnung2
		{
			get { return (string)GetProperty("Bezeichnung2"); }
			set { SetProperty("Bezeichnung2", value); }
		}

		public string CompareID
		{
			get { return (string)GetProperty("CompareID"); }
		}

		public bool FlagNeueSeite
		{
			get { return (bool)GetProperty("FlagNeueSeite"); }
		}

		public bool IstHaben
		{
			get { return (bool)GetProperty("IstHaben"); }
			set { SetProperty("IstHaben", value); }
		}

		public string KeyId
		{
			get { return (string)GetProperty("KeyId"); }
			set { SetProperty("KeyId", value); }
		}

		public int KeyNr
		{
			get { return (int)GetProperty("KeyNr"); }
		}

		public int KeyBruder
		{
			get { return (int)GetProperty("KeyBruder"); }
		}

		public int KeySohn
		{
			get { return (int)GetProperty("KeySohn"); }
		}

		public int KeyVater
		{
			get { return (int)GetProperty("KeyVater"); }
		}

		public short Typ
		{
			get { return (short)GetProperty("Typ"); }
			set { SetProperty("Typ", value); }
		}

		public bool Unsichtbar
		{
			get { return (bool)GetProperty("Unsichtbar"); }
		}

		public short WurzelTyp
		{
			get { return (short)GetProperty("WurzelTyp"); }
			set { SetProperty("WurzelTyp", value); }
		}

		public bool Vergleichen
		{
			get { return (bool)GetProperty("Vergleichen"); }
		}

		public string Zaehler1
		{
			get { return (string)GetProperty("Zaehler1"); }
		}

		public string Zaehler2
		{
			get { return (string)GetProperty("Zaehler2"); }
		}

		public short ZaehlerTyp1
		{
			get { return (short)GetProperty("ZaehlerTyp1"); }
		}

		public short ZaehlerTyp2
		{
			get { return (short)GetProperty("ZaehlerTyp2"); }
		}

		public short Einfugen(object mandant, long keyNr, int wie)
		{
			// Passes keyNr, boxed as long, and wie to the wrapped "Einfuegen" and returns its
			// status code.
			return (short)InvokeMethod("Einfuegen", new object[] { keyNr, wie });
		}

	}

}

/*
 * Declares the access-mode enum and the interfaces for the accounting objects. IAlibabaObject is
 * the generic contract that AlibabaObject implements and the proxy classes call; the other
 * interfaces describe typed record views, several implemented by the wrapper classes.
 * IAlibabaMandant is the entry point: it extends IAlibabaObject, handles login and logout, and
 * hands out the other views as single objects or sequences.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LORRADEX
{
	/// <summary>
	/// DataContract and EnumMember mark the enum for data-contract serialization; it is the access
	/// mode passed to IAlibabaMandant.Login.
	/// </summary>
	[DataContract]
	public enum AccessType
	{
		[EnumMember]
		None,
		[EnumMember]
		Fibu,
		[EnumMember]
		Debi,
		[EnumMember]
		Kredi
	}

	public interface IAlibabaObject
	{
		/// <summary>
		/// The key the proxy server uses to find the registered original, so it must not change
		/// while the object is registered.
		/// </summary>
		string ID { get; }

		string ObjectName { get; }

		/// <summary>
		/// The wrapped object that operations act on locally; the server substitutes it for wrapper
		/// arguments.
		/// </summary>
		object Obj { get; }

		object GetProperty(string property);
		object SetProperty(string property, object value);

		object InvokeMethod(string method, object[] args);
		
		/// <summary>
		/// The proxy client sets itself here when it registers an object and sets null in Done;
		/// with null, calls run locally by reflection.
		/// </summary>
		void SetProxy(IAlibabaProxy proxy);
	}

	/// <summary>
	/// Read-only address view; LoadByID returns a short status like the other load methods.
	/// </summary>
	public interface IAlibabaAdresse
	{
		string Anrede { get; }
		string Briefanrede { get; }
		string Code { get; }
		string EMail { get; }
		string Homepage { get; }
		string ID { get; }
		string Firma { get; }
		string Land { get; }
		string PLZ { get; }
		string Ort { get; }
		string SortID { get; }
		string Sprache { get; }
		string Strasse { get; }
		string Telefon1 { get; }
		string Telefon2 { get; }
		string Telefon3 { get; }
		string Telefon4 { get; }
		string Zusatz1 { get; }
		string Zusatz2 { get; }
		short LoadByID(string _ID);
	}

	public interface IAlibabaBank
	{
		string BankNr { get; }
		string BankId { get; }
		string BankKonto { get; }
		string iban { get; }
		string KontoNr { get; }
		short Typ { get; }
		string QRIID { get; }
		string QRIBAN { get; }
		decimal KreditLimite { get; }
	}

	public interface IAlibabaBankstamm
	{
		string BankId { get; }
		string BankKonto { get; }
		string Text1 { get; }
		string Text2 { get; }
		string Text3 { get; }
		string Text4 { get; }
		string Swift { get; }
	}

	public interface IAlibabaBuchung
	{
		int BelegNr { get; }
		short BelegIndex { get; }
		decimal Betrag { get; }
		decimal BetragSteuer { get; }
		decimal BetragFW { get; }
		string Code { get; }
		DateTime Datum { get; }
		char Gruppe { get; }
		bool IstHaben { get; }
		string KontoNr { get; }
		string GKontoNr { get; }
		short KstIndex { get; }
		string OPNr {  get; }
		int TypTrans { get; }
		int PKNr { get; }
		string SteuerID { get; }
		short SteuerIndex { get; }
		string Text { get; }
		short Typ { get; }
		bool IstErsteBOP { get; }
		short Ursprung { get; }
		string LastUserChanged { get; }

		/// <summary>
		/// A booking is identified by a number together with a short index, the same pair that
		/// IAlibabaMandant.GetBuchung takes.
		/// </summary>
		short LoadByBelegNr(int _nr, short _index);
	}

	public interface IAlibabaBudget
	{
		string KontoNr { get; }
		string KstNr { get; }
		string BudgetListe { get; }
		string BudgetNameListe { get; }

		decimal GetMonat(int monthCode);

		decimal GetQuartal(int quartalCode);
	}

	public interface IAlibabaCoa
	{
		string Name { get; }
		int Id { get; }
		bool IsMaster { get; }
		DateTime CreationDate { get; }
	}

	public interface IAlibabaKonto
	{
		string Bezeichnung { get; set; }
		string Bezeichnung2 { get; set; }
		decimal Budget { get; }
		string Code { get; }
		bool FlagKeineLeeren { get; }
		string FwID { get; }
		bool IstGeheim { get; }
		bool IstKstZwingend { get; }
		string KontoNr { get; }
		string KostenStelle { get; }
		string SteuerID { get; }
		short Typ { get; }
		decimal Vortrag { get; }
		decimal VortragFW { get; }
		decimal Saldo { get; }
		decimal SaldoFW { get; }

		short LoadByKontoNr(string kontoNr);
		/// <summary>
		/// Einfugen and Schreiben take the mandant as an untyped object argument.
		/// </summary>
		short Einfugen(object mandant);
		short Schreiben(object mandant);
	}

	public interface IAlibabaMandant : IAlibabaObject
	{
		string Passwort {  get; }
		string Name { get; }
		string ZipAndCity { get; }
		string Street { get; }
		string Number { get; }
		DateTime DatumAnfang { get; }
		DateTime DatumEnde { get; }
		string Currency { get; }
		string ResultAccountCode { get; }

		void Login(string path, AccessType accessType, string password);
		void Logout();

		bool Opened { get; }

		int LetzteBlgNrLesen(string numRangeCode);

		IEnumerable<IAlibabaWaehrung> GetWaehrungs();
		IEnumerable<IAlibabaNummernkreis> GetNummernkreises();
		IEnumerable<IAlibabaBankstamm> GetBankstamms();
		IEnumerable<IAlibabaBank> GetBanks();
		IEnumerable<IAlibabaCoa> GetCoas();
		/// <summary>
		/// Unlike the other list getters, this one takes an int id, the same type as IAlibabaCoa.Id
		/// returned by GetCoas.
		/// </summary>
		IEnumerable<IAlibabaStruktur> GetStrukturs(int _coaId);
		IAlibabaStruktur GetStruktur();
		IEnumerable<IAlibabaZahlbed> GetZahlbeds();
		IEnumerable<IAlibabaBuchung> GetBuchungs();
		IEnumerable<IAlibabaPK> GetPKs();
		IEnumerable<IAlibabaAdresse> GetAdresses();
		IAlibabaBuchung GetBuchung(int belegNr, short belegIndex);
		IEnumerable<IAlibabaSteuer> GetSteuers();
		IAlibabaKonto GetKonto(string _kontoNr);
		IEnumerable<IAlibabaOP> GetOPs();
		IEnumerable<IAlibabaBudget> GetBudgets();
	}

	public interface IAlibabaNummernkreis
	{
		string KreisID { get; }
		string KontoNr { get; }
		int BelegNr { get; }
	}

	/// <summary>
	/// Implemented by AlibabaOP, whose getters read each of these fields by name through
	/// GetProperty.
	/// </summary>
	public interface IAlibabaOP
	{
		string AdressId { get; }
		string BankId { get; }
		string BankKto { get; }
		string BankNr { get; }
		decimal BetragFaktura { get; }
		decimal Saldo { get; }
		decimal SaldoFW { get; }
		decimal BetragFakturaFW { get; }
		DateTime Datum { get; }
		DateTime FibuDatum { get; }
		DateTime Faellig { get; }
		bool IstKredi { get; }
		string OPNr { get; }
		int PKNr { get; }
		string Referenz { get; }
		string SteuerID { get; }
		string Text { get; }
		decimal Vortrag { get; }
		decimal VortragFW { get; }
		short Zahlungsart { get; }
		string ZbID { get; }
		short MahnStufe { get; }

		short LoadByOPNr(string OPNumber);
	}
}

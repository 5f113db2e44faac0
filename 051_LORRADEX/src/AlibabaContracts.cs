/*
 * Declares the contracts for a proxy over IAlibabaObject instances and for the typed records read
 * through it. IAlibabaProxy reaches an object only by property or method name, with boxed values,
 * and wraps every result as AlibabaResult<object>. The other interfaces are typed views. Loading
 * goes through LoadByPKNr, LoadByKeyNr and LoadByKeyId, each returning a short. No type here holds
 * state or code.
 */
namespace LORRADEX;

public interface IAlibabaPK
{
				string AdressID		{get;}
				string BankId				{get;}
				string BankKto				{get;}
				string BankNr				{get;}
				string Code				{get;}
				string GKontoNr				{get;}
				bool IstKredi				{get;}
				string KontaktPerson				{get;}
				string KontaktTelefon				{get;}
				string KontoNr				{get;}
				decimal Kreditlimite				{get;}
				string KundenNr				{get;}
				short Mahnlock				{get;}
				string PkIndex				{get;}
				int PKNr				{get;}
				decimal Umsatz				{get;}
				decimal Umsatz1				{get;}
				decimal Umsatz2				{get;}
				string Zahlungsbedingung				{get;}
				short Zahlungsart				{get;}
				string IBAN				{get;}
				/// <summary>
				/// This is the only member of IAlibabaPK that takes input, and every property above
				/// it is get-only.
				/// </summary>
				short LoadByPKNr(int _pkNr);
}
public interface IAlibabaProxy
{
	string Init();
	void Done();
	/// <summary>
	/// This is the one result-returning call with no target object.
	/// </summary>
	AlibabaResult<object> CreateMandant();
	AlibabaResult<object> GetProperty(IAlibabaObject obj, string property);
	AlibabaResult<object> SetProperty(IAlibabaObject obj, string property, object value);
	/// <summary>
	/// Arguments travel as an untyped object array, so their count and types are checked only at
	/// run time by the implementation.
	/// </summary>
	AlibabaResult<object> InvokeMethod(IAlibabaObject obj, string method, object[] args);
}

public interface IAlibabaSteuer
{
	bool IstEingabeNetto		{get;}
	string Konto				{get;}
	float Prozent				{get;}
	float Quote					{get;}
	string SteuerID				{get;}
}
public interface IAlibabaStruktur
{
				short AbstandVorher		{get;}
				/// <summary>
				/// Bezeichnung, Bezeichnung2, KeyId, Typ and WurzelTyp are the only settable
				/// properties in these contracts.
				/// </summary>
				string Bezeichnung		{get;set;}
				string Bezeichnung2		{get;set;}
				string CompareID		{get;}
				bool FlagNeueSeite		{get;}
				bool IstHaben		{get;}
				string KeyId		{get;set;}
				int KeyNr		{get;}
				int KeyBruder		{get;}
				int KeySohn		{get;}
				short Typ		{get;set;}
				bool Unsichtbar		{get;}
				int KeyVater		{get;}
				short WurzelTyp		{get;set;}
				bool Vergleichen		{get;}
				string Zaehler1		{get;}
				string Zaehler2		{get;}
				short ZaehlerTyp1		{get;}
				short ZaehlerTyp2		{get;}
				short LoadByKeyNr(int _keyNr);
				short LoadByKeyId(string _keyId, int _typ);
				/// <summary>
				/// keyNr is a long although KeyNr is an int, so passing KeyNr widens it implicitly.
				/// </summary>
				short Einfugen(object mandant, long keyNr, int wie);
				void SelectCoa(int _coaId);
}
public interface IAlibabaWaehrung
{
				string ID				{get;}
				float Kurs				{get;}
				short Einheit				{get;}
				string Konto				{get;}
}
public interface IAlibabaZahlbed
{
				string ID				{get;}
				string Text				{get;}
				short TageNetto					{get;}
				/// <summary>
				/// The level-indexed methods each return one value per level, and the
				/// implementation decides the valid range.
				/// </summary>
				short Tage(int level);
				short MahnTage(int level);
				decimal MahnGebuer(int level);
				float Skonto(int level);
}

using IxtaVik;

namespace DradaVel
{
	/// <summary>
	/// A client (a set of books) as the client manager holds it: a row of the Client table with the
	/// client's fiscal years and VAT periods, which the manager attaches when it loads the clients.
	/// </summary>
	public class Client : TzDataRow
	{
		/// <summary>The server's ID of the client; ID may be a local number instead (see TzClientManager).</summary>
		public int originalID = -1;
		/// <summary>Whether this is the client the session works in.</summary>
		public bool isCurrent;
		/// <summary>The blanks a client list leaves after the client's text, so the lists line up (set by the list).</summary>
		public int space;

		public Client() : base(TzTable.Client) { }

		/// <summary>A client with the values of a row of the Client table.</summary>
		public Client(TzDataRow row) : this()
		{
			Import(row);
		}

		public new int ID
		{
			get => base.ID;
			set => this[PKey.Name].Value = value;
		}

		public Guid GUID => this[TzClientFilter.GUID].GuidValue;

		public string Name
		{
			get => this[TzClientFilter.name].StringTrimValue;
			set => this[TzClientFilter.name].Value = value;
		}

		public string Code => this[TzClientFilter.code].StringTrimValue;

		/// <summary>A client with a connection password asks for it when it is opened.</summary>
		public bool IsPasswordProtected => this[TzClientFilter.ConnectionPassword].StringTrimValue.Length > 0;

		public DataRowList<FiscalYear> FiscalYears { get; } = new DataRowList<FiscalYear>();

		public DataRowList<VATPeriod> VatPeriods { get; } = new DataRowList<VATPeriod>();

		/// <summary>The client's current fiscal year (currFiscalYearFID), or null.</summary>
		public FiscalYear FiscalYear => FiscalYears.FirstOrDefault(f => f.ID == this[TzClientFrnFilter.currFiscalYearFID].IntValue);

		/// <summary>The client's current VAT period (currVATPeriodFID), or null.</summary>
		public VATPeriod VATPeriod => VatPeriods.FirstOrDefault(v => v.ID == this[TzClientFrnFilter.currVATPeriodFID].IntValue);

		/// <summary>The fiscal years and VAT periods go with the client's values.</summary>
		public override void Reset()
		{
			base.Reset();
			FiscalYears.Clear();
			VatPeriods.Clear();
			isCurrent = false;
		}
	}

	/// <summary>A fiscal year of a client: a row of the FiscalYear table.</summary>
	public class FiscalYear : TzDataRow
	{
		public FiscalYear() : base(TzTable.FiscalYear) { }

		public string Name => this[TzFiscalYearFilter.name].StringTrimValue;
		public DateTime DateFrom => this[TzFiscalYearFilter.dateFrom].DateValue;
		public DateTime DateUntil => this[TzFiscalYearFilter.dateUntil].DateValue;
	}

	/// <summary>A VAT period of a client: a row of the VATPeriod table.</summary>
	public class VATPeriod : TzDataRow
	{
		public VATPeriod() : base(TzTable.VATPeriod) { }

		public DateTime DateFrom => this[TzVATPeriodFilter.dateFrom].DateValue;
	}

	/// <summary>Asks the user for the password of a protected client; false denies the client.</summary>
	public delegate bool ClientPasswordVerifyHandler(string client, out string password);
}

using System.ComponentModel;
using IxtaVik;
using PelvaTor;

namespace DradaVel
{
	/// <summary>
	/// A query manager that keeps the session's clients: the clients of the logged-in user with their
	/// fiscal years and VAT periods, and the current client, fiscal year and VAT period
	/// (PelvaTor.TzClientManager). The client framework's legacy services work through it.
	/// </summary>
	public interface IClientQueryManager : IQueryManager
	{
		/// <summary>The connection underneath (the manager itself).</summary>
		TzBaseClientManager? BaseManager { get; }

		bool IsLogined { get; }

		DataRowList<Client> Clients { get; }

		Client Client { get; }

		int ClientID { get; }

		Guid ClientGUID { get; }

		FiscalYear FiscalYear { get; }

		VATPeriod VatPeriod { get; }

		ISynchronizeInvoke? SyncInvoke { get; }

		/// <summary>Whether client changes the server announces reload the clients.</summary>
		bool AllowGlobalAutoRefresh { get; set; }

		/// <summary>Raised once the clients, or the current client or fiscal year, have been (re)loaded.</summary>
		event Action<IClientQueryManager?>? GlobalDataRefreshed;

		/// <summary>Makes the client with this GUID the current one on the server and reloads the clients.</summary>
		TzCommandError SetGlobalClient(Guid clientGUID);

		/// <summary>Makes the fiscal year with this ID the current one of the current client.</summary>
		TzCommandError SetGlobalFiscalYear(int fiscalYearID);
	}
}

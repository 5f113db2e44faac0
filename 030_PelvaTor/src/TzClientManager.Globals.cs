using System.Data;
using DradaVel;
using IxtaVik;
using VAT = DradaVel.VAT;

namespace PelvaTor;

/// <summary>
/// The session's global data: the clients (GetGlobalClients), the current client and fiscal year
/// (SetGlobalClient, SetGlobalFiscalYear), the accounts and the VAT codes, as the server answers
/// them.
/// </summary>
public partial class TzClientManager
{
    /// <summary>Reloads the clients with their fiscal years and VAT periods.</summary>
    public TzCommandError LoadClients()
    {
        using var query = new TzQuery(TzCommand.GetGlobalClients);
        using var result = ProcessQuery(query);
        if (result.Result == TzCommandError.NoError)
            OnLoadGlobalClientsProcessing(result);
        return result.Result;
    }

    /// <summary>
    /// Makes the client the current one on the server; the server answers with the clients and the
    /// new current state, which are loaded as after the login.
    /// </summary>
    public TzCommandError SetGlobalClient(Guid clientGUID)
    {
        using var query = new TzQuery(TzCommand.SetGlobalClient);
        var current = query.DS.Tables.Add("Current");
        current.Columns.Add("currClientGUID", typeof(Guid));
        current.Rows.Add(clientGUID);
        if (ClientPassword is { Length: > 0 })
        {
            current.Columns.Add("currClientPassword", typeof(string));
            current.Rows[0]["currClientPassword"] = ClientPassword;
        }

        using var result = ProcessQuery(query);
        if (result.Result == TzCommandError.NoError)
            OnLoadGlobalClientsProcessing(result);
        return result.Result;
    }

    /// <summary>
    /// Makes the fiscal year the current one of the current client; the server answers with the
    /// current fiscal year and VAT period, which the client takes over.
    /// </summary>
    public TzCommandError SetGlobalFiscalYear(int fiscalYearID)
    {
        using var query = new TzQuery(TzCommand.SetGlobalFiscalYear);
        var current = query.DS.Tables.Add("Current");
        current.Columns.Add("currFiscalYearFID", typeof(int));
        current.Rows.Add(fiscalYearID);

        using var result = ProcessQuery(query);
        if (result.Result != TzCommandError.NoError)
            return result.Result;
        var answer = result.DS.Tables["Current"];
        if (answer is { Rows.Count: > 0 })
        {
            client[TzClientFrnFilter.currFiscalYearFID].Value = DataRowHelper.GetSafeValue(answer.Rows[0], "currFiscalYearFID", fiscalYearID);
            client[TzClientFrnFilter.currVATPeriodFID].Value = DataRowHelper.GetSafeValue(answer.Rows[0], "currVatPeriodFID", -1);
        }

        allVatPeriodsCollection = null;
        ResetBalancesCache();
        OnGlobalDataRefreshed();
        return result.Result;
    }

    /// <summary>Drops every cached balance and amount, so they are computed again on the next read.</summary>
    public void ResetBalancesCache()
    {
        accCache.ResetCache();
        ccAmountCache.ResetCache();
        ctvCache.ResetCache();
        frCache.ResetCache();
        frDataCache.ResetCache();
        lastAccountKey = null;
    }

    /// <summary>The user's defaults for the current fiscal year, from the UserFiscalYear table the login sends.</summary>
    private void FillDefaultsFromUserFiscalYear(DataSet ds)
    {
        defaults.Reset();
        var table = ds.Tables[TzTableProvider.Instance.GetTableName(TzTable.UserFiscalYear)];
        if (table is { Rows.Count: > 0 })
            defaults.Import(table.Rows[0]);
    }

    /// <summary>
    /// Fills the list with the accounts of the current client (GetAccounts); accountID -1 takes all,
    /// another only that account. withEvents raises the query events as other queries do.
    /// </summary>
    public TzCommandError GetAccounts(DataRowList<Account> list, int accountID, bool withEvents)
    {
        using var query = new TzQuery(TzCommand.GetAccounts);
        using var result = ProcessQuery(query, withEvents);
        if (result.Result != TzCommandError.NoError)
            return result.Result;
        var table = result.DS.Tables[TzTableProvider.Instance.GetTableName(TzTable.Account)];
        if (table is null)
            return result.Result;
        foreach (DataRow row in table.Rows)
        {
            var account = new Account();
            account.Import(row);
            if (accountID == -1 || account.ID == accountID)
                list.Add(account);
        }

        return result.Result;
    }

    /// <summary>
    /// The VAT codes valid on the date: those of the latest VAT code period that starts on or before
    /// it. The codes are loaded once and kept until the client, fiscal year or VAT settings change.
    /// </summary>
    public DataRowList<VAT> GetVatCodesByDate(DateTime date, out TzCommandError error)
    {
        error = TzCommandError.NoError;
        lock (vatPeriodSyncRoot)
        {
            if (allVatPeriodsCollection is null)
            {
                error = FillVatCodes(out var collection);
                if (error != TzCommandError.NoError)
                    return new DataRowList<VAT>();
                allVatPeriodsCollection = collection;
            }

            return allVatPeriodsCollection.GetByDate(date);
        }
    }

    /// <summary>The VAT codes of the current client (GetVat).</summary>
    private TzCommandError LoadVATCodesCore(out List<VAT> vatCodes)
    {
        vatCodes = new List<VAT>();
        using var query = new TzQuery(TzCommand.GetVat);
        using var result = ProcessQuery(query, false);
        if (result.Result != TzCommandError.NoError)
            return result.Result;
        var table = result.DS.Tables[TzTableProvider.Instance.GetTableName(TzTable.VAT)];
        if (table is null)
            return result.Result;
        foreach (DataRow row in table.Rows)
        {
            var vat = new VAT();
            vat.Import(row);
            vatCodes.Add(vat);
        }

        return result.Result;
    }
}

/// <summary>The client's VAT codes by the date their period (fiscal year) starts.</summary>
public class VatPeriodsCollection
{
    private readonly SortedList<DateTime, DataRowList<VAT>> periods = new();

    public void AddPeriod(DateTime dateFrom, List<VAT> vatCodes)
    {
        var list = new DataRowList<VAT>();
        foreach (var vat in vatCodes)
            list.Add(vat);
        periods[dateFrom] = list;
    }

    /// <summary>The codes of the latest period that starts on or before the date; none before the first.</summary>
    public DataRowList<VAT> GetByDate(DateTime date)
    {
        var found = new DataRowList<VAT>();
        foreach (var period in periods)
        {
            if (period.Key > date)
                break;
            found = period.Value;
        }

        return found;
    }
}

/// <summary>The parameters set on the manager by name (TzFormManagerSetParam).</summary>
public class ParamManager : Dictionary<string, string>
{
    public ParamManager() : base(StringComparer.OrdinalIgnoreCase) { }
}

using System.Data;
using IxtaVik;

namespace JalraRex;

/// <summary>
/// The consolidation commands. A consolidation client takes the books of other clients in: each
/// ConsolidationClient row pairs the consolidation client (client_fk) with one client it takes in
/// (consolidatedClient_fk). The consolidated data are the account balances of those clients over
/// the consolidation client's current fiscal year, by account code; the consolidation transaction
/// posts them, summed, on the consolidation client's accounts of the same codes.
/// </summary>
internal class OnConsolidation : SQLTransaction
{
    internal const string DataTableName = "ConsolidationData";
    internal const string ErrorTableName = "ConsolidationClientError";

    /// <summary>The clients that can still be taken in: every client but this one and those it takes in already.</summary>
    internal static TzCommandError GetConsolidationClients(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amRead))
            return TzCommandError.tzNotAuthorized;
        TzCommandError err = GetMembers(TZ_CI, out List<Guid> members);
        if (err != TzCommandError.NoError)
            return err;
        TZ_CI.AddOutTable(ClientTable(TZ_CI.sqlHelper.ClientCache.Clients
            .Where(c => c.Guid != TZ_CI.ClientGUID && !members.Contains(c.Guid))));
        return TzCommandError.NoError;
    }

    /// <summary>The clients this client takes in.</summary>
    internal static TzCommandError GetConsolidatedClientList(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amRead))
            return TzCommandError.tzNotAuthorized;
        TzCommandError err = GetMembers(TZ_CI, out List<Guid> members);
        if (err != TzCommandError.NoError)
            return err;
        TZ_CI.AddOutTable(ClientTable(members.Select(TZ_CI.sqlHelper.ClientCache.FindClient).Where(c => c != null)));
        return TzCommandError.NoError;
    }

    /// <summary>Takes in the clients of the "Client" table (GUID); a client taken in already stays once, this client itself is refused.</summary>
    internal static TzCommandError AddConsolidatedClient(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amUpdate))
            return TzCommandError.tzNotAuthorized;
        TzCommandError err = CheckOnInputValues(TZ_CI.ds_in, "Client", -1, "GUID", typeof(Guid));
        if (err != TzCommandError.NoError || (err = GetMembers(TZ_CI, out List<Guid> members)) != TzCommandError.NoError)
            return err;

        var dbm = new TzDBManager(TZ_CI, false);
        var added = new TzDataTable(TzTable.ConsolidationClient);
        foreach (DataRow row in TZ_CI.ds_in.Tables["Client"].Rows)
        {
            Guid client = (Guid)row["GUID"];
            if (client == TZ_CI.ClientGUID)
                return TzCommandError.InvalidInput;
            if (TZ_CI.sqlHelper.ClientCache.FindClient(client) == null)
                return TzCommandError.ClientNotFound;
            if (members.Contains(client))
                continue;
            dbm.Table = TzTable.ConsolidationClient;
            dbm.DataRow[TzConsolidationClientFilter.client_fk].Value = TZ_CI.ClientGUID;
            dbm.DataRow[TzConsolidationClientFilter.consolidatedClient_fk].Value = client;
            if ((err = dbm.dbInsert(out DataTable inserted)) != TzCommandError.NoError)
                return err;
            added.Merge(inserted);
            members.Add(client);
        }
        TZ_CI.AddOutTable(added);
        return TzCommandError.NoError;
    }

    /// <summary>No longer takes in the clients of the "Client" table (GUID).</summary>
    internal static TzCommandError RemoveConsolidatedClient(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amUpdate))
            return TzCommandError.tzNotAuthorized;
        TzCommandError err = CheckOnInputValues(TZ_CI.ds_in, "Client", -1, "GUID", typeof(Guid));
        if (err != TzCommandError.NoError)
            return err;
        DataTable clients = TZ_CI.ds_in.Tables["Client"];
        if (clients.Rows.Count == 0)
            return TzCommandError.NoError;
        var dbm = new TzDBManager(TZ_CI, TzTable.ConsolidationClient);
        dbm.Criteria.Add(TzConsolidationClientFilter.client_fk, TzSQLOperator.Equal, TZ_CI.ClientGUID, true);
        dbm.Criteria.Add(TzConsolidationClientFilter.consolidatedClient_fk, TzSQLOperator.In, clients.Rows.Cast<DataRow>().Select(r => (Guid)r["GUID"]).ToList(), true);
        if ((err = dbm.dbDelete()) != TzCommandError.NoError)
            return err;
        TZ_CI.AddOutTable(clients.Copy());
        return TzCommandError.NoError;
    }

    /// <summary>The consolidated data: per client taken in and account code, the balance (debit positive).</summary>
    internal static TzCommandError GetConsolidationData(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amRead))
            return TzCommandError.tzNotAuthorized;
        TzCommandError err = GetMembers(TZ_CI, out List<Guid> members);
        if (err != TzCommandError.NoError || (err = GetBalances(TZ_CI, members, out var balances)) != TzCommandError.NoError)
            return err;
        var data = new DataTable(DataTableName);
        data.Columns.Add("clientGUID", typeof(Guid));
        data.Columns.Add("accountCode", typeof(string));
        data.Columns.Add("balance", typeof(decimal));
        foreach (var (client, byCode) in balances)
            foreach (var (code, balance) in byCode)
                data.Rows.Add(client, code, balance);
        TZ_CI.AddOutTable(data);
        return TzCommandError.NoError;
    }

    /// <summary>The account codes with a balance in the client taken in ("Client", one GUID) that this client has no account for.</summary>
    internal static TzCommandError GetConsolidationClientError(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amRead))
            return TzCommandError.tzNotAuthorized;
        TzCommandError err = CheckOnInputValues(TZ_CI.ds_in, "Client", 1, "GUID", typeof(Guid));
        if (err != TzCommandError.NoError || (err = GetMembers(TZ_CI, out List<Guid> members)) != TzCommandError.NoError)
            return err;
        Guid client = (Guid)TZ_CI.ds_in.Tables["Client"].Rows[0]["GUID"];
        if (!members.Contains(client))
            return TzCommandError.ClientNotFound;
        if ((err = GetBalances(TZ_CI, new[] { client }, out var balances)) != TzCommandError.NoError
            || (err = GetAccounts(TZ_CI, TZ_CI.ClientID, out var accounts)) != TzCommandError.NoError)
            return err;
        var errors = new DataTable(ErrorTableName);
        errors.Columns.Add("accountCode", typeof(string));
        foreach (string code in balances[client].Keys.Where(c => !accounts.ContainsKey(c)))
            errors.Rows.Add(code);
        TZ_CI.AddOutTable(errors);
        return TzCommandError.NoError;
    }

    /// <summary>
    /// Builds the consolidation transaction as a draft in the output (a compound transaction dated
    /// the last day of the fiscal year): one posting per account code, the balances of all clients
    /// taken in summed. A code this client has no account for stops it (erCmdACC_NotFound).
    /// </summary>
    internal static TzCommandError GenerateConsolidationTransaction(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amUpdate))
            return TzCommandError.tzNotAuthorized;
        TzCommandError err = GetMembers(TZ_CI, out List<Guid> members);
        if (err != TzCommandError.NoError || (err = GetBalances(TZ_CI, members, out var balances)) != TzCommandError.NoError
            || (err = GetAccounts(TZ_CI, TZ_CI.ClientID, out var accounts)) != TzCommandError.NoError)
            return err;
        var totals = balances.Values.SelectMany(b => b).GroupBy(b => b.Key, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.Sum(b => b.Value), StringComparer.OrdinalIgnoreCase);
        string missing = totals.Keys.FirstOrDefault(c => !accounts.ContainsKey(c));
        if (missing != null)
        {
            TZ_CI.AddErrorMessage("Account " + missing + " not found");
            return TzCommandError.erCmdACC_NotFound;
        }

        var draft = new TzDataRow(TzTable.TRANSAC_cl);
        draft[TzTransactionFilter.trans_typeFID].Value = (int)TzTransactionType.Compound;
        draft[TzTransactionFrnFilter.trnsf_eTypeFID].Value = (int)TzTransactionEditorType.CompoundTransaction;
        DateTime docDate = TZ_CI.FiscalYearRow[TzFiscalYearFilter.DateUntil].DateValue;
        if ((err = OnAT.GetTransaction(TZ_CI, draft, -1, docDate)) != TzCommandError.NoError)
            return err;
        DataTable postings = TZ_CI.ds_out.Tables["Posting"];
        foreach (var (code, total) in totals.Where(t => t.Value != 0))
            if ((err = OnAT.AddOrUpdatePosting(postings, accounts[code].ID, code, accounts[code].CurrencyFID, total)) != TzCommandError.NoError)
                return err;
        return OnAT.AnalizeDefNumRange(TZ_CI);
    }

    /// <summary>The clients this client takes in.</summary>
    private static TzCommandError GetMembers(TzNetClient TZ_CI, out List<Guid> members)
    {
        members = new List<Guid>();
        var dbm = new TzDBManager(TZ_CI, TzTable.ConsolidationClient);
        dbm.SelFlt = dbm.SelFlt.All;
        dbm.Criteria.Add(TzConsolidationClientFilter.client_fk, TzSQLOperator.Equal, TZ_CI.ClientGUID, true);
        TzCommandError err = dbm.dbSelect(out TzDataTable rows);
        if (err == TzCommandError.NoError)
            members.AddRange(rows.Rows.Select(r => r[TzConsolidationClientFilter.consolidatedClient_fk].GuidValue).Distinct());
        return err;
    }

    /// <summary>
    /// The balances (debit positive) of the clients' accounts over this client's fiscal year, by
    /// account code (zero balances left out). Each client is read in its database; the session is
    /// back on its own client's database after.
    /// </summary>
    private static TzCommandError GetBalances(TzNetClient TZ_CI, IEnumerable<Guid> clients, out Dictionary<Guid, Dictionary<string, decimal>> balances)
    {
        balances = new Dictionary<Guid, Dictionary<string, decimal>>();
        DateTime dateFrom = TZ_CI.FiscalYearRow[TzFiscalYearFilter.DateFrom].DateValue;
        DateTime dateUntil = TZ_CI.FiscalYearRow[TzFiscalYearFilter.DateUntil].DateValue.AddDays(1);
        try
        {
            foreach (Guid client in clients)
            {
                TzDataRow clientRow = TZ_CI.sqlHelper.ClientCache.FindClient(client);
                if (clientRow == null)
                    return TzCommandError.ClientNotFound;
                TzCommandError err = TZ_CI.sqlHelper.SetClientDB(client, null, true);
                if (err != TzCommandError.NoError || (err = GetAccounts(TZ_CI, clientRow.ID, out var accounts)) != TzCommandError.NoError)
                    return err;
                var byCode = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);
                balances[client] = byCode;
                if (accounts.Count == 0)
                    continue;
                DataTable dt = null;
                err = SqlQueries.Account.SelectAccountsBalanceByDate(TZ_CI, ref dt, dateFrom, dateUntil, false, false,
                    string.Join(",", accounts.Values.Select(a => a.ID)), -1);
                if (err != TzCommandError.NoError)
                    return err;
                var codes = accounts.ToDictionary(a => a.Value.ID, a => a.Key);
                foreach (DataRow row in dt.Rows)
                {
                    decimal balance = row.IsNull("balance") ? 0 : Convert.ToDecimal(row["balance"]);
                    if (balance != 0 && codes.TryGetValue(Convert.ToInt32(row["accountID"]), out string code))
                        byCode[code] = byCode.GetValueOrDefault(code) + balance;
                }
            }
            return TzCommandError.NoError;
        }
        finally
        {
            TZ_CI.sqlHelper.SetClientDB(TZ_CI.ClientGUID, null, true);
        }
    }

    /// <summary>The client's accounts by code (the first of a code).</summary>
    private static TzCommandError GetAccounts(TzNetClient TZ_CI, int clientID, out Dictionary<string, (int ID, int CurrencyFID)> accounts)
    {
        accounts = new Dictionary<string, (int ID, int CurrencyFID)>(StringComparer.OrdinalIgnoreCase);
        var dbm = new TzDBManager(TZ_CI, TzTable.Account);
        dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.accountID | TzAccountFilter.Code | TzAccountFilter.currencyFID;
        dbm.Criteria.Add(TzAccountFrnFilter.ClientID, TzSQLOperator.Equal, clientID, true);
        TzCommandError err = dbm.dbSelect(out TzDataTable rows);
        if (err != TzCommandError.NoError)
            return err;
        foreach (TzDataRow row in rows.Rows)
            accounts.TryAdd(row[TzAccountFilter.Code].StringTrimValue, (row[TzAccountFilter.accountID].IntValue, row[TzAccountFilter.currencyFID].IntValue));
        return TzCommandError.NoError;
    }

    /// <summary>The client rows (as the client cache holds them) in one table.</summary>
    private static DataTable ClientTable(IEnumerable<TzDataRow> clients)
    {
        DataTable table = null;
        foreach (TzDataRow client in clients)
        {
            table ??= client.Table.Clone();
            table.ImportRow(client);
        }
        return table ?? new TzDataTable(TzTable.Client);
    }
}

// The start-up checks of a server instance (bllInitServerInstanceAsync in TzNetClient.18): the
// upgrade state, the service broker listener of each database, the report languages compared
// across the databases of a SQL server, the outbox of pending integration messages, and the
// report language request to the admin clients.
using System.Data;
using System.Data.SqlTypes;
using Microsoft.Data.SqlClient;

namespace JalraRex;

public partial class TzNetClient
{
    /// <summary>The report languages that the admin clients named on the last request (RequestReportLanguagesSync).</summary>
    internal string[] OutLanguages { get; set; } = [];

    /// <summary>
    /// With upgrades disabled, a database that has not passed its check (still locked) cannot be
    /// brought to the server's version: DBisLocked, with its ID in info.dbID. Otherwise
    /// info.errMessage names the databases that need an update the server will not make.
    /// </summary>
    internal Task<CommandErrorMessage> CheckUpgradeProcessAsync(ShrinkDBQueryData info)
    {
        var result = new CommandErrorMessage();
        List<ObbenixDB> databases = InstanceSettings.GetDatabases(true, false, false).ToList();
        ObbenixDB locked = databases.FirstOrDefault(db => db.isDBLocked);
        if (locked != null)
        {
            info.dbID = locked.ID;
            info.err = result.Error = TzCommandError.DBisLocked;
            info.errMessage = result.Message = TzErrorProvider.ErrorMessage(result.Error);
            return Task.FromResult(result);
        }
        List<string> outdated = databases.Where(db => db.IsUpdateNeeded).Select(db => db.ID).ToList();
        info.errMessage = outdated.Count == 0 ? string.Empty
            : TzLocalization.CreateText(TzClientMessages.CID_UpgradeDisabled, "Upgrades are disabled, these databases are not updated: {0}", string.Join(", ", outdated));
        return Task.FromResult(result);
    }

    /// <summary>Whether every active database of the SQL server has at least one client in the client cache.</summary>
    internal Task<bool> CheckAllDBsHaveClient(List<ObbenixDB> databases, string serverID)
    {
        IReadOnlyList<TzDataRow> clients = sqlHelper.ClientCache.Clients;
        return Task.FromResult(databases.Where(db => !db.IsInactive && db.SqlServerID == "_" + serverID)
            .All(db => clients.Any(c => c[TzClientFrnFilter.Database].StringTrimValue.EqualNoCase(db.ID, false))));
    }

    /// <summary>
    /// The listener of the server receives the database's notifications through its service
    /// broker: it works when the broker is enabled, and the server's broker ID is then recorded in
    /// db.ListenerSBIDs.
    /// </summary>
    internal async Task<CommandErrorMessage> CheckDatabaseListenerAsync(ObbenixDB db)
    {
        var result = new CommandErrorMessage();
        try
        {
            using var connection = new SqlConnection(TzSQLHelper.GetConnectionString(db));
            await connection.OpenAsync();
            using var command = new SqlCommand("SELECT is_broker_enabled FROM sys.databases WHERE name = @database", connection);
            command.Parameters.AddWithValue("@database", db.Database);
            if (await command.ExecuteScalarAsync() is true)
            {
                lock (db.ListenerSBIDs)
                    if (!db.ListenerSBIDs.Contains(db.SqlServerID))
                        db.ListenerSBIDs.Add(db.SqlServerID);
                return result;
            }
            result.Error = TzCommandError.DBAccessError;
            result.Message = TzLocalization.CreateText(TzClientMessages.CID_ServiceBrokerDisabled, "The service broker of database '{0}' is not enabled", db.ID);
        }
        catch (Exception ex)
        {
            TzServer.LogException(IDString, ex);
            result.Error = TzCommandError.DBAccessError;
            result.Message = ex.Message;
        }
        TzServer.LogMessage(IDString, $"CheckDatabaseListener({db.ID}): {result}");
        return result;
    }

    /// <summary>Starts or stops the service broker of a database of the instance (connected to the server's master database).</summary>
    internal TzCommandError CraftingDmDbProj(ServiceBrokerQueryData db3)
    {
        ObbenixDB db = InstanceSettings.DBSettings.GetDB(db3.DatabaseID);
        if (db == null)
            return db3.err = TzCommandError.DatabaseNotFound;
        string option = db3.Action == ServiceBrokerStatus.Start ? "ENABLE_BROKER" : "DISABLE_BROKER";
        try
        {
            var connectionString = new SqlConnectionStringBuilder(TzSQLHelper.GetConnectionString(db)) { InitialCatalog = "master" };
            using var connection = new SqlConnection(connectionString.ConnectionString);
            connection.Open();
            using var command = new SqlCommand(
                "DECLARE @sql nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@database) + N' SET " + option + " WITH ROLLBACK IMMEDIATE'; EXEC sp_executesql @sql", connection);
            command.Parameters.AddWithValue("@database", db.Database);
            command.ExecuteNonQuery();
            db3.err = TzCommandError.None;
        }
        catch (Exception ex)
        {
            TzServer.LogException(IDString, ex);
            db3.err = TzCommandError.DBAccessError;
            db3.errMessage = ex.Message;
        }
        TzServer.LogMessage(IDString, $"ServiceBroker {db3.Action} ({db.ID}): {db3.err}");
        return db3.err;
    }

    /// <summary>
    /// The report languages of the SQL server's earlier databases (held in the worker's data set)
    /// are compared with those of this database; the first database sets them. A difference asks
    /// for the report languages to be configured (MustConfigureReportLanguage in checkResult).
    /// </summary>
    internal void GetReportLanguagesFromHistory(AsyncClientData<ObbenixSQLServer> frm, TzNetClient netClient, ref ObbenixDB db, CommandErrorMessage checkResult)
    {
        DataTable history = frm.DataSet.Tables["RepLanguage"];
        if (history == null)
        {
            history = frm.DataSet.Tables.Add("RepLanguage");
            history.Columns.Add("name", typeof(string));
            db.ReportLanguages.ForEach(name => history.Rows.Add(name));
            return;
        }
        var known = new HashSet<string>(history.Rows.Cast<DataRow>().Select(r => (string)r["name"]), StringComparer.OrdinalIgnoreCase);
        if (known.SetEquals(db.ReportLanguages))
            return;
        checkResult.Error = TzCommandError.MustConfigureReportLanguage;
        checkResult.Message = TzLocalization.CreateText(TzClientMessages.CID_ReportLanguagesDiffer, "The report languages of database '{0}' differ from those of the other databases of server '{1}'", db.ID, frm.Object.ID);
        TzServer.LogMessage(netClient.IDString, checkResult.Message);
    }

    /// <summary>Asks the logged-in admin clients for the report languages of the clients; the names they answer.</summary>
    internal string[] RequestReportLanguagesSync(RequestReportLanguagesQueryData request)
    {
        var languages = new List<string>();
        foreach (TzNetClient client in Server.GetSysClients().OfType<TzNetClient>().Where(c => c.IsLogined))
        {
            TzCommandError err = client.SendClientRequest<RequestReportLanguagesQueryData, string[]>(TzCommand.GetReportLanguages, request, TzTypesSettings.VerifyTimeout,
                answer => languages.AddRange(answer ?? [])).GetAwaiter().GetResult();
            if (err != TzCommandError.Ok)
                TzServer.LogMessage(IDString, $"RequestReportLanguages {client.IDString}: {err}");
        }
        return languages.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
    }

    /// <summary>The database's outbox (its integration messages to the modules) is readable; its pending messages are logged.</summary>
    internal async Task<CommandErrorMessage> CheckSynchronizationTableAsync(ObbenixDB db)
    {
        var result = new CommandErrorMessage();
        try
        {
            TzServer.LogMessage(IDString, $"Outbox of {db.ID}: {await CountPendingOutboxAsync(db)} pending");
        }
        catch (Exception ex)
        {
            TzServer.LogException(IDString, ex);
            result.Error = TzCommandError.DBAccessError;
            result.Message = ex.Message;
        }
        return result;
    }

    /// <summary>The pending integration messages (packages) of the databases are sent when any database holds one.</summary>
    internal async Task bllSynchronizationPackagesAsync(List<ObbenixDB> databases)
    {
        int pending = 0;
        foreach (ObbenixDB db in databases)
        {
            try
            {
                pending += await CountPendingOutboxAsync(db);
            }
            catch (Exception ex)
            {
                TzServer.LogException(IDString, ex);
            }
        }
        TzServer.LogMessage(IDString, $"Synchronization packages: {pending} pending in {databases.Count} databases");
        if (pending > 0)
            ServerServiceLocator.SendOutbox();
    }

    /// <summary>Outbox rows not processed yet hold the SQL Server minimum date as their processed date.</summary>
    private static async Task<int> CountPendingOutboxAsync(ObbenixDB db)
    {
        using var connection = new SqlConnection(TzSQLHelper.GetConnectionString(db));
        await connection.OpenAsync();
        using var command = new SqlCommand("SELECT COUNT(*) FROM [Outbox] WHERE [processedDate] = @minProcessedDate", connection);
        command.Parameters.AddWithValue("@minProcessedDate", SqlDateTime.MinValue.Value);
        return (int)await command.ExecuteScalarAsync();
    }
}

/// <summary>The report languages a database holds, read for the start-up comparison.</summary>
internal static class ObbenixDBReportLanguages
{
    /// <summary>Reads the names of the database's report languages into db.ReportLanguages.</summary>
    internal static CommandErrorMessage GetReportLanguagesFromDB(this ObbenixDB db, TzNetClient netClient)
    {
        var result = new CommandErrorMessage();
        try
        {
            using var connection = new SqlConnection(TzSQLHelper.GetConnectionString(db));
            connection.Open();
            using var command = new SqlCommand("SELECT name FROM RepLanguage", connection);
            using SqlDataReader reader = command.ExecuteReader();
            var names = new List<string>();
            while (reader.Read())
                names.Add(reader.IsDBNull(0) ? string.Empty : reader.GetString(0).Trim());
            db.ReportLanguages = names;
        }
        catch (Exception ex)
        {
            TzServer.LogException(netClient.IDString, ex);
            result.Error = TzCommandError.DBAccessError;
            result.Message = ex.Message;
        }
        return result;
    }
}

/*
 * Carries out a net client's database maintenance commands against the instance settings, the
 * caches of sqlHelper and SQL Server itself. Most handlers read their input either through
 * ServerRead(readQuery) or from tables in ds_in, and they set the shared err field. Handlers that
 * reply through sendQuery do so in a finally block, so a reply goes out even after an early
 * return. A client migration exports the client, imports it into the new database under a
 * temporary name and GUID, deletes the source client, and then restores the original name and GUID
 * and refreshes the caches. Instance start-up checks each SQL server in parallel (upgrade state,
 * service broker, report languages and outbox), then synchronizes reports and sends pending
 * packages.
 */
using System.Collections.Concurrent;
using System.Data;
using System.Data.SqlTypes;
using System.ServiceModel;

using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;

using Obbenix.Core.Messages;
using Obbenix.Fa.BuildingBlocks.Application.ModuleHealth;
using Obbenix.Fa.Vats.Migrations;
using Obbenix.Fa.Reporting.Migration;
using Obbenix.Fa.LegacyServer.IntegrationEvents.Reporting.Distribution.Bridge;

using TelbeNix;
using IxtaVik;
using IxtaVik.Shared;
using JalraRex.Fa;
using JalraRex.SqlQueries;
using JalraRex.QueryData;
using JalraRex.ExtensionMethods;
using JalraRex.MasterDB;
using JalraRex.Authorization;
using JalraRex.Utils.Helpers;

namespace JalraRex;
public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
{
	/// <summary>
	/// Loads one database's record and replies with its size, message and client and user counts.
	/// err is the class field rather than a local, so the finally block sees the value set before
	/// each early return.
	/// </summary>
	internal TzCommandError bllGetDBInfo()
	{
		var dbInfo = new ShrinkDBQueryData();

		string dbID;
		ObbenixDB db = null;

		try
		{
			err = dbInfo.ServerRead(readQuery);
			if (err != 0)
			{
				return err;
			}

			dbID = dbInfo.dbID;

			// On the init server, waits in 100 ms steps while the instance still has the record,
			// it is active and isUpdateNeeded has no value yet. If IsRunning is already false, db
			// stays null and the dbCache fallback below is used.
			if (Server.IsInitServer == true)
			{
				while (IsRunning == true)
				{
					db = InstanceSettings.DBSettings.GetDB(dbID);
					if ((db == null) || (db.isUpdateNeeded.HasValue == true) || (db.IsInactive == true))
					{
						break;
					}
					Thread.Sleep(100);
				}
			}
			else
			{
				db = InstanceSettings.DBSettings.GetDB(dbID);
			}

			// A database unknown to the instance settings can still be found in sqlHelper's own
			// cache. Only a miss in both returns DatabaseNotFound.
			if (db == null)
			{
				db = sqlHelper.dbCache[dbID];
				if (db == null)
				{
					return err = TzCommandError.DatabaseNotFound;
				}
			}

			// An error left on the record by an earlier check is returned as is, together with its
			// message, without connecting.
			if (db.Error != 0)
			{
				err = db.Error;
				AddErrorMessage(db.Message);

				return err;
			}
			if (db.IsInactive == true)
			{
				return err = TzCommandError.DatabaseIsInactive;
			}

			// The flag is set before InitSQL, as in bllCheckSqlInstanceAsync.
			sqlHelper.ignoreStrongLock = true;

			err = sqlHelper.InitSQL(db: db);
			if (err != 0)
			{
				// The message is stored on db so that the finally block also passes it back in
				// errMessage.
				db.Message = TzLocalization.CreateText(260029, "Cannot create connection to DataBase '{0}'. {x}{1}", db.Database, sqlHelper.SqlMessage);
				AddErrorMessage(db.Message);

				return err;
			}

			GetDBInfo(ref db);
		}
		finally
		{
			// The reply is always sent. When db is null (a failed read or an unknown ID), only err
			// is filled.
			dbInfo.err = err;
			if (db != null)
			{
				dbInfo.dbSize = db.DatabaseSize;
				dbInfo.errMessage = db.Message;
				dbInfo.countClients = db.CountClients;
				dbInfo.countUsers = db.CountUsers;
			}
			dbInfo.ServerSend(sendQuery);
		}

		return err;
	}

	/// <summary>
	/// Runs the reindex and shrink of one database and replies in the same shape as bllGetDBInfo,
	/// so the caller can see the size after the shrink.
	/// </summary>
	internal TzCommandError bllReindexShrinkDB()
	{
		var dbInfo = new ShrinkDBQueryData();

		ObbenixDB db = null;

		try
		{
			err = dbInfo.ServerRead(readQuery);
			if (err != 0)
			{
				return err;
			}

			db = sqlHelper.GetDB(dbInfo.dbID);
			if (db == null)
			{
				return err = TzCommandError.DatabaseNotFound;
			}

			err = SQLServerQueries.ReindexShrinkDB(this, db, reindex: true);
		}
		finally
		{
			dbInfo.err = err;
			if (db != null)
			{
				dbInfo.dbSize = db.DatabaseSize;
				dbInfo.errMessage = db.Message;
				dbInfo.countClients = db.CountClients;
				dbInfo.countUsers = db.CountUsers;
			}
			dbInfo.ServerSend(sendQuery);
		}

		return err;
	}

	internal TzCommandError bllDatabaseMigrationInit()
	{
		TzCommandError err = TzCommandError.None;
		// Sorting the list again by name with the stable LINQ OrderBy leaves it sorted by name,
		// with ties kept in database order. For example, (B,db2), (A,db1), (A,db0) first becomes
		// A/db0, A/db1, B/db2, and the second sort leaves it unchanged.
		var lstClients = sqlHelper.ClientCache.Clients.OrderBy(x => x[TzClientFrnFilter.Database].StringTrimValue)
													.ToList()
													.OrderBy(x => x[TzClientFilter.Name].StringTrimValue)
													.ToList();
		var dt_Client = new DataTable("Client");
		dt_Client.Columns.Add("clientGUID", typeof(Guid));
		dt_Client.Columns.Add("name", typeof(string));
		dt_Client.Columns.Add("code", typeof(string));
		dt_Client.Columns.Add("dbID", typeof(string));
		lstClients.ForEach(c =>
		{
			// The column "code" is filled from the client's IDNO field.
			dt_Client.Rows.Add(c[TzClientFilter.GUID].GuidValue, c[TzClientFilter.Name].StringTrimValue, c[TzClientFilter.IDNO].StringTrimValue, c[TzClientFrnFilter.Database].StringTrimValue);
		});

		AddOutTable(dt_Client);

		// Only the Database and SqlServers sections of the settings go out, as one XML string in a
		// single-row table.
		var sDBSettings = InstanceSettings.DBSettings.ToXML(TzSettingsKey.Database, TzSettingsKey.SqlServers);
		DataTable dt_db = new("DB");
		dt_db.Columns.Add("dbSettings", typeof(string));
		dt_db.Rows.Add(sDBSettings);
		AddOutTable(dt_db);

		return err;
	}

	/// <summary>
	/// Moves one client to another database. The Settings table must have exactly one row holding
	/// clientGUID, dbSettings (XML of the target) and isNew.
	/// </summary>
	internal async Task<TzCommandError> bllDatabaseMigrationAsync(CancellationToken token)
	{
		DataTable dt_Settings = ds_in.Tables["Settings"];
		if ((dt_Settings == null) || (dt_Settings.Rows.Count != 1))
		{
			return ErrorHelper.InvalidInputTableName("Settings", true);
		}

		var sourceClientGUID = (Guid)dt_Settings.Rows[0]["clientGUID"];
		if (sqlHelper.ClientCache[sourceClientGUID] == null)
		{
			return TzCommandError.ClientNotFound;
		}
		var sDBSettings = (string)dt_Settings.Rows[0]["dbSettings"];
		var dbNew = ObbenixDB.FromXML(sDBSettings);
		dbNew.isNew = (bool)dt_Settings.Rows[0]["isNew"];

		// SetClient selects the source client for the export. The finally block resets it to
		// Guid.Empty whatever the outcome.
		TzCommandError err = SetClient(sourceClientGUID);
		if (err != 0)
		{
			return err;
		}
		var dbSource = sqlHelper.FindDB(sourceClientGUID, out int index);

		if (dbSource == null)
		{
			return TzCommandError.DatabaseNotFound;
		}

		// Collects the logins linked to the client, dropping blank ones and duplicates, for the
		// import to attach to the copy.
		var userLogins = sqlHelper.UserClientCache.Where(uc => uc[TzUserClientFrnFilter.Client].GuidValue == sourceClientGUID).Select(u => u[TzUserClientFrnFilter.Login].StringTrimValue).Where(l => !string.IsNullOrWhiteSpace(l)).Distinct().ToList();

		try
		{
			var exportSett = new TzExportSettings
			{
				ExportKind = TzExportKind.SystemData,
				SystemDataState = CheckState.Empty,
				isMigration = true,
				WithUserData = true,
			};
			var importSett = new TzImportSettings
			{
				isMigration = true,
				ImportKind = TzImportKind.SystemData,
				WithUserData = true,
				SystemDataState = CheckState.Empty
			};

			// This is a datasette which is used to export the client's data, 
			// then the metadata containing the original client name and guid is replaced 
			// with a temporary value so that there is no conflict if the client was co-located 
			// with a client with the same name and gui in the target database
			using (DataSet dsExport = new("Export"))
			{
				err = ExportClient(dsExport, exportSett);
				if (err != 0)
				{
					return err;
				}
				// The original name and GUID are kept here so the update further down can put them
				// back onto the imported copy.
				string originalClientName = dsExport.Tables["Client"].Rows[0].GetSafeValue<string>("name");
				Guid originalClientGuid = dsExport.Tables["Client"].Rows[0].GetSafeValue<Guid>("GUID");
				Guid tempClientGuid = Guid.NewGuid();

				dsExport.Tables["Client"].Rows[0].SetValue("name", originalClientName + "_migrating");
				dsExport.Tables["Client"].Rows[0].SetValue("GUID", tempClientGuid);

				// The import runs before anything is deleted. If it fails, the method returns with
				// the source client untouched.
				err = await ImportClientAsync(dsExport, dbNew, importSett, userLogins);
				if (err != 0)
				{
					return err;
				}


				// Only after a successful import is the source client removed. Its database is
				// then dropped when no client is left in it.
				err = DeleteClient(sourceClientGUID, out _);
				if (err != 0)
				{
					return err;
				}

				await RemoveDBIfNoClientsAsync(dbSource);

				// Connects sqlHelper to the target database so that the DBM calls below work on
				// the new copy.
				err = sqlHelper.InitSQL(dbNew);
				if (err != 0)
				{
					return err;
				}



				TzDBManager dbm = sqlHelper.DBM;
				dbm.Table = TzTable.Client;
				dbm.DataRow[TzClientFilter.Name].Value = originalClientName;
				dbm.DataRow[TzClientFilter.GUID].Value = originalClientGuid;
				// Updates only the Name and GUID columns, on the row that still carries the
				// temporary GUID.
				dbm.UpdFlt = dbm.UpdFlt.Empty | TzClientFilter.Name | TzClientFilter.GUID;
				dbm.Criteria.Add(TzClientFilter.GUID, TzSQLOperator.EqualTo, tempClientGuid, isAnd: true);
				err = dbm.dbUpdate();
				if (err != 0)
				{
					return err;
				}

				// Removes the cache entries made for the temporary GUID. The entries under the
				// original GUID are rebuilt below.
				sqlHelper.UserClientCache.Delete(tempClientGuid);
				sqlHelper.ClientCache.Delete(tempClientGuid);
				dbm.Table = TzTable.UserClient;
				dbm.AutoSetDBID = true;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.FrnFlt = dbm.FrnFlt.All;
				dbm.Criteria.Add(TzUserClientFrnFilter.Client, TzSQLOperator.EqualTo, originalClientGuid, isAnd: true);
				// The UserClient rows of the restored client are kept in dt and put into the cache
				// only after the client cache refresh succeeds.
				err = dbm.dbSelect(out TzDataTable dt);
				if (err != 0)
				{
					return err;
				}


				dbm.Table = TzTable.FiscalYear;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.FrnFlt = dbm.FrnFlt.Empty | TzFiscalYearFrnFilter.Client;
				dbm.Order.Add(TzFiscalYearFilter.DateStart);
				dbm.Order.Add(TzFiscalYearFilter.FisIndex);
				err = dbm.dbSelect(out TzDataTable dtFiscalYear);
				if (err != 0)
				{
					return err;
				}



				dbm.Table = TzTable.VATPeriod;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.FrnFlt = dbm.FrnFlt.All;
				dbm.Order.Add(TzVATPeriodFilter.FiscalYear);
				dbm.Order.Add(TzVATPeriodFilter.PeriodIndex);
				err = dbm.dbSelect(out TzDataTable dtVATPeriod);

				// Rebuilds the client cache entry from the fiscal years (ordered by start date and
				// index) and the VAT periods (ordered by fiscal year and period index).
				err = ClientHelper.RefreshClientCache(this, originalClientGuid, dtFiscalYear, dtVATPeriod, dbNew);

				if (err != 0)
				{
					return err;
				}

				sqlHelper.UserClientCache.Refresh(dt, isDeleted: false);
			}

		}
		finally
		{
			_ = SetClient(Guid.Empty);
		}

		return err;
	}

	/// <summary>
	/// Replies with the cached clients whose database matches dbID ignoring case, sorted by name.
	/// </summary>
	internal TzCommandError bllGetDBClients()
	{
		var dbc = new DBClientsQueryData();
		try
		{
			err = dbc.ServerRead(readQuery);
			if (err != 0)
			{
				return err;
			}

			dbc.clients = sqlHelper.ClientCache.Clients.Where(c => TzIxtaVikHelper.EqualNoCase(c[TzClientFrnFilter.Database].StringTrimValue, dbc.dbID))
													.OrderBy(x => x[TzClientFilter.Name].StringTrimValue)
													.ToList();
		}
		finally
		{
			dbc.err = err;
			dbc.ServerSend(sendQuery);
		}

		return err;
	}

	/// <summary>
	/// Replies with the rows of the users that sqlHelper links to the database dbID.
	/// </summary>
	internal TzCommandError bllGetDBUsers()
	{
		var dbc = new DBUsersQueryData();
		try
		{
			err = dbc.ServerRead(readQuery);
			if (err != 0)
			{
				return err;
			}

			dbc.users = sqlHelper.GetDBUsersByDBID(dbc.dbID).Select(x => x.Row).ToList();
		}
		finally
		{
			dbc.err = err;
			dbc.ServerSend(sendQuery);
		}

		return err;
	}



	/// <summary>
	/// Checks the SQL server named by its alias in the first row of the DB table. An empty table
	/// throws on Rows[0], and the catch turns that into GeneralException.
	/// </summary>
	internal async Task<TzCommandError> bllCheckSqlInstanceAsync(CancellationToken token)
	{
		CommandErrorMessage result = new CommandErrorMessage();
		try
		{
			if (ds_in.Tables.Contains("DB") == false)
			{
				result.Error = ErrorHelper.InvalidInputTableName("DB", true);

				return result.Error;
			}

			var server = ds_in.Tables["DB"].Rows[0]["server"].ToString();
			var sqlServer = InstanceSettings.DBSettings.GetServerByAlias(server);
			// An unknown alias returns without a message. The finally block then fills the message
			// from the error code.
			if (sqlServer == null)
			{
				return TzCommandError.ClientNotFound;
			}

			sqlHelper.ignoreStrongLock = true;

			TzServer.LogMessage("", "bllCheckSqlInstanceAsync '" + server + "' ...", LogLevel.Trace);

			result = await CheckSqlInstanceAsync(sqlHelper, sqlServer);

			TzServer.LogMessage("", "bllCheckSqlInstanceAsync '" + server + "' ... END", LogLevel.Trace);
		}
		catch (Exception ex)
		{
			result.Error = TzCommandError.GeneralException;
			result.Message = ex.Message;
		}
		finally
		{
			// Every error ends up with a text: the exception's message, CheckSqlInstanceAsync's
			// own, or the generic text for the code.
			if ((result.Error != 0) && (string.IsNullOrEmpty(result.Message) == true))
			{
				result.Message = TzErrorProvider.ErrorMessage(result.Error);
			}
			AddErrorMessage(result.Message);
		}

		return result.Error;
	}

	/// <summary>
	/// Builds the database to check from the input tables in a fixed order, so later tables win.
	/// Init takes the instance's record, ServerSettings copies XML fields onto the current db, and
	/// Settings replaces db with sqlHelper's cached one.
	/// </summary>
	internal async Task<TzCommandError> bllCheckDatabaseAsync(CancellationToken token)
	{
		bool isServerTypeDatabaseSave = false;
		ObbenixDB db = new();
		if (ds_in.Tables.Contains("Init"))
		{
			// The Init table marks a save from the server settings. That one flag also sets
			// ignoreStrongLock, cache initialisation and informing in the check below.
			isServerTypeDatabaseSave = true;
			var sDBGUID = ds_in.Tables["Init"].Rows[0]["dbID"].ToString();
			db = InstanceSettings.DBSettings[sDBGUID];
		}
		if (ds_in.Tables.Contains("ServerSettings"))
		{
			var sDBSettings = (string)ds_in.Tables["ServerSettings"].Rows[0]["dbSettings"];
			TzIxtaVikHelper.CopyFieldsTo(ObbenixDB.FromXML(sDBSettings), db);
		}
		if (ds_in.Tables.Contains("Settings"))
		{
			var sDBID = (string)ds_in.Tables["Settings"].Rows[0]["dbID"];
			db = sqlHelper.dbCache[sDBID];
		}
		if (db == null)
		{
			return TzCommandError.DatabaseNotFound;
		}

		CommandErrorMessage result = new CommandErrorMessage();
		try
		{
			sqlHelper.ignoreStrongLock = isServerTypeDatabaseSave;

			var dbInst = InstanceSettings.DBSettings.GetDB(db.ID);
			// Other servers' sessions on the database are looked for (a full create) when the
			// instance does not know it, it is inactive, or the server is not running.
			var isFullCreate = (dbInst == null) || (dbInst.IsInactive == true) || (Server.IsRunning == false);

			result = await CheckDatabaseAsync(db, ds_out, initCache: isServerTypeDatabaseSave, inform: isServerTypeDatabaseSave, checkConnections: isFullCreate);

			return result.Error;
		}
		finally
		{
			if ((result.Error != 0) && (string.IsNullOrEmpty(result.Message) == true))
			{
				result.Message = TzErrorProvider.ErrorMessage(result.Error);
			}
			AddErrorMessage(result.Message);
		}
	}

	/// <summary>
	/// Tests only the connection. Without a ServerSettings table, a default ObbenixDB is tested.
	/// </summary>
	internal async Task<TzCommandError> bllCheckConnectionDatabaseAsync(CancellationToken token)
	{
		ObbenixDB db = new();
		if (ds_in.Tables.Contains("ServerSettings"))
		{
			var sDBSettings = (string)ds_in.Tables["ServerSettings"].Rows[0]["dbSettings"];
			TzIxtaVikHelper.CopyFieldsTo(ObbenixDB.FromXML(sDBSettings), db);
		}
		var result = await CheckConnectionDatabaseAsync(db);
		if (result.Message is not null)
		{
			AddErrorMessage(result.Message);
		}
		return result.Error;
	}

	/// <summary>
	/// Starts a server instance. The master database is marked unhealthy first and marked healthy
	/// again only when the whole run ends with no error.
	/// </summary>
	internal async Task<TzCommandError> bllInitServerInstanceAsync(CancellationToken token)
	{
		TzServer.LogMessage(null, message: "");
		TzCommandError err = TzCommandError.None;
		string message = string.Empty;
		using var scope = Server.CreateScope();
		var healthManager = scope.ServiceProvider.GetRequiredService<IModuleHealthManager>();
		healthManager.SetMasterDbUnhealthy("Legacy-Master-Db");
		try
		{
			CommandErrorMessage cmErr = await sqlHelper.InitCacheBegin(token);
			if (cmErr.Error != 0)
			{
				message = cmErr.Message;

				return cmErr.Error;
			}

			List<ObbenixDB> listDatabases = new List<ObbenixDB>();
			listDatabases.AddRange(InstanceSettings.GetDatabases(true, false, false));
			// Works on a copy of the list the instance returned. The filter after the parallel run
			// then replaces this copy, not the instance's list.
			listDatabases = new List<ObbenixDB>(listDatabases);
			ParallelOptions parallelOptions = new ParallelOptions
			{
				MaxDegreeOfParallelism = Environment.ProcessorCount * 2
			};
			List<AsyncClientData<ObbenixSQLServer>> serverItems = new List<AsyncClientData<ObbenixSQLServer>>();
			foreach (ObbenixSQLServer sqlServer in InstanceSettings.DBSettings.Servers)
			{
				serverItems.Add(new AsyncClientData<ObbenixSQLServer>
				{
					Object = sqlServer
				});
			}
			// Runs one worker per SQL server. Each worker scans all databases but handles only the
			// active ones on its own server.
			Parallel.ForEach(serverItems, parallelOptions, delegate (AsyncClientData<ObbenixSQLServer> frm)
			{
				// First throws when the server has no report master or single service.
				// Parallel.ForEach then throws an AggregateException, which the catch turns into
				// InitServerError.
				var reportServer = InstanceSettings.DBSettings.FindServerWithServices(frm.Object.ID)
																		.Where(i => i.SBTypes is SBType.ReportMaster or SBType.ReportSingle)
																		.First();
				TzNetClient netClient = this;
				CommandErrorMessage listenerResult;
				CommandErrorMessage checkResult = new CommandErrorMessage();

				// With upgrades disabled, a locked database stops this worker. The exception is
				// when every active database of the report server already holds a client.
				if (!InstanceSettings.IsUpgradeEnabled)
				{
					ShrinkDBQueryData upgradeInfo = new ShrinkDBQueryData();
					// CheckUpgradeProcessAsync returns a completed task, so GetResult does not
					// block here. The listener checks below do block the worker's thread.
					checkResult = CheckUpgradeProcessAsync(upgradeInfo).GetAwaiter().GetResult();
					if (checkResult.Error != 0)
					{
						if (checkResult.Error == TzCommandError.DBisLocked && CheckAllDBsHaveClient(listDatabases, reportServer.ID).GetAwaiter().GetResult())
						{
							TzServer.LogMessage("Instance.IsUpgradeEnabled is disabled. DB is locked, but contains all clients");
						}
						else
						{
							ProcessErrorCodes(checkResult.Error);
							return;
						}
					}
					else
					{
						netClient.AddErrorMessage(upgradeInfo.errMessage);
					}
				}
				for (int j = 0; j < listDatabases.Count; j++)
				{
					ObbenixDB db = listDatabases[j];
					checkResult = new CommandErrorMessage();
					// Server IDs on databases carry a leading underscore, so "_" + the server's ID
					// is compared.
					if (db.SqlServerID != "_" + frm.Object.ID || db.IsInactive)
					{
						continue;
					}
					// CheckDatabaseListenerAsync records db.SqlServerID, the same "_" + ID value,
					// in ListenerSBIDs. A database that passed once is therefore not checked
					// again.
					bool hasListener = db.ListenerSBIDs.Any((string i) => i == "_" + frm.Object.ID);
					if (!hasListener)
					{
						// When the broker is not enabled, it is stopped and started and then
						// checked once more. A second failure ends this worker, and the remaining
						// databases of the server are not visited.
						listenerResult = CheckDatabaseListenerAsync(db).GetAwaiter().GetResult();
						if (listenerResult.Error != 0)
						{
							SetServiceBroker(request: new ServiceBrokerQueryData
							{
								DatabaseID = db.ID,
								Action = ServiceBrokerStatus.Stop
							});
							SetServiceBroker(request: new ServiceBrokerQueryData
							{
								DatabaseID = db.ID,
								Action = ServiceBrokerStatus.Start
							});
							listenerResult = CheckDatabaseListenerAsync(db).GetAwaiter().GetResult();
							if (listenerResult.Error != 0)
							{
								ProcessErrorCodes(listenerResult.Error);
								return;
							}
						}
					}
					// The first database of the server sets the report languages in the worker's
					// history. Later ones are compared with it and may get
					// MustConfigureReportLanguage in checkResult.
					if (db.IsRepLanguageAll)
					{
						checkResult = db.GetReportLanguagesFromDB(netClient);
						if (checkResult.Error != 0)
						{
							TzServer.LogMessage(netClient.IDString, $"GetReportLanguages({db.ID}) Error: {checkResult}");
							netClient.AddErrorMessage(TzErrorProvider.ErrorMessage(checkResult.Error));
							return;
						}
						GetReportLanguagesFromHistory(frm, netClient, ref db, checkResult);
						if (checkResult.Error != 0)
						{
							ProcessErrorCodes(checkResult.Error);
						}
					}
					// The outbox is read only in init mode and only when the language check left
					// no error.
					if (checkResult.Error == 0 && TzSQLHelper.IsInitMode)
					{
						checkResult = CheckSynchronizationTableAsync(db).GetAwaiter().GetResult();
					}
					if (checkResult.Error != 0)
					{
						ProcessErrorCodes(checkResult.Error);
					}
				}
				// MustConfigureReportLanguage asks the logged-in admin clients for the languages
				// and stores them in OutLanguages. Workers write this field in parallel, so the
				// last answer wins. Other codes are only logged, except 0 and DBisLocked, at or
				// below GeneralIOException in the enum's numeric order.
				void ProcessErrorCodes(TzCommandError e)
				{
					if (e == TzCommandError.MustConfigureReportLanguage)
					{
						RequestReportLanguagesQueryData request = new RequestReportLanguagesQueryData
						{
							clientIDs = sqlHelper.ClientCache.Clients.Select((TzDataRow dr) => dr[TzClientFilter.GUID].Data).ToArray()
						};
						netClient.OutLanguages = netClient.RequestReportLanguagesSync(request);
					}
					else if (e <= TzCommandError.GeneralIOException)
					{
						if (e != 0 && e != TzCommandError.DBisLocked)
						{
							TzServer.LogMessage(netClient.IDString, $"ProcessErrorCodes '{e}'");
						}
					}
					else
					{
						TzServer.LogMessage(netClient.IDString, $"ProcessErrorCodes '{e}'");
					}
				}
			});
			// Databases that are inactive or left with an error after the checks take no part in
			// sending packages.
			listDatabases = listDatabases.Where((ObbenixDB x) => !x.IsInactive && x.Error == TzCommandError.None).ToList();
			ReportSynchronization();
			if (TzSQLHelper.IsInitMode)
			{
				await bllSynchronizationPackagesAsync(listDatabases);
			}
			// A settings change made during start-up turns AutoShrinkDB off before the settings
			// are saved.
			if (_IsSettingsChanged)
			{
				InstanceSettings.AutoShrinkDB = false;
				SetSettingsChanged(changed: false);
				ServerServiceLocator.SettingsProvider.SaveInstanceSettings(InstanceSettings, OnServerSettingsChanged);
			}
			await Server.SendSystemInfo(InstanceSettings);
		}
		catch (Exception ex)
		{
			TzServer.LogException(null, ex);
			message = ex.Message;
			err = TzCommandError.InitServerError;
		}
		finally
		{
			// The cache is closed with the outcome whether or not an exception occurred. Health is
			// restored only on success.
			bool isError = err != TzCommandError.None;
			if (sqlHelper != null)
			{
				sqlHelper.DoneSQL(err);
				sqlHelper.InitCacheEnd(isError);
				if (!isError)
				{
					healthManager.SetMasterDbHealthy("Legacy-Master-Db");
				}
			}
			if (isError && string.IsNullOrEmpty(message))
			{
				message = TzErrorProvider.ErrorMessage(err);
			}
			// The message is skipped when ds_out already holds an ErrorMessage table.
			if (!ds_out.Tables.Contains("ErrorMessage") && !string.IsNullOrWhiteSpace(message))
			{
				AddErrorMessage(message);
			}
		}

		return err;
	}

	#region Migration

	/// <summary>
	/// Makes report data agree across the instance's databases. At least two databases must have
	/// readable report data, or nothing happens.
	/// </summary>
	internal void ReportSynchronization(
		ObbenixDB[] targetDBs = null,
		ObbenixDB sourceDB = null,
		string repLanguageName = null
	)
	{
		if (this.InstanceSettings.UseReportSynchronization == false)
		{
			TzServer.LogMessage(message: "Report synchronization: Instance.UseReportSynchronization is disabled", LogLevel.Debug);

			return;
		}

		List<ObbenixDBObject> dbItems = this.InstanceSettings.GetDatabases(true, false, false)
																						.Select((ObbenixDB x) => new ObbenixDBObject(x))
																						.ToList();
		if (dbItems.Count <= 1)
		{
			return;
		}
		TzCommandError err;
		// Iterates over a copy, so Remove can drop databases whose report data cannot be read.
		foreach (var item in dbItems.ToArray())
		{
			err = item.GetReportData(this);
			if (err != 0)
			{
				TzServer.LogMessage(message: $"Report synchronization: DB '{item}' skipped, err = '{err}'", LogLevel.Debug);
				dbItems.Remove(item);
			}
		}
		if (dbItems.Count <= 1)
		{
			return;
		}

		// The main database is the first one by default. With sourceDB it is that database. With
		// targetDBs of a different count from dbItems, it is the first database in dbItems whose
		// ID appears among the targets, and this replaces a chosen source.
		ObbenixDBObject mainDB = dbItems[0];
		if (sourceDB is not null)
		{
			mainDB = dbItems.Where((ObbenixDBObject i) => i.ID == sourceDB.ID).FirstOrDefault();
			if (mainDB == null)
			{
				TzServer.LogMessage(message: "Report synchronization: Source DB not found", LogLevel.Debug);

				return;
			}
		}
		if (targetDBs != null)
		{
			if (targetDBs.Length != dbItems.Count)
			{
				var dictIDs = targetDBs.Select((ObbenixDB t) => t.ID).ToHashSet();
				mainDB = dbItems.Where((ObbenixDBObject i) => dictIDs.Contains(i.ID)).FirstOrDefault();
				if (mainDB == null)
				{
					TzServer.LogMessage(message: "Report synchronization: Target DB not found", LogLevel.Debug);

					return;
				}
			}
		}

		// The main database's report language rows are pointed at the main database's own ID
		// before any consolidation.
		mainDB.reportLanguages.ForEach(delegate (TzDataRow dr)
		{
			dr[TzRepLanguageFrnFilter.Database].Value = mainDB.ID;
		});
		// Without a source, reports flow in both directions. With databases A (main), B and C, the
		// order is B→A, C→A, then A→B, A→C. Failures are only logged.
		if (sourceDB is null)
		{
			foreach (ObbenixDBObject item2 in dbItems.Where((ObbenixDBObject item) => item != mainDB))
			{
				err = ConsolidateReports(item2, mainDB);
				if (err != 0)
				{
					TzServer.LogMessage(message: $"Report synchronization: Consolidate reports failed, dbItem = {item2}, mainDB = {mainDB}", LogLevel.Debug);
				}
			}
		}
		else
		{
			// With a source, only the named report language is set on the main database and then
			// pushed to the others.
			mainDB.SetRepLanguage(repLanguageName);
		}
		foreach (ObbenixDBObject item3 in dbItems.Where((ObbenixDBObject item) => item != mainDB))
		{
			err = ConsolidateReports(mainDB, item3);
			if (err != 0)
			{
				TzServer.LogMessage(message: $"Report synchronization: Consolidate reports failed, mainDB = {mainDB}, dbItem = {item3}", LogLevel.Debug);
			}
		}
	}

	#endregion // Migration
}

// The start-up checks of a server instance (bllInitServerInstanceAsync above): the upgrade state,
// the service broker listener of each database, the report languages compared across the
// databases of a SQL server, the outbox of pending integration messages, and the report language
// request to the admin clients.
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
        // The first locked database wins, and its ID goes back in info.dbID.
        ObbenixDB locked = databases.FirstOrDefault(db => db.isDBLocked);
        if (locked != null)
        {
            info.dbID = locked.ID;
            info.err = result.Error = TzCommandError.DBisLocked;
            info.errMessage = result.Message = TzErrorProvider.ErrorMessage(result.Error);
            return Task.FromResult(result);
        }
        List<string> outdated = databases.Where(db => db.IsUpdateNeeded).Select(db => db.ID).ToList();
        // For example, outdated IDs db1 and db3 produce a text ending in "db1, db3". With none
        // outdated, the message is empty.
        info.errMessage = outdated.Count == 0 ? string.Empty
            : TzLocalization.CreateText(TzClientMessages.CID_UpgradeDisabled, "Upgrades are disabled, these databases are not updated: {0}", string.Join(", ", outdated));
        return Task.FromResult(result);
    }

    /// <summary>Whether every active database of the SQL server has at least one client in the client cache.</summary>
    internal Task<bool> CheckAllDBsHaveClient(List<ObbenixDB> databases, string serverID)
    {
        IReadOnlyList<TzDataRow> clients = sqlHelper.ClientCache.Clients;
        // All is true on an empty sequence, so a server without active databases counts as having
        // clients everywhere.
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
            // The scalar comes back as an object. A missing row or NULL is not true and so counts
            // as a disabled broker.
            if (await command.ExecuteScalarAsync() is true)
            {
                // The lock guards the shared list against concurrent adders, and the Contains
                // check keeps the server ID from being added twice.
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
    internal TzCommandError SetServiceBroker(ServiceBrokerQueryData request)
    {
        ObbenixDB db = InstanceSettings.DBSettings.GetDB(request.DatabaseID);
        if (db == null)
            return request.err = TzCommandError.DatabaseNotFound;
        // Any action other than Start disables the broker.
        string option = request.Action == ServiceBrokerStatus.Start ? "ENABLE_BROKER" : "DISABLE_BROKER";
        try
        {
            // Connects to master rather than to the database being altered.
            var connectionString = new SqlConnectionStringBuilder(TzSQLHelper.GetConnectionString(db)) { InitialCatalog = "master" };
            using var connection = new SqlConnection(connectionString.ConnectionString);
            connection.Open();
            // QUOTENAME brackets the name passed as a parameter. WITH ROLLBACK IMMEDIATE rolls
            // back other sessions' open transactions, so the ALTER does not wait for them.
            using var command = new SqlCommand(
                "DECLARE @sql nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@database) + N' SET " + option + " WITH ROLLBACK IMMEDIATE'; EXEC sp_executesql @sql", connection);
            command.Parameters.AddWithValue("@database", db.Database);
            command.ExecuteNonQuery();
            request.err = TzCommandError.None;
        }
        catch (Exception ex)
        {
            TzServer.LogException(IDString, ex);
            request.err = TzCommandError.DBAccessError;
            request.errMessage = ex.Message;
        }
        TzServer.LogMessage(IDString, $"ServiceBroker {request.Action} ({db.ID}): {request.err}");
        return request.err;
    }

    /// <summary>
    /// The report languages of the SQL server's earlier databases (held in the worker's data set)
    /// are compared with those of this database; the first database sets them. A difference asks
    /// for the report languages to be configured (MustConfigureReportLanguage in checkResult).
    /// </summary>
    internal void GetReportLanguagesFromHistory(AsyncClientData<ObbenixSQLServer> frm, TzNetClient netClient, ref ObbenixDB db, CommandErrorMessage checkResult)
    {
        // Each worker has its own AsyncClientData, so the history is kept per SQL server. The
        // first database seeds it and is not compared.
        DataTable history = frm.DataSet.Tables["RepLanguage"];
        if (history == null)
        {
            history = frm.DataSet.Tables.Add("RepLanguage");
            history.Columns.Add("name", typeof(string));
            db.ReportLanguages.ForEach(name => history.Rows.Add(name));
            return;
        }
        // The comparison ignores case, order and duplicates. For example, {"en","DE"} equals
        // ["de","en","en"].
        var known = new HashSet<string>(history.Rows.Cast<DataRow>().Select(r => (string)r["name"]), StringComparer.OrdinalIgnoreCase);
        if (known.SetEquals(db.ReportLanguages))
            return;
        // checkResult is the caller's object, so the error is seen after the call returns.
        checkResult.Error = TzCommandError.MustConfigureReportLanguage;
        checkResult.Message = TzLocalization.CreateText(TzClientMessages.CID_ReportLanguagesDiffer, "The report languages of database '{0}' differ from those of the other databases of server '{1}'", db.ID, frm.Object.ID);
        TzServer.LogMessage(netClient.IDString, checkResult.Message);
    }

    /// <summary>Asks the logged-in admin clients for the report languages of the clients; the names they answer.</summary>
    internal string[] RequestReportLanguagesSync(RequestReportLanguagesQueryData request)
    {
        var languages = new List<string>();
        // Each logged-in client is asked in turn, and the worker blocks until that client answers
        // or times out.
        foreach (TzNetClient client in Server.GetSysClients().OfType<TzNetClient>().Where(c => c.IsLogined))
        {
            TzCommandError err = client.SendClientRequest<RequestReportLanguagesQueryData, string[]>(TzCommand.GetReportLanguages, request, TzTypesSettings.VerifyTimeout,
                answer => languages.AddRange(answer ?? [])).GetAwaiter().GetResult();
            if (err != TzCommandError.Ok)
                TzServer.LogMessage(IDString, $"RequestReportLanguages {client.IDString}: {err}");
        }
        // Names differing only in case collapse to one.
        return languages.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
    }

    /// <summary>The database's outbox (its integration messages to the modules) is readable; its pending messages are logged.</summary>
    internal async Task<CommandErrorMessage> CheckSynchronizationTableAsync(ObbenixDB db)
    {
        var result = new CommandErrorMessage();
        try
        {
            // Reading the count is the check itself. Any failure becomes DBAccessError with the
            // exception's message.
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
                // A database whose outbox cannot be read is logged and skipped, and the count goes
                // on with the others.
                pending += await CountPendingOutboxAsync(db);
            }
            catch (Exception ex)
            {
                TzServer.LogException(IDString, ex);
            }
        }
        TzServer.LogMessage(IDString, $"Synchronization packages: {pending} pending in {databases.Count} databases");
        // One send covers all databases once the total is above zero.
        if (pending > 0)
            ServerServiceLocator.SendOutbox();
    }

    /// <summary>Outbox rows not processed yet hold the SQL Server minimum date as their processed date.</summary>
    private static async Task<int> CountPendingOutboxAsync(ObbenixDB db)
    {
        using var connection = new SqlConnection(TzSQLHelper.GetConnectionString(db));
        await connection.OpenAsync();
        using var command = new SqlCommand("SELECT COUNT(*) FROM [Outbox] WHERE [processedDate] = @minProcessedDate", connection);
        // The parameter is the SQL Server minimum date, matching rows not processed yet.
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
            // db.ReportLanguages is replaced only after every row has been read. On an exception
            // the old list stays.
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

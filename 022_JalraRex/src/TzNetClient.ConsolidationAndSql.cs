/*
 * Server-side command handlers of the network client: copying report languages between two
 * databases and comparing their shared reports, re-importing client data files into a database,
 * and answering requests for SQL Server instances, the databases on an instance and the server's
 * settings. The request handlers read optional parameters from the Settings table of ds_in, call a
 * lookup or settings source, and add result tables to ds_out. Lookup results carry a message that
 * a finally block passes to AddErrorMessage, even when the handler returns early. The
 * consolidation and update methods drive sqlHelper's TzDBManager and stop at the first
 * TzCommandError that is not Succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TelbeNix;
using IxtaVik;
using LogMessageType = Obbenix.Core.Messages.LogMessageType;

namespace JalraRex
{
	#region TZ Net Client Class
	public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
	{
		#region Public consolidate functions and procedures
		//client
		internal TzCommandError ConsolidateReports(ObbenixDBObject dbSource, ObbenixDBObject dbTarget) //client
		{
			// Languages are matched between the databases by trimmed name, ignoring case, not by
			// ID. Each side's own language ID is then used to pick that side's reports.
			foreach (TzDataRow repLanguageItem in dbSource.reportLanguages)
			{
				string name = repLanguageItem[TzRepLanguageFilter.lName].StringTrimValue;
				TzDataRow targetRepLanguage = dbTarget.reportLanguages.Where(r => r[TzRepLanguageFilter.lName].StringTrimValue.EqualNoCase(name)).FirstOrDefault();
				if (targetRepLanguage == null)
				{
					// A language missing from the target is inserted there as a copy of the source
					// row, through sqlHelper's manager after InitSQL prepares it for dbTarget.DB.
					TzCommandError err = sqlHelper.InitSQL(dbTarget.DB, null, true, true, false, false, true, null, true, false, null, false, null);
					if(err != TzCommandError.Succeeded)
					{
						return err;
					}
					TzDBManager dbm = sqlHelper.DBM;
					dbm.DataRow = new TzDataRow(repLanguageItem, false);
					err = dbm.dbInsert();
					if (err != TzCommandError.Succeeded)
					{
						return err;
					}
					// The target's report data is reloaded so that the inserted row, with its
					// target ID, appears in reportLanguages. The lookup just below depends on this
					// reload.
					err = dbTarget.GetReportData(this);
					if (err != TzCommandError.Succeeded)
					{
						return err;
					}
					targetRepLanguage = dbTarget.reportLanguages.Where(r => r[TzRepLanguageFilter.lName].StringTrimValue.EqualNoCase(name)).First();
				}
				// Only reports whose ClientNo and DatabaseNo are both -1 are compared. Each is
				// reduced to GUID, name, size and file name for the synchronizer.
				var sourceData = dbSource.reports.Where(r=>r[TzReportFrnFilter.RepLanguageId].IntValue == repLanguageItem.ID && r[TzReportFilter.ClientNo].IntValue == -1 && r[TzReportFilter.DatabaseNo].IntValue == -1).
					Select(r => new Action.Reports.Sync.ReportItem(r[TzReportFilter.Rguid].GuidValue, r[TzReportFrnFilter.Rname].StringTrimValue, r[TzReportFilter.Size].IntValue, r[TzReportFrnFilter.FileName].StringTrimValue));
				IEnumerable<Action.Reports.Sync.ReportItem> targetData;
				if (targetRepLanguage == null)
				{
					targetData = Enumerable.Empty<Action.Reports.Sync.ReportItem>();
				}
				else
				{
					targetData = dbTarget.reports.Where(r => r[TzReportFrnFilter.RepLanguageId].IntValue == targetRepLanguage.ID && r[TzReportFilter.ClientNo].IntValue == -1 && r[TzReportFilter.DatabaseNo].IntValue == -1).
						Select(r => new Action.Reports.Sync.ReportItem(r[TzReportFilter.Rguid].GuidValue, r[TzReportFrnFilter.Rname].StringTrimValue, r[TzReportFilter.Size].IntValue, r[TzReportFrnFilter.FileName].StringTrimValue));
				}
				Action.Reports.Sync.ReportSyncronizer synchronizer = new Action.Reports.Sync.ReportSyncronizer(); // синхронизатор для репортов
				// Only the Count of the result is used here. Zero is logged only in debug mode;
				// any other count logs the number found and a consolidation message.
				var diffItems = synchronizer.Synchronize(sourceData, targetData);
				if (diffItems.Count == 0)
				{
					if (IsDebug)
					{
						TzServer.LogMessage($"TargetDB: '{dbTarget.ID}', SourceDB: '{dbSource.ID}', Report language '{name}'. No new reports found");
					}
				}
				else
				{
					TzServer.LogMessage($"TargetDB: '{dbTarget.ID}', SourceDB: '{dbSource.ID}', Report language '{name}'. {diffItems.Count} new reports found");
					TzServer.LogMessage( $"Database: {dbTarget.ID}. Consolidate reports for language {name} from {dbSource.ID}");
				}
			}
			// Reaching this point means every source language was found in, or inserted into, the
			// target. Any failure returns its code earlier.
			return TzCommandError.Succeeded;
		}
		/// <summary>Client import for update all clients in database</summary>
		internal async Task<TzCommandError> UpdateClients(ObbenixDB db, TzClientFiles files)
		{
			// err stays Succeeded when no file qualifies, so an empty file list returns success.
			TzCommandError err = TzCommandError.Succeeded;
			TzDBManager dbm = sqlHelper.DBM;
			foreach (TzXMLFile clientFile in ((TzXMLFiles)files).Files)
			{
				// Only import files bound to a database, with a DatabaseID other than -1, are
				// applied. The others are skipped without a message.
				if (clientFile.IsImport && clientFile.DatabaseID != -1)
				{
					using DataSet ds = clientFile.GetDS(); // load import file
					dbm.Table = TzTable.Clients;
					dbm.SelFlt = dbm.SelFlt.All;
					// Selects all columns of the client whose DBNo equals the file's DatabaseID.
					dbm.Criteria.Add(TzClientFilter.DBNo, TzSQLOperator.Is_Equal, clientFile.DatabaseID);
					err = dbm.dbSelect(out TzDataTable dt);
					if (err != TzCommandError.Succeeded)
					{
						return err;
					}
					// The first selected row is taken as the existing client. Its ID and GUID
					// overwrite those in the import's Client table, so the import is keyed to the
					// client already in the database.
					TzDataRow dataRow = dt.Rows[0]; // load client data row
					DataRow clientRow = ds.Tables["Client"].Rows[0]; // load client data row from import
					clientRow["clientID"] = dataRow.ID;
					clientRow["GUID"] = dataRow[TzClientFilter.ClientGuid].GuidValue;
					// Runs as a client import without user data and with system data unchecked.
					TzImportSettings settings = new TzImportSettings
					{
						ImportKind = TzImportKind.Client,
						SystemDataState = IxtaVik.Shared.CheckState.Unchecked,
						WithUserData = false,
					};
					err = await SafeReplaceClient(new TzDataRow(clientRow), ds, settings, db);
					if (err != TzCommandError.Succeeded)
					{
						return err;
					}
				}
			}
			return err;
		}

		#endregion

		internal async Task<TzCommandError> bllGetSqlInstancesAsync(CancellationToken token)
		{
			// result starts as a default InstancesResult, so the finally block can read Message
			// even if reading the settings throws.
			InstancesResult result = new InstancesResult();
			try
			{
				// Загружаем настройки параметров
				bool useCache = false;
				bool fastSearch = false;
				// Both flags default to false. Each is read from the first Settings row only when
				// the column exists, is typed bool and is not null. A missing or differently typed
				// value leaves the default instead of causing a cast error.
				System.Data.DataTable settingsTbl = ds_in.Tables["Settings"];
				if (settingsTbl != null && settingsTbl.Rows.Count > 0)
				{
					if (settingsTbl.Columns.Contains("useCache") 
						&& settingsTbl.Columns["useCache"].DataType == typeof(bool) 
						&& !settingsTbl.Rows[0].IsNull("useCache"))
					{
						useCache = (bool)settingsTbl.Rows[0]["useCache"];
					}
					if (settingsTbl.Columns.Contains("fastSearch") 
						&& settingsTbl.Columns["fastSearch"].DataType == typeof(bool) 
						&& !settingsTbl.Rows[0].IsNull("fastSearch"))
					{
						fastSearch = (bool)settingsTbl.Rows[0]["fastSearch"];
					}
				}
					
				result = await GetSqlInstancesAsync(useCache, fastSearch, token);
				if (result.Error != TzCommandError.Succeeded)
				{
					return result.Error;
				}
				// Заполняем ответ в стандартную таблицу
				DataTable t = ds_out.Tables.Add("SqlServer");
				t.Columns.Add("instance", typeof(string));
				foreach (string instance in result.Instances)
				{
					DataRow row = t.NewRow();
					row["instance"] = instance;
					t.Rows.Add(row);
				}

			}
			finally
			{
				// Runs on success, early return and exception alike, so a lookup message reaches
				// the error list in every case.
				if (result.Message != null)
				{
					AddErrorMessage(result.Message);
				}
			}
			return result.Error;
		}

		internal async Task<TzCommandError> bllGetSqlDatabasesAsync(CancellationToken token)
		{
			DatabasesResult result = new DatabasesResult();
			// Unlike the instance lookup, this expects a Settings table with at least one row.
			// Each connection field is read with a TzTypesSettings value as the fallback given to
			// GetSafeValue, and no database is named.
			DataRow row = ds_in.Tables["Settings"].Rows[0];
			ObbenixDB db = new ObbenixDB
			{
				Instance = DataRowHelper.GetSafeValue(row, "instance", TzTypesSettings.SqlInstance),
				Database = "",
				Login = DataRowHelper.GetSafeValue(row, "login", TzTypesSettings.saUser),
				Password = DataRowHelper.GetSafeValue(row, "password", TzTypesSettings.saPassword),
				SSPI = DataRowHelper.GetSafeValue(row, "sspi", TzTypesSettings.useSSPI)
			};
			// By default only Obbenix databases are listed.
			bool onlyObbenixDatabases = DataRowHelper.GetSafeValue(row, "obbenixOnly", true);
			// excludeObbenix defaults to false and is passed along with obbenixOnly to the lookup.
			bool excludeObbenix = DataRowHelper.GetSafeValue(row, "excludeObbenix", false);
			
			try
			{
				result = await GetSqlDatabasesAsync(db, onlyObbenixDatabases, excludeObbenix, token);
				if (result.Error != TzCommandError.Succeeded)
				{
					return result.Error;
				}
				//fillUp
				DataTable instanceTable = ds_out.Tables.Add("Instance");
				instanceTable.Columns.Add("name", typeof(string));
				instanceTable.Columns.Add("dbPath", typeof(string));
				instanceTable.Columns.Add("backupPath", typeof(string));
				instanceTable.Columns.Add("isLocal", typeof(bool));
				DataRow instanceRow = instanceTable.NewRow();
				instanceRow["name"] = db.Instance;
				instanceRow["dbPath"] = result.DatabasePath;
				instanceRow["backupPath"] = result.BackupPath;
				instanceRow.SetValue("isLocal", result.IsLocal!.Value);
				instanceTable.Rows.Add(instanceRow);
				// databases
				DataTable databaseTable = ds_out.Tables.Add("Database");
				databaseTable.Columns.Add("name", typeof(string));
				foreach (string databaseName in result.Databases)
				{
					DataRow databaseRow = databaseTable.NewRow();
					databaseRow["name"] = databaseName;
					databaseTable.Rows.Add(databaseRow);
				}
			}
			finally
			{
				if (result.Message != null)
				{
					AddErrorMessage(result.Message);
				}
			}
			return result.Error;
		}
		internal TzCommandError bllGetServerSettings()
		{
			TzCommandError err;
			// Without a Settings table, the current instance and the server's own instance name
			// are reported. With one, the instance named in its first row is looked up, and an
			// unknown name is logged and returns Other.
			string instanceName = TzTypesSettings.ServerInstance;
			ObbenixInstance instance = Server.Settings.Current;
			//загружаем входные overload-параметры
			System.Data.DataTable settingsTbl = ds_in.Tables["Settings"];
			if (settingsTbl != null && settingsTbl.Rows.Count > 0)
			{
				instanceName = settingsTbl.Rows[0]["instance"].ToString();
				instance = Server.Settings.GetInstanceByName(instanceName);
				if (instance == null)
				{
					TzServer.LogMessage(null, $"Server settings no contains instance:{instanceName}", LogMessageType.Error);
					return TzCommandError.Other;
				}
			}		
			// Each adapter's addresses are joined with semicolons, e.g. two addresses a and b give
			// "a;b". The loop starts at 1 because the builder is seeded with the first entry.
			List<string> ip4list = TzUtils.GetAdaptersIP(false);
			StringBuilder ipstr = new StringBuilder(ip4list[0]);
			for (int i = 1; i < ip4list.Count; i++)
			{
				ipstr.Append(";");
				ipstr.Append(ip4list[i]);
			}
			List<string> ip6list = TzUtils.GetAdaptersIP(true);
			StringBuilder ip6str = new StringBuilder(ip6list[0]);
			for (int i = 1; i < ip6list.Count; i++)
			{
				ip6str.Append(";");
				ip6str.Append(ip6list[i]);
			}
			settingsTbl = ds_out.Tables.Add("Settings");
			// sendSystemInfo defaults to DBNull, so an unset nullable value stays null in the row
			// instead of becoming false.
			settingsTbl.Columns.Add("sendSystemInfo", typeof(bool)).DefaultValue = DBNull.Value;
			settingsTbl.Columns.Add("allowObbenixOnlineServices", typeof(bool));
			settingsTbl.Columns.Add("serverInstance", typeof(string));
			settingsTbl.Columns.Add("instance", typeof(string));
			settingsTbl.Columns.Add("iplist", typeof(string));
			settingsTbl.Columns.Add("ip4list", typeof(string));
			settingsTbl.Columns.Add("ip", typeof(string));
			settingsTbl.Columns.Add("port", typeof(UInt16));
			settingsTbl.Columns.Add("sysLogin", typeof(string));
			settingsTbl.Columns.Add("sysPassword", typeof(string));
			settingsTbl.Columns.Add("allowRemoteConnections", typeof(bool));
			settingsTbl.Columns.Add("certThumbprint", typeof(string));
			settingsTbl.Columns.Add("sysCertThumbprint", typeof(string));
			settingsTbl.Columns.Add("onlySSL", typeof(bool));
			settingsTbl.Columns.Add("checkCertRevocation", typeof(bool));
			settingsTbl.Columns.Add("installationCode", typeof(string));
			settingsTbl.Columns.Add("serverVersion", typeof(string));
			settingsTbl.Columns.Add("dbVersion", typeof(string));
			settingsTbl.Columns.Add("archivePath", typeof(string));
			settingsTbl.Columns.Add("dbSettings", typeof(string));
			settingsTbl.Columns.Add("hostRestApi", typeof(bool));
			settingsTbl.Columns.Add("hostWebApp", typeof(bool));
			settingsTbl.Columns.Add("restAddress", typeof(string));
			settingsTbl.Columns.Add("restApiPort", typeof(UInt16));
			settingsTbl.Columns.Add("restCertThumbprint", typeof(string));
			settingsTbl.Columns.Add("sqlInstance", typeof(string));
			settingsTbl.Columns.Add("sqlDatabase", typeof(string));
			settingsTbl.Columns.Add("sqlLogin", typeof(string));
			settingsTbl.Columns.Add("sqlPassword", typeof(string));
			settingsTbl.Columns.Add("sqlSSPI", typeof(bool));
			settingsTbl.Columns.Add("allowCertificateLogin", typeof(bool));
			settingsTbl.Columns.Add("certificateLoginRegex", typeof(string));
			settingsTbl.Columns.Add("certificateLoginField", typeof(string));
			DataRow row = settingsTbl.NewRow();
			if (instance.SendSystemInfo.HasValue)
			{
				row["sendSystemInfo"] = instance.SendSystemInfo.Value;
			}
			row["allowObbenixOnlineServices"] = instance.AllowObbenixOnlineServices;
			row["serverInstance"] = TzTypesSettings.ServerInstance;
			row["instance"] = instanceName;
			row["iplist"] = ipstr;
			row["ip4list"] = ip6str;
			row["ip"] = instance.ServerIP;
			row["port"] = instance.ServerPort;
			row["sysLogin"] = instance.SysLogin;
			row["sysPassword"] = instance.SysPassword;
			row["allowRemoteConnections"] = instance.AllowRemoteConnections;
			row["certThumbprint"] = instance.CertThumbprint;
			row["sysCertThumbprint"] = instance.SysCertThumbprint;
			row["onlySSL"] = instance.OnlySSL;
			row["checkCertRevocation"] = instance.CheckCertRevocation;
			row["installationCode"] = TzLicenseManager.LicenseInstance.NativeInstallCode;
			row["serverVersion"] = TzUtils.GetFileVersion();
			row["dbVersion"] = TzServer.DBVersion.ToString();
			row["archivePath"] = instance.ArchivePath;
			// The DB settings are written as XML produced with the Encrypt key and no root tag.
			row["dbSettings"] = instance.DBSettings.ToXML(default(TzSettingsKey), TzSettingsKey.Encrypt, TzSettingsKey.NoRootTag);
			row["hostRestApi"] = instance.HostRestApi;
			row["hostWebApp"] = instance.HostWebApp;
			row["restApiPort"] = instance.RestApiPort;
			row["restAddress"] = instance.RestAddress;
			row["restCertThumbprint"] = instance.RestCertThumbprint;
			row["allowCertificateLogin"] = instance.AllowCertificateLogin;
			row["certificateLoginRegex"] = instance.CertificateLoginRegex;
			row["certificateLoginField"] = instance.CertificateLoginField;
			// The sql* columns reflect only the first configured database; with none configured,
			// an empty ObbenixDB gives its default values.
			ObbenixDB firstDatabase = instance.DBSettings.Databases.Count > 0 ? instance.DBSettings.Databases[0] : new ObbenixDB();
			row["sqlInstance"] = firstDatabase.Instance;
			row["sqlDatabase"] = firstDatabase.Database;
			row["sqlLogin"] = firstDatabase.Login;
			row["sqlPassword"] = firstDatabase.Password;
			row["sqlSSPI"] = firstDatabase.SSPI;
			settingsTbl.Rows.Add(row);
			// The instance list and the log list are added after the Settings table. If either
			// fails, its code is returned with Settings already added to ds_out.
			err = bllGetObbenixInstances();
			if (err != TzCommandError.Succeeded)
			{
				return err;
			}
			err = GetLogList();
			if (err != TzCommandError.Succeeded)
			{
				return err;
			}
			//возвращаем список инстанцев с базами
			DataTable LocalDBTable = SystemDBInfoQueryData.ToTable(null, InstanceSettings.DBSettings.Databases.ToList());
			AddOutTable(LocalDBTable, null, true);
			return err;
		}

	}
	#endregion
}

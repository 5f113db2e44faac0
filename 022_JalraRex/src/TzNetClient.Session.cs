using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Obbenix.Fa.Legacy.Types.Extensions;
using Obbenix.Fa.Legacy.Types.Shared;
using TelbeNix;
using TelbeNix.Shared;
using JalraRex.Utils;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
    {
        public TzSQLHelper sqlHelper { get; private set; }

        /// <summary>
        /// Returns localized string in specific language or default text if translation was not found.
        /// </summary>
        /// <param name="id">String id</param>
        /// <param name="defaultText">Default text if translation was not found</param>
        /// <returns></returns>
        public string LocalizeString(int id, string defaultText = null)
        {
            return LocalizeString(id.ToString(), defaultText);
        }

        /// <summary>
        /// Returns localized string in specific language or default text if translation was not found.
        /// </summary>
        /// <param name="id">String id</param>
        /// <param name="defaultText">Default text if translation was not found</param>
        /// <returns></returns>
        public string LocalizeString(string id, string defaultText = null)
        {
            return _localizer.LocalizeBy(LocLanguageID, id, defaultText).text;
        }

        /// <summary>
        /// Returns localized string in specific language or default text if translation was not found.
        /// </summary>
        /// <param name="languageID">Language ID</param>
        /// <param name="id">String id</param>
        /// <param name="defaultText">Default text if translation was not found</param>
        /// <returns></returns>
        public string LocalizeString(int? languageID, int id, string defaultText = null)
        {
            return _localizer.LocalizeBy(languageID ?? LocLanguageID, id.ToString(), defaultText).text;
        }

        ///<summary>
        /// Gets localized text from an enum that might
        /// have a LocalizationAttribute attached
        /// Should be used whenever an enum value is converted
        /// to string for output purposes
        ///</summary>
        ///<param name="value">The enum value to localize</param>
        ///<returns>String representing the localized enum</returns>
        public string LocalizeEnum(Enum value)
        {
            var locAttr = TzAttributProvider.GetLocalizationAttribute(value);
            return locAttr == null
                ? TzLocalization.Localize(value.ToString()) // do not use ToStringData here
                : locAttr.LocalizationID != 0
                    ? LocalizeString($"{locAttr.LocalizationID}")
                    : TzLocalization.Localize(locAttr.Text);
        }

        // Called from client after start
        public virtual void OnStart()
        {
            m_isAlive = true;
        }

        // Verify client password
        // One clients authenticate for all InstanceClients
        public TzCommandError VerifyClientPass(Guid clientGuid, string password = null)
        {
            TzDataRow clientRow = sqlHelper.ClientCache[clientGuid];

            if (clientRow is null)
            {
                return TzCommandError.InvalidClient;
            }
            
            string clientName = clientRow[TzClientFilter.Name].StringTrimValue;
            string encPass = clientRow[TzClientFilter.ConnectionPassword].StringTrimValue;
            var encPassIngoreList = clientRow[TzClientFilter.ConnectionPasswordIngoreList].BooleanValue;

            if (!string.IsNullOrEmpty(password) && encPass == TzUtils.EncodePassKey(password))
            {
                // Password is correct. Exit
                return RememberVerifiedClient(clientGuid);
            }
            // Password is not correct or password is not sent or password is empty
            // Verify client password only if it is not empty
            if (!string.IsNullOrEmpty(encPass))
            {
                // Only web clients have undefined password and can't send it. 
                // They have to support password verification on server side
                // Obbenix Web App don't have to support password verification.
                if (TzTypesSettings.IsObbenixWebApplication(AppID) ||  // Obbenix Web App
                    TzTypesSettings.IsNorteNix(AppID) && encPassIngoreList || // Obbenix Web Payroll
                    TzTypesSettings.IsObbenixPayroll(AppID)) // Obbenix Payroll doesn't have to authenticate
                {
                    return TzCommandError.ConnectionPasswordRequired;
                }
                // Authenticate all Obbenix Accounting clients
                if (!TzTypesSettings.IsPelvaTorApplication(AppID) && !encPassIngoreList)
                {
                    return TzCommandError.Ok;
                }
                lock (m_verifiedClients)
                {
                    // Check if client is already verified
                    if (m_verifiedClients.Contains(clientGuid))
                    {
                        return TzCommandError.Ok;
                    }
                }
                var clpass = string.Empty;
                bool error = false;
                // Must loop because some Windows desktops don't respond
                // Command will be disposed only when desktop replys but not when timeout expires
                // User will have possibility to retry but plus: if user provide wrong password and exit, 
                // forms will be disposed but command will stay in desktop. When desktop view client messge
                // it can attach to dead parent
                do
                {
                    if (!string.IsNullOrEmpty(clpass))
                    {
                        if (encPass == clpass)
                        {
                            return RememberVerifiedClient(clientGuid);
                        }
                    }

                    TzServer.LogMessage("TzNetClient.VerifyClientPass", string.Format("Timeout: {0}sec", TzTypesSettings.VerifyTimeout));
                    using (TzQuery query = CreateQuery(TzCommand.ConnectionVerify))
                    {

                        query.QueryType = TzQueryType.Standard;
                        var dataTable = query.DS.Tables.Add("Data");
                        dataTable.Columns.Add("client", typeof(string));
                        dataTable.Columns.Add("error", typeof(bool));
                        dataTable.Columns.Add("timeout", typeof(int));
                        DataRow row = dataTable.NewRow();
                        row["client"] = clientName;
                        row["error"] = error;
                        row["timeout"] = TzTypesSettings.VerifyTimeout;
                        dataTable.Rows.Add(row);

                        m_verifyEvent.Reset();
                        clpass = null;
                        error = true;
                        m_verifyCmd = query.Cmd; // Remember command in case of receiving certain command to browser

                        if (!SendQuery(query))
                        {
                            // Send failed
                            return TzCommandError.SendError;
                        }
                        // Wait for answere or timeout
                        if (m_verifyEvent.WaitOne(TimeSpan.FromSeconds(TzTypesSettings.VerifyTimeout), false))
                        {
                            string pass = (string)m_verifyObject;
                            clpass = string.IsNullOrEmpty(pass)
                                ? null
                                : TzUtils.EncodePassKey(pass);
                        }
                        else
                        {
                            // Timeout
                            return TzCommandError.VerifyTimeout;
                        }

                        if (m_verifyCancel)
                        {
                            m_verifyCancel = false;
                            return TzCommandError.Cancel;
                        }
                    }

                    if (!m_running)
                    {
                        return TzCommandError.Cancel;
                    }
                } while (m_running);
            }
            return err;
        }

        // Remember cliend after password is verified so verification doesn't have to be asked for all connections
        private TzCommandError RememberVerifiedClient(Guid clientGuid)
        {
            lock (m_verifiedClients)
            {
                m_verifiedClients.Add(clientGuid);
            }

            return TzCommandError.Ok;
        }

        // Set client GUID for all net clients and InstanceClients
        public TzCommandError SetClient(Guid clientGUID_New, string clientName = null, bool askPassword = true, string clientPassword = null)
        {
            // According to client ID get ClientCache row
            // If client name is not null then use than to get client

            int newClientID = -1;
            // Client GUID must contain specific client and client name is not null then use client name to find it
            TzDataRow clientRow = null;
            if (clientGUID_New == Guid.Empty && !string.IsNullOrEmpty(clientName))
            {
                clientRow = sqlHelper.ClientCache.Clients
                    .FirstOrDefault(c => c[TzClientFilter.Name].StringTrimValue.EqualNoCase(clientName, false));
                if (clientRow is null)
                {
                    return TzCommandError.NoClient;
                }

                clientGUID_New = clientRow[TzClientFilter.Guid].GuidValue;
            }
            if (clientGUID_New != Guid.Empty)
            {
                clientRow = sqlHelper.ClientCache[clientGUID_New];
                if (clientRow is null)
                {
                    return TzCommandError.NoClient;
                }

                if (!IsSysLogin && !string.IsNullOrEmpty(Login))
                {
                    if (sqlHelper.UserService.GetUser(Login, false) == null)
                    {
                        return TzCommandError.NoUser;
                    }

                    if (sqlHelper.UserClientCache.FindUserClients(Login, clientGUID_New).Count <= 0)
                    {
                        return TzCommandError.NotExistUserClient;
                    }
                }

                newClientID = clientRow.ID;

                TzServer.LogMessage("SetClient", $"Code: '{clientRow?[TzClientFilter.Code].StringTrimValue}', Name: '{clientRow?[TzClientFilter.Name].StringTrimValue}'", 1);
            }
            if (clientGUID_New != ClientGUID)
            {
                // Client is switched client should be verified again
                lock (m_verifiedClients)
                {
                    m_verifiedClients.Clear();
                }
            }
            if (clientGUID_New != Guid.Empty && askPassword)
            {
                TzCommandError error = VerifyClientPass(clientGUID_New, clientPassword);
                if (error != TzCommandError.Ok)
                {
                    return error;
                }
            }

            if (clientRow is not null)
            {
                // Check clients DB
                string dbID = clientRow[TzClientFrnFilter.DBID].StringTrimValue;
                if (dbID != sqlHelper.DBID)
                {
                    err = sqlHelper.InitSQL(
                        null,
                        dbID,
                        true,
                        default(bool?),
                        false,
                        false,
                        true,
                        null,
                        true,
                        false,
                        null,
                        false,
                        null);

                    if ((ushort)err != 0)
                    {
                        return err;
                    }
                }
            }
            ClientID = newClientID;
            ClientGUID = clientGUID_New;

            if (Parent is not null)
            {
                // Client is an instance.
                // Do switch IDs in parent as well
                var parent = Parent as TzNetClient;
                parent.ClientID = ClientID;
                parent.ClientGUID = ClientGUID;
            }

            return err;
        }

        // Send message to client and wait for user response
        public bool ConfirmImport()
        {
            TzServer.LogMessage("TzNetClient.ConfirmImport", string.Format("Timeout: {0}sec", TzTypesSettings.ImportConfirmationTimeout));
            try
            {
                using (TzQuery query = CreateQuery(TzCommand.ImportConfirmation))
                {
                    query.QueryType = TzQueryType.Standard;
                    var dataTable = query.DS.Tables.Add("Data");
                    dataTable.Columns.Add("timeout", typeof(int));
                    DataRow row = dataTable.NewRow();
                    row["timeout"] = TzTypesSettings.ImportConfirmationTimeout;
                    dataTable.Rows.Add(row);

                    m_verifyEvent.Reset();
                    m_verifyCmd = query.Cmd; // Remember command in case of receiving certain command to browser

                    if (!SendQuery(query))
                    {
                        // Send failed
                        return false;
                    }
                    bool result = false;
                    // Wait for answere or timeout
                    if (m_verifyEvent.WaitOne(TimeSpan.FromSeconds(TzTypesSettings.ImportConfirmationTimeout), false))
                    {
                        result = (bool)m_verifyObject;
                    }
                    return result;
                }
            }
            finally
            {
                TzServer.LogMessage("TzNetClient.ConfirmImport", "End");
            }
        }

        public void InitClientData()
        {
            if (ClientGUID == Guid.Empty)
            {
                // Create constant empty row
                m_clientRow = new TzClientDataRow();
                return;
            }

            m_clientRow = sqlHelper.ClientCache[ClientGUID];
            if (m_clientRow is null)
            {
                // Create constant empty row
                m_clientRow = new TzClientDataRow();
                return;
            }

            TzDataRow userClientRow = string.IsNullOrEmpty(Login) ? null : sqlHelper.FindUserClient(Login, ClientGUID);

            // Write back selected data to client row
            m_clientRow[TzClientFrnFilter.UC_ReadOnly].Value = userClientRow is null ? false : userClientRow[TzUserClientFilter.ReadOnly].Value;
            m_clientRow[TzClientFrnFilter.UC_Admin].Value = userClientRow is null ? false : userClientRow[TzUserClientFilter.Admin].Value;
            m_clientRow[TzClientFrnFilter.UC_LastUsed].Value = userClientRow is null ? false : userClientRow[TzUserClientFilter.LastUsed].Value;
            m_clientRow[TzClientFrnFilter.UC_LastDB].Value = userClientRow is null ? false : userClientRow[TzUserClientFilter.LastDB].Value;
            m_clientRow[TzClientFrnFilter.UC_Blocked].Value = userClientRow is null ? false : userClientRow[TzUserClientFilter.Blocked].Value;
            m_clientRow[TzClientFrnFilter.SA_IsUserSet].Value =
                m_clientRow[TzClientFilter.SecurityAcceptanceType].IntValue != 0 ||
                m_clientRow[TzClientFrnFilter.UC_ReadOnly].BooleanValue ||
                m_clientRow[TzClientFrnFilter.UC_Admin].BooleanValue;
        }

        public DataTable GetDataTableIn(TzTable tableEnum)
        {
            return ds_in.Tables[TzTableProvider.Instance.GetTableName(tableEnum)];
        }

        public bool Access()
        {
            var attr = TzAttributProvider.GetCommandAttribute(CmdInfo.cmd);
            return attr is null || Access(attr.AccessArea, attr.AccessMethod);
        }

        public bool Access(TzAccessArea area)
        {
            var attr = TzAttributProvider.GetCommandAttribute(CmdInfo.cmd);
            return attr is null || Access(area, attr.AccessMethod);
        }

        // Reset FIO client IDs
        // This is called from TzServer.Connect to reset ClientGUID and ClientID
        public void ResetIDs()
        {
            m_clientRow = new TzClientDataRow();
            ClientGUID = Guid.Empty;
            ClientID = -1;
            FiscalYearID = -1;
            VatPeriodID = -1;
            RepLanguageID = -1;
            PreviousFiscalYearID = -1;
            PrePreviousFiscalYearID = -1;
            NextFiscalYearID = -1;
        }

        // Abort executed command
        public bool Abort(TzCommand cmd, Guid cmdGuid)
        {
            if (m_isAborting)
            {
                return false;
            }

            m_isAborting = true;
            try
            {
                List<TzNetClient> clients = new List<TzNetClient>();
                // Abort asks server about all extra net clients
                // This clients can execute single command if multi-threaded
                if (IsSysLogin)
                {
                    List<INetClient> allClients = Server.GetAllClients();
                    if (allClients.Count > 0)
                    {
                        // Sys login should user collected client cache not ChildNetClients welch is the same
                        // because not every client has the seam number of instances
                        clients.AddRange(allClients.Select(i => i as TzNetClient));
                    }
                }
                else if (ChildNetClients.Count > 0)
                {
                    clients.AddRange(ChildNetClients);
                }
                // For materialized client command can be aborted by clone child client instance X - parent instance to execute Abort and cmdGuid
                if (cmdGuid != Guid.Empty && clients.Count > 0)
                {
                    TzNetClient client = clients.Where(i => i.m_queryManager.IsProcessing(cmdGuid)).FirstOrDefault();
                    if (client is not null && client != this)
                    {
                        return client.Abort(cmd, cmdGuid);
                    }
                }
                if (m_queryManager.IsProcessing(cmdGuid))
                {
                    TzServer.LogMessage("TzNetClient.Abort", IDString);
                    bool ret = m_queryManager.Abort(cmdGuid);
                    if (ret)
                    {
                        m_isAborted = true;
                    }
                    return ret;
                }
                return false;
            }
            catch (Exception exc)
            {
                TzServer.LogMessage("TzNetClient.Abort", IDString + " Abort exception: " + exc.Message);
                TzServer.LogException("TzNetClient.Abort", exc, false);
                return false;
            }
            finally
            {
                m_isAborting = false;
            }
        }

        // Adds string value to server output dataset
        public void AddOutObject<T>(T value)
        {
            ds_out.AddObject(value, "JsonObject");
        }

        // Adds output datatable to server output dataset
        public void AddOutTable(DataTable dt, DataSet ds = null, bool checkExist = true)
        {
            // Use default output
            if (ds == null)
            {
                ds = ds_out; // default output dataset
            }

            if (dt != null)
            {
                if (ds.Tables.Contains(dt.TableName))
                {
                    if (checkExist)
                    {
                        TzServer.LogMessage("TzNetClient.AddOutTable", "Data table already exists: " + dt.TableName);
                    }
                    var targetDt = ds.Tables[dt.TableName];
                    foreach (DataRow row in dt.Rows)
                    {
                        targetDt.ImportRow(row);
                    }
                }
                else
                {
                    ds.Tables.Add(dt);
                }
            }
        }

        // Adds output TzDataTable to server output dataset
        public void AddOutTable(TzDataTable dt, DataSet ds = null, bool checkExist = true)
        {
            // Use default output
            if (ds is null)
            {
                ds = ds_out; // default output dataset
            }

            if (dt != null)
            {
                if (ds.Tables.Contains(dt.TableName))
                {
                    if (checkExist)
                    {
                        throw new Exception("Data table already exists");
                    }

                    DataTable targetDt = ds.Tables[dt.TableName];
                    foreach (DataRow row in dt.Export().Rows)
                    {
                        targetDt.ImportRow(row);
                    }
                }
                else
                {
                    ds.Tables.Add(dt.Export());
                }
            }
        }

        // Replace output TzDataTable with same table name already added original table is removed and new is added
        public void AddOutTable(TzDataTable dt)
        {
            if (dt != null)
            {
                if (ds_out.Tables.Contains(dt.TableName))
                {
                    ds_out.Tables.Remove(dt.TableName);
                }
                ds_out.Tables.Add(dt.Export());
            }
        }

        /// <summary>
        /// Adds output DataTable to server output DataSet
        /// </summary>
        /// <param name="dt">DataTable containing the data</param>
        /// <param name="tableName">Output table name</param>
        public void AddOutTable(DataTable dt, string tableName)
        {
            if (dt != null)
            {
                dt.TableName = tableName;
                ds_out.Tables.Add(dt);
            }
        }

        /// <summary>
        /// Adds output TzDataTable to server output DataSet
        /// </summary>
        /// <param name="dt">TzDataTable containing the data</param>
        /// <param name="tableName">Output table name</param>
        public void AddOutTable(TzDataTable dt, string tableName)
        {
            if (dt != null)
            {
                var dt2 = dt.Export();
                dt2.TableName = tableName;
                ds_out.Tables.Add(dt2);
            }
        }

        /// <summary>
        /// Queue methods for execution it executed after all commands executed in query of certain command by query manager. It includes parent and instances commands
        /// since parent and instances share query manager as they share net client but command is executed by instance and command must be queue by parent
        /// </summary>
        /// <param name="method"></param>
        /// <param name="state"></param>
        public void QueueMethod(Action<TzCommandError, object> method, object state = null)
        {
            m_queueMethods.Add(new QueueMethodItem(method, state));
        }

        public TzCommandError UpdateLastTimeStamp()
        {
            TzDBManager dbs = new TzDBManager(this);
            dbs.Table = TzTable.View_Client;
            dbs.UpdFlt = dbs.UpdFlt.Empty | TzClientFilter.LastTimeStamp;
            dbs.Criteria.Add(TzClientFilter.ID, TzSQLOperator.Equal, ClientID);
            dbs.DataRow[TzClientFilter.LastTimeStamp].Value = m_lastTimeStamp;
            return dbs.dbUpdate();
        }

        /// <summary>
        /// Sends templates to the requesting client.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        public TzCommandError SendTemplates()
        {
            using (var query = CreateQuery(default(TzCommand)))
            {
                query.Cmd = TzCommand.Template;
                query.QueryType = TzQueryType.Standard;
                query.Result = GetTemplates(query.DS);
                if (query.Result != TzCommandError.Ok)
                {
                    return query.Result;
                }
                SendQuery(query);
                return query.Result;
            }
        }

        public DMSManager GetDMSManager(string settings)
        {
            lock (synchManager)
            {
                if (string.IsNullOrWhiteSpace(lastDmsSettings) || lastDmsSettings != settings)
                {
                    lastManager = new DMSManager(settings);
                    lastDmsSettings = settings;
                }

                return lastManager;
            }
        }

        internal T ExecuteThreadSafety<T>(Func<TzNetClient, T> processFunc)
        {
            lock (_syncRoot)
            {
                return processFunc(this);
            }
        }

        internal void ExecuteThreadSafety(Action<TzNetClient> processFunc)
        {
            ExecuteThreadSafety(x =>
            {
                processFunc(x);
                return null as object;
            });
        }
    }
}

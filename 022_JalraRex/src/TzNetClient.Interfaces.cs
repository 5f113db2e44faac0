/*
 * Implements the client's explicit interface members for instance control, database info and error
 * collection, and adds helpers for fiscal-year date lookup, validation of incoming DataSet tables,
 * column-to-list conversion and loading a chart-of-accounts tree with balances. Most members read
 * or change state shared across this partial class: sqlHelper (current database, client and user
 * caches), m_token and m_isAborted (command cancellation), sqlCmd, ds_out (output tables),
 * ClientGUID and FiscalYearID. Instance calls mostly pass through to ObbenixInstanceHelper.
 * COAItemManager loads a tree root, then fetches current and previous fiscal-year account rows for
 * the collected account IDs, then runs the balance calculation over them.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using RenvaVex;
using ObbenixBankInterfaces;
using TelbeNix;
using ObbenixCoreCommon;
using ObbenixReportingShared;
using ObbenixReportingSharedEF;
using ObbenixReportingSharedInterfaces;
using JalraRex.Adapters;
using JalraRex.Cache;
using JalraRex.ESRuntime.LibWrapper;
using JalraRex.MasterDB;
using JalraRex.MasterDB.Helpers;
using JalraRex.MasterDB.Objects.VAT;
using JalraRex.Utils;
using JalraRexShared;
using IxtaVik;
using LOCALIZATION = IxtaVik.TzLocalization;
using Obbenix.Core.Application.Services.PendingDocuments;
using Obbenix.Core.Common.DTO.Documents;

namespace JalraRex
{
    /*=============================================================== TzNetClient ===============================================================*/
    public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
    {
        void IObbenixInstanceQueryManager.NewInstance(ObbenixInstance instance, out string msg)
        {
            // Pure pass-through; msg is whatever the helper reports.
            ObbenixInstanceHelper.NewInstance(instance, out msg);
        }

        bool IObbenixInstanceQueryManager.StartInstance(string instanceName, out string msg)
        {
            return ObbenixInstanceHelper.StartInstance(instanceName, out msg);
        }

        bool IObbenixInstanceQueryManager.EditInstance(string name, ref string aliasName, bool autoStart, bool portable, string setupPath, out string msg)
        {
            return ObbenixInstanceHelper.EditInstance(name, ref aliasName, autoStart, portable, setupPath, out msg);
        }

        async Task<CommandErrorMessage> IObbenixInstanceQueryManager.RemoveInstanceAsync(string instanceName, bool removeDB, bool removeFiles)
        {
            // Both guards return an InvalidOperation result with a localized message, so the
            // helper is called only for a named instance other than the one this server runs.
            CommandErrorMessage retval = new CommandErrorMessage();

            // A null or empty name stands for the default instance, which may not be removed.
            if (string.IsNullOrEmpty(instanceName))
            {
                retval.Error = TzCommandError.InvalidOperation;
                retval.Message = LOCALIZATION.CreateText((int)TzDictionary.Alert_CannotRemoveDefaultObbenixInstance, "Cannot remove default Obbenix Instance");
                return retval;
            }
            else if (instanceName == Server.Settings.Current.Name)
            {
                retval.Error = TzCommandError.InvalidOperation;
                retval.Message = LOCALIZATION.CreateText((int)TzDictionary.Alert_CannotRemoveCurrentObbenixInstance, "Cannot remove current Obbenix Instance. Reconnect to default Obbenix Instance first");
                return retval;
            }

            // The helper's result is returned unchanged, including its own error code and message.
            return await ObbenixInstanceHelper.RemoveInstanceAsync(instanceName, removeDB, removeFiles);
        }

        bool IObbenixInstanceQueryManager.StopInstance(string instanceName, out string msg)
        {
            // Case-insensitive match against this server's own instance. Stopping it is queued on
            // the thread pool so the call can return true and msg null before the process exits;
            // any other instance is stopped through the helper.
            if (TzIxtaVikHelper.EqualNoCase(instanceName, TzTypesSettings.ServerInstance))
            {
                msg = null;
                // The async lambda runs as a fire-and-forget work item, so its own try/catch is
                // the only place its failures are seen; they are logged, not returned to the
                // caller.
                System.Threading.ThreadPool.QueueUserWorkItem(async _ =>
                {
                    try
                    {
                        // Names the pool thread only when it has no name, because a thread's name
                        // can be set only once.
                        if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
                            Thread.CurrentThread.Name = "StopInstanceQueueUserWorkItemThread";
                        await Server.StopAsync();
                        await Task.Delay(1000); // Give the system some time to release the worker thread 
                        // Environment.Exit ends the whole process, so nothing after this line
                        // runs.
                        Environment.Exit(0);    // Close Obbenix Server
                    }
                    catch (Exception e)
                    {
                        TzServer.LogException("TzNetClient.StopInstance.Thread", e);
                    }
                });
                return true;
            }
            else
                return ObbenixInstanceHelper.StopInstance(instanceName, out msg);
        }

        public bool IsTestMode { get; set; }

        string IDBInfo.Login
        {
            get { return Login; }
        }

        IObbenixSqlConnection IDBInfo.ObbenixSQLConnection
        {
            // Yields null while sqlHelper is not yet created instead of throwing.
            get { return sqlHelper?.ObbenixSqlConnection; }
        }

        DateTime IDBInfo.LastTimeStamp
        {
            get { return m_lastTimeStamp; }
            // The stored stamp only moves forward, and DateTime.MinValue resets it. With 10:00
            // stored, 09:00 is ignored and 11:00 is kept. After a reset, any later value is
            // accepted.
            set
            {
                if (value > m_lastTimeStamp || value == DateTime.MinValue)
                {
                    m_lastTimeStamp = value;
                }
            }
        }

        List<TzDataRow> IDBInfo.UserClients
        {
            get { return sqlHelper.UserClientCache.UserClients; }
        }

        List<TzDataRow> IDBInfo.Users
        {
            // Builds a new list on each read by projecting every user account to its row, so
            // adding or removing list entries doesn't touch sqlHelper.UserAccounts.
            get { return sqlHelper.UserAccounts.Select<UserAccount, TzDataRow>(u => u.Row).ToList(); }
        }

        IErrorManager IDBInfo.ErrorManager
        {
            // Errors reported through IDBInfo end up in this class's AddErrorItem.
            get { return this; }
        }

        /// <summary>
        /// The order of checks matters. A cancelled token wins over everything, even a successful
        /// command. On success the abort flag decides between OK and CommandAborted. On failure the
        /// exception is logged before the abort flag is checked, so aborted failures still leave a
        /// log entry.
        /// </summary>
        TzCommandError IDBInfo.CheckSqlCommandState(SqlCommand cmd, SqlException ex)
        {
            if (m_token.IsCancellationRequested)
            {
                return TzCommandError.CommandAborted;
            }

            if (ex == null)
            {
                // Keeps the last successful command in sqlCmd. The failure path clears it.
                sqlCmd = cmd;
                if (!m_isAborted)
                {
                    return TzCommandError.OK;
                }
                else
                {
                    return TzCommandError.CommandAborted;
                }
            }

            sqlCmd = null;
            TzServer.LogMessage("DBManager", ex.Message, LogLevel.Error);
            // Writes the SQL log entry through TzDBMLogger.CreateCMDLog, which gets the failing
            // command.
            TzServer.LogSQLMessage("DBManager", string.Format("SQL Exception: {0}{1}{2}", ex.Message, Environment.NewLine, TzDBMLogger.CreateCMDLog(cmd)));

            if (m_isAborted)
            {
                return TzCommandError.CommandAborted;
            }

            // The two error numbers are translated only when the exception State is positive.
            // Anything else becomes the generic SQLException code.
            if (ex.State > 0)
            {
                const int MAIL_SP_PROFILE_NOT_EXIST = 8115;
                const int MAIL_SP_ATTACHMENT_FILE_NOT_EXIST = 9002;

                if (ex.Number == MAIL_SP_PROFILE_NOT_EXIST)
                {
                    return TzCommandError.ErrorMailspProfileNotExist;
                }

                if (ex.Number == MAIL_SP_ATTACHMENT_FILE_NOT_EXIST)
                {
                    return TzCommandError.ErrorMailspAttachmentFileNotExist;
                }
            }

            return TzCommandError.SQLException;
        }

        /// <summary>
        /// Returns CommandAborted when the pending-documents setting is off, and throws when the
        /// GUID isn't in the client cache. If the requested client differs from the current one, it
        /// switches the client (SetClient failure is returned) and calls InitClientData. It then
        /// updates invoice and journal pending flags. A null fileSettings checks both kinds.
        /// </summary>
        public TzCommandError CheckClientDocumentsPendings(Guid clientGuid, IDMSFileSettings fileSettings)
        {
            if (!Server.Settings.UseDMSPendingDocuments)
            {
                return TzCommandError.CommandAborted;
            }

            var err = TzCommandError.OK;
            var client = sqlHelper.ClientCache.FindClient(clientGuid);
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }

            // The client database is selected before SetClient and before any provider is queried.
            sqlHelper.SetClientDB(clientGuid);

            if (ClientGUID != clientGuid)
            {
                err = SetClient(clientGuid, null);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                InitClientData();
            }

            var pendingDocumentService = this.ResolveService<IPendingDocumentService>();
            // Reads the client's document-manager settings from a byte column of the client row,
            // and GetDMSManager turns them into the profiles used below.
            var dmsSettings = ConfigHelper.GetDMSSettings(client[TzClientFrnFilter.DMSInfo].BytesValue);

            var manager = this.GetDMSManager(dmsSettings);

            var hasPending = false;
            var documentManagerFound = false;

            //INVOICE PENDINGS
            if (fileSettings == null || fileSettings is IDMSInvoiceFileSettings && (fileSettings as IDMSInvoiceFileSettings).PersonRole == TzPersonRole.Supplier)
            {
                // Runs only when fileSettings is null, or is invoice settings with the Supplier
                // role, because && binds tighter than ||. Exceptions are logged and swallowed, so
                // the journal section still runs.
                try
                {
                    err = OnTransactionFileManager.GetDocumentManager(this, manager.PayablesProfile, out var provider);
                    if (err == TzCommandError.OK)
                    {
                        documentManagerFound = true;
                        // Any returned invoice key counts as pending, and the flag is stored per
                        // client under the Invoice storage type.
                        hasPending = provider.GetInvoiceDocuments(this, client[TzClientFilter.RegistrationNumber].StringTrimValue, TzPersonRole.Supplier, true).Keys.Count > 0;
                        pendingDocumentService.SetPendingState(clientGuid, DmsStorageType.Invoice, hasPending);
                    }
                }
                catch (Exception ex)
                {
                    TzServer.LogException(null, ex);
                }
            }

            //JOURNAL PENDINGS
            if (fileSettings == null || fileSettings is IDMSTransactionFileSettings)
            {
                // Runs for null fileSettings or transaction settings. As above, a failure here is
                // logged rather than returned.
                try
                {
                    err = OnTransactionFileManager.GetDocumentManager(this, manager.TransactionProfile, out var provider);
                    if (err == TzCommandError.OK)
                    {
                        documentManagerFound = true;
                        // Picks this client's fiscal year that contains today, newest start first.
                        // The comparisons are strict, so a year whose FromDate or UntilDate is
                        // exactly today is skipped.
                        var fiscalYear = sqlHelper.ClientCache.FiscalYears
                            .Where(f => f[TzFiscalYearFrnFilter.ClientGuid].GuidValue == client[TzClientFilter.GUID].GuidValue)
                            .OrderByDescending(f => f[TzFiscalYearFilter.FromDate].DateValue)
                            .Where(f => f[TzFiscalYearFilter.FromDate].DateValue < DateTime.Today && f[TzFiscalYearFilter.UntilDate].DateValue > DateTime.Today)
                            .FirstOrDefault();
                        // Without a matching fiscal year the journal pending state is left as it
                        // was.
                        if (fiscalYear != null)
                        {
                            hasPending = provider.GetTransactionDocuments(this, client[TzClientFilter.RegistrationNumber].StringTrimValue, fiscalYear[TzFiscalYearFilter.FiscalYearCode].StringTrimValue, true).Keys.Count > 0;
                            pendingDocumentService.SetPendingState(clientGuid, DmsStorageType.Journal, hasPending);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TzServer.LogException(null, ex);
                }
            }

            // If no document manager could be obtained, the error from the last GetDocumentManager
            // call is returned. If at least one was found, the result is OK even when the other
            // section failed.
            if (!documentManagerFound)
            {
                return err;
            }

            return TzCommandError.OK;
        }

        /// <summary>
        /// Returns the shared DBM when the client lives in the current database. Otherwise it
        /// switches sqlHelper to the client's database, creates a new TzDBManager there, then
        /// switches back. The returned error is the one from restoring the original database.
        /// </summary>
        TzCommandError IDBInfoProvider.GetDBMByClientGuid(Guid clientGuid, out IDBManager dbm)
        {
            TzCommandError err = TzCommandError.OK;
            dbm = null;

            ObbenixDB currentDB = sqlHelper.DB;
            ObbenixDB newDB = sqlHelper.FindDB(clientGuid);

            // Same database: no switch is needed and sqlHelper.DBM is reused.
            if (newDB.EqualID(currentDB))
            {
                dbm = sqlHelper.DBM;
                return err;
            }

            // If switching fails, dbm stays null and sqlHelper hasn't been redirected back,
            // because the restore below is never reached.
            err = sqlHelper.InitSQL(newDB, null);
            if (err != TzCommandError.OK)
            {
                return err;
            }

            // The manager is constructed while sqlHelper points at the client's database. It is
            // still handed out even if the restore on the next line fails.
            dbm = new TzDBManager(this, false, null);
            err = sqlHelper.InitSQL(currentDB, null);

            return err;
        }

        int IDBInfoProvider.GetClientIDByGuid(Guid clientGuid)
        {
            // The GUID must belong to a cached client, because the lookup result is dereferenced
            // directly.
            return sqlHelper.ClientCache.FindClient(clientGuid).ID;
        }

        void IErrorManager.AddErrorItem(TzErrorItem errorItem)
        {
            // Builds a one-item error protocol table, mainly to learn its table name and schema.
            // Repeated calls therefore collect into a single output table: the first call adds the
            // whole table and later calls append rows to it.
            DataTable dt = new TzErrorProtocol(TzTable.ErrorProtocol) { errorItem }.ToDataTable();
            if (ds_out.Tables.Contains(dt.TableName))
            {
                errorItem.AddToDataTable(ds_out.Tables[dt.TableName]);
            }
            else
            {
                AddOutTable(dt, null, true);
            }
        }

        /*---------------------------------------------- Client params checker Methods ---------------------------------------------------------*/

        internal TzCommandError GetDates(ref DateTime dateFrom, ref DateTime dateUntil)
        {
            // Uses the client's current fiscal year.
            return GetDates(ref dateFrom, ref dateUntil, FiscalYearID);
        }

        internal TzCommandError GetDates(ref DateTime dateFrom, ref DateTime dateUntil, int intFYID)
        {
            // The document-date bounds are looked up as well, but these locals are discarded.
            DateTime dummyDateFrom = DateTime.MinValue;
            DateTime dummyDateUntil = DateTime.MinValue;
            return GetDates(ref dateFrom, ref dateUntil, ref dummyDateFrom, ref dummyDateUntil, intFYID);
        }

        internal TzCommandError GetFYDates(out DateTime dateFrom, out DateTime dateUntil, out DateTime docdateFrom, out DateTime docdateUntil, int intFYID)
        {
            // Preset to the widest range so callers get defined values when GetDates returns early
            // without touching them.
            dateFrom = DateTime.MinValue;
            dateUntil = DateTime.MaxValue;
            docdateFrom = DateTime.MinValue;
            docdateUntil = DateTime.MaxValue;

            return GetDates(ref dateFrom, ref dateUntil, ref docdateFrom, ref docdateUntil, intFYID);
        }

        internal TzCommandError GetDates(ref DateTime dateFrom, ref DateTime dateUntil, ref DateTime docdateFrom, ref DateTime docdateUntil, int intFYID)
        {
            // The early exit tests the client's current FiscalYearID, not intFYID. When it is -1
            // the call returns OK and leaves all four dates as the caller passed them.
            if (FiscalYearID == -1)
            {
                return TzCommandError.OK;
            }

            TzDBManager dbm = new TzDBManager(this, TzTable.FiscalYear);
            // Only the four date columns of the requested fiscal year are selected.
            dbm.SelFlt = dbm.SelFlt.Empty
                    | TzFiscalYearFilter.FromDate
                    | TzFiscalYearFilter.UntilDate
                    | TzFiscalYearFilter.DocDateFrom
                    | TzFiscalYearFilter.DocDateUntil;
            dbm.Criteria.Add(TzFiscalYearFilter.FiscalYearID, TzSQLOperator.Equal, intFYID);

            TzDataTable dt = null;
            TzCommandError err = dbm.dbSelect(out dt);
            if (err != TzCommandError.OK)
            {
                return err;
            }

            if (dt.Rows.Count == 0)
            {
                // An unknown fiscal year ID is an input error, and the ref dates stay unchanged.
                return TzCommandError.InvalidInputFieldContent;
            }

            // Only the first row is read, since the ID criterion matches a single fiscal year.
            dateFrom = dt.Rows[0][TzFiscalYearFilter.FromDate].DateValue;
            dateUntil = dt.Rows[0][TzFiscalYearFilter.UntilDate].DateValue;
            docdateFrom = dt.Rows[0][TzFiscalYearFilter.DocDateFrom].DateValue;
            docdateUntil = dt.Rows[0][TzFiscalYearFilter.DocDateUntil].DateValue;

            return TzCommandError.OK;
        }

        /// <summary>
        /// A single-row table over TzTable.ColumnsToZero. The constructor adds that row, so every
        /// property reads or writes a named column of Rows[0].
        /// </summary>
        class TzCOABalanceTable : TzDataTable
        {
            public TzCOABalanceTable() : base(TzTable.ColumnsToZero)
            {
                // Without this row every property access would fail, because all of them index
                // Rows[0].
                this.Rows.Add(this.NewRow());
            }

            public decimal Balance
            {
                get { return this.Rows[0]["balance"].DecimalValue; }
                set { this.Rows[0]["balance"].Value = value; }
            }

            public decimal AmountDebit
            {
                get { return this.Rows[0]["amountDebit"].DecimalValue; }
                set { this.Rows[0]["amountDebit"].Value = value; }
            }

            public decimal AmountCredit
            {
                get { return this.Rows[0]["amountCredit"].DecimalValue; }
                set { this.Rows[0]["amountCredit"].Value = value; }
            }

            public int NumDebit
            {
                get { return this.Rows[0]["numDebit"].IntValue; }
                set { this.Rows[0]["numDebit"].Value = value; }
            }

            public int NumCredit
            {
                get { return this.Rows[0]["numCredit"].IntValue; }
                set { this.Rows[0]["numCredit"].Value = value; }
            }

            public int NumBalance
            {
                get { return this.Rows[0]["numBalance"].IntValue; }
                set { this.Rows[0]["numBalance"].Value = value; }
            }

            public decimal BalancePY
            {
                get { return this.Rows[0]["balancePY"].DecimalValue; }
                set { this.Rows[0]["balancePY"].Value = value; }
            }

            public decimal BalanceFC
            {
                get { return this.Rows[0]["balanceFC"].DecimalValue; }
                set { this.Rows[0]["balanceFC"].Value = value; }
            }

            public decimal BalanceCF
            {
                get { return this.Rows[0]["balanceCF"].DecimalValue; }
                set { this.Rows[0]["balanceCF"].Value = value; }
            }

            public decimal BalanceCFFC
            {
                get { return this.Rows[0]["balanceCFFC"].DecimalValue; }
                set { this.Rows[0]["balanceCFFC"].Value = value; }
            }

            public decimal Budget
            {
                get { return this.Rows[0]["budget"].DecimalValue; }
                set { this.Rows[0]["budget"].Value = value; }
            }

            public decimal StartingBalance
            {
                get { return this.Rows[0]["startingBalance"].DecimalValue; }
                set { this.Rows[0]["startingBalance"].Value = value; }
            }
        }
        /*---------------------------- Errors Methods ---------------------------------------------------*/

        internal TzCommandError CheckInputValues(DataSet ds, string tableName, int rowsCount, params TzParameter[] parameters)
        {
            // Checks are ordered and the first failure is returned: dataset, table name, non-empty
            // table, exact row count (-1 means any), then for each parameter the column name, the
            // exact column type and the string length.
            if (ds == null)
                return TzCommandError.InvalidInputData;

            // table name
            DataTable dt = ds.Tables[tableName];
            if (dt == null)
                return ErrorHelper.InvalidInputTableName(tableName, true);

            // An empty table is rejected even when rowsCount is -1, so -1 really means at least
            // one row.
            if (dt.Rows.Count == 0)
                return ErrorHelper.InvalidInputRowsCount(dt, rowsCount, true);

            // rows count
            if (rowsCount != -1 && dt.Rows.Count != rowsCount)
                return ErrorHelper.InvalidInputRowsCount(dt, rowsCount, true);

            // parameters
            foreach (TzParameter param in parameters)
            {
                // name
                if (!dt.Columns.Contains(param.name))
                    return ErrorHelper.InvalidInputFieldName(dt, param.name, true);

                // type
                DataColumn col = dt.Columns[param.name];
                // The types must be identical. An Int64 column fails a parameter declared as
                // Int32, with no conversion.
                if (col.DataType != param.type)
                    return ErrorHelper.InvalidInputFieldType(dt, param.name, param.type, true);

                // length (only for strings for now)
                if (param.type == typeof(string))
                {
                    // Null cells count as length 0. A param.length of zero or less turns the
                    // maximum check off.
                    foreach (DataRow row in dt.Rows)
                    {
                        string strLength = string.Empty;
                        if (!row.IsNull(col))
                            strLength = (string)row[col];

                        if (param.length > 0 && strLength.Length > param.length)
                            return ErrorHelper.InvalidInputFieldLength(dt, strLength, param.name, 0, param.length, strLength.Length, true);
                    }
                }
            }

            return TzCommandError.OK;
        }

        /// <summary>
        /// fields is a flat list. Each entry is a column name followed by a type whose ToString
        /// must resolve through Type.GetType. A string type is followed by a maximum length and
        /// optionally an int minimum. Unlike CheckInputValues, an empty table passes when
        /// intRecordsNumber is -1.
        /// </summary>
        internal TzCommandError CheckOnInputValues(DataSet ds_in, string strTableName, int intRecordsNumber, params object[] fields)
        {
            //fields is pairs of field / type to verify

            // test if Set exist
            // verify input type and parameters
            if (ds_in == null)
                return TzCommandError.InvalidInputData;

            DataTable dt = ds_in.Tables[strTableName];
            // table name
            if (dt == null)
                return ErrorHelper.InvalidInputTableName(strTableName, true);

            // rows count
            if (intRecordsNumber != -1 && dt.Rows.Count != intRecordsNumber)
                return ErrorHelper.InvalidInputRowsCount(dt, intRecordsNumber, true);

            // Trace for ("name", typeof(string), 50, 2, "code", typeof(int)). At i=0 the max is 50
            // and the min is 2, because fields[3] is an int. The two increments move i to 2, and
            // the loop step moves it to 4, so the "code" pair is read next. A following name is a
            // string, so it is never taken as a minimum.
            for (int i = 0; i < fields.Length; i = i + 2)
            {
                // verify name
                string strFiledName = (string)fields[i];
                if (!dt.Columns.Contains(strFiledName))
                    return ErrorHelper.InvalidInputFieldName(dt, strFiledName, true);

                // verify type
                Type wantedType = Type.GetType(fields[i + 1].ToString());
                if (dt.Columns[strFiledName].DataType != wantedType)
                    return ErrorHelper.InvalidInputFieldType(dt, strFiledName, wantedType, true);

                if (wantedType == typeof(string))
                {
                    // test length of string
                    int intMaxLength = Convert.ToInt32(fields[i + 2]);
                    int intMinLength = 0;
                    bool fMinLength = false;
                    // Guards fields[i + 3] from running past the end of the array.
                    if (fields.Length >= (i + 4))
                        if (fields[i + 3].GetType() == typeof(int)) // next could be max or min length
                        {
                            intMinLength = Convert.ToInt32(fields[i + 3]);
                            fMinLength = true;
                        }
                    // A negative maximum skips the length checks, but the length entries are still
                    // consumed below.
                    if (intMaxLength >= 0)
                    {
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            string strLength = string.Empty;
                            if (!dt.Rows[j].IsNull(strFiledName))
                                strLength = (string)dt.Rows[j][strFiledName];

                            // Null cells count as length 0, so a positive minimum rejects them.
                            if (strLength.Length > intMaxLength || strLength.Length < intMinLength)
                                return ErrorHelper.InvalidInputFieldLength(dt, strLength, strFiledName, intMinLength, intMaxLength, strLength.Length, true);
                        }

                    }

                    i++; // jump empty string value
                    if (fMinLength)
                        i++;
                }
            }

            return TzCommandError.OK;
        }

        /*---------------------------------------------- Utils Methods ---------------------------------------------------------*/

        internal string TableRowsToList(DataTable dt, string strRowName)
        {
            // Joins one column into a comma-separated string, with Guid values wrapped in single
            // quotes: an int column gives "3, 7" and a Guid column gives "'g1', 'g2'". A null
            // table, an empty name or no rows gives "".
            if (dt == null || strRowName.Length == 0)
                return "";

            string strReturn = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i > 0)
                    strReturn += ", ";

                if (dt.Columns[strRowName].DataType == typeof(Guid))
                    strReturn += "'" + dt.Rows[i][strRowName].ToString() + "'";
                else
                    strReturn += dt.Rows[i][strRowName].ToString();
            }

            return strReturn;
        }

        internal IList TableColumnToArray(DataTable dt, string strColumnName)
        {
            // Null input gives null, while a table with no rows gives an empty list.
            if (dt == null || strColumnName.Length == 0)
                return null;

            IList idArray = new ArrayList();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Values are added as stored, so DBNull cells appear as DBNull.Value.
                idArray.Add(dt.Rows[i][strColumnName]);
            }

            return idArray;
        }

        internal IList TableColumnToArray(DataTable dt, Enum filedEnum)
        {
            // Maps the field enum to its short column name and reuses the string overload.
            string strRowName = TzAttributProvider.GetShortName(filedEnum);
            return TableColumnToArray(dt, strRowName);
        }

        public partial class COAItemManager
        {
            /// <summary>
            /// Query manager reused for every select in SetRootItem. It is reconfigured before each
            /// use.
            /// </summary>
            private TzDBManager m_dbm = null;
            /// <summary>
            /// Maps account ID to its TzBalanceAccountItem. Each ID is added only once and then
            /// used to calculate the balance.
            /// </summary>
            private Hashtable m_accountHash = null;
            private Hashtable m_coaItemHash = null;
            /// <summary>
            /// Account IDs for the balance queries. SetRootItem queries accounts only when this
            /// list is non-empty.
            /// </summary>
            private ArrayList m_accountIDList = null;
            private COAItem m_rootItem = null;
            private List<COAItem> m_TopLevelItems = null;
            /// <summary>
            /// Passed to every TzBalanceAccountItem. Empty unless a constructor supplies it.
            /// </summary>
            private string[] m_balanceItems = null;
            public bool WithoutMirrors { get; private set; }
            /// <summary>
            /// Each constructor stores the client and calls Init. Only the third one sets
            /// WithoutMirrors, so it is false otherwise.
            /// </summary>
            public COAItemManager(TzNetClient TZ_CI)
            {
                this.TZ_CI = TZ_CI;
                m_balanceItems = new string[0];
                Init();
            }

            public COAItemManager(TzNetClient TZ_CI, string[] balanceItems)
            {
                this.TZ_CI = TZ_CI;
                m_balanceItems = balanceItems;
                Init();
            }

            public COAItemManager(TzNetClient TZ_CI, string[] balanceItems, bool withoutMirrors)
            {
                this.WithoutMirrors = withoutMirrors;
                this.TZ_CI = TZ_CI;
                m_balanceItems = balanceItems;
                Init();
            }

            /// <summary>
            /// The owning client, whose current and previous fiscal year IDs are passed to the
            /// account queries.
            /// </summary>
            private TzNetClient TZ_CI = null;

            /// <summary>
            /// Read from the root item, so SetRootItem must have succeeded first.
            /// </summary>
            public decimal Balance
            {
                get { return m_rootItem.Balance; }
            }

            public decimal BalancePY
            {
                get { return m_rootItem.BalancePY; }
            }

            public COAItem RootItem
            {
                get { return m_rootItem; }
            }

            public List<COAItem> TopLevelItems
            {
                get { return m_TopLevelItems; }
            }

            public string[] BalanceItems
            {
                get { return m_balanceItems; }
            }

            private void Init()
            {
                // Same construction as in GetDBMByClientGuid, bound to whichever database the
                // client currently uses.
                m_dbm = new TzDBManager(TZ_CI, false, null);
                m_coaItemHash = new Hashtable();
                m_accountHash = new Hashtable();
                m_accountIDList = new ArrayList();
            }

            /// <summary>
            /// Resets the manager before configuring the tree-view query, so criteria from an
            /// earlier select don't carry over. Rows come back sorted by sort order, then level,
            /// then title.
            /// </summary>
            private void FillDBManagerForCOAItem()
            {
                m_dbm.Reset();
                m_dbm.Table = TzTable.COATreeViewItem;
                m_dbm.SelFlt = m_dbm.SelFlt.All;
                m_dbm.FrnFlt = m_dbm.FrnFlt.Empty
                                | TzCOATreeViewFrnFilter.FrnFltYear
                                | TzCOATreeViewFrnFilter.FrnFltIsToDo
                                | TzCOATreeViewFrnFilter.FrnFltNumAcc
                                | TzCOATreeViewFrnFilter.FrnFltVAT
                                | TzCOATreeViewFrnFilter.FrnFltIsTrigger
                                | TzCOATreeViewFrnFilter.FrnFltIsControl
                                | TzCOATreeViewFrnFilter.FrnFltBackgroundCol
                                | TzCOATreeViewFrnFilter.FrnFltIsCOF;
                m_dbm.Order.Add(TzCOATreeViewFilter.SortedOrder);
                m_dbm.Order.Add(TzCOATreeViewFilter.Level);
                m_dbm.Order.Add(TzCOATreeViewFilter.Title);
            }

            /// <summary>
            /// Picks the item subclass from the row's tree item type. ReferencePerson rows and
            /// unknown types give null.
            /// </summary>
            private COAItem GetCOAItem(TzDataRow itemRow)
            {
                switch ((TzTreeItemType)itemRow[TzCOATreeViewFilter.TreeItemType].IntValue)
                {
                    case TzTreeItemType.Account:
                        return new COAAccountItem(this, itemRow);
                    case TzTreeItemType.AccountCopy:
                        return new COAAccountCopyItem(this, itemRow);
                    case TzTreeItemType.AccountMirror:
                        return new COAAccountMirrorItem(this, itemRow);
                    case TzTreeItemType.AccountGroup:
                        return new COAAccountGroupItem(this, itemRow);
                    case TzTreeItemType.Result:
                        return new COAResultItem(this, itemRow);
                    case TzTreeItemType.Counter:
                        return new COACounterItem(this, itemRow);
                    case TzTreeItemType.ReferencePerson:
                        return null;
                }

                return null;
            }

            public TzCommandError SetRootItem(int id)
            {
                return SetRootItem(id, null, null);
            }

            /// <summary>
            /// Selects the root row by tree ID and builds its item. The query is then reset so the
            /// root can load its inner items. Next, current and previous fiscal-year account rows
            /// are fetched unless the caller passed them. Both are checked, indexed by account ID,
            /// and the balance is rolled up from the root.
            /// </summary>
            public TzCommandError SetRootItem(int id, DataTable dtCurrAccount, DataTable dtPrevAccount)
            {
                TzCommandError err = TzCommandError.OK;

                TzDataTable dt = null;
                FillDBManagerForCOAItem();
                m_dbm.Criteria.Add(TzCOATreeViewFilter.TreeItemID, TzSQLOperator.Equal, id);

                err = m_dbm.dbSelect(out dt);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                // Uses the first row, so the tree ID must exist.
                m_rootItem = GetCOAItem(dt.Rows[0]);

                // Called again to drop the root-ID criterion before the inner items are queried.
                FillDBManagerForCOAItem();
                err = m_rootItem.GetInnerItems(m_dbm, null, null);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                if (m_accountIDList.Count > 0)
                {
                    if (dtCurrAccount == null)
                    {
                        m_dbm.Table = TzTable.Account;
                        m_dbm.SelFlt = m_dbm.SelFlt.Empty
                            | TzAccountFilter.AccountID
                            | TzAccountFilter.FromClientDB;
                        m_dbm.FrnFlt = m_dbm.FrnFlt.Empty
                            | TzAccountFrnFilter.RegGroupIDFrnFlt
                            | TzAccountFrnFilter.VATCodeFrnFlt;
                        m_dbm.Criteria.Add(TzAccountFilter.AccountID, TzSQLOperator.InList, m_accountIDList);
                        // Balances for the current fiscal year.
                        m_dbm.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);

                        err = m_dbm.dbSelect(out dtCurrAccount);
                        if (err != TzCommandError.OK)
                        {
                            return err;
                        }
                    }

                    if (dtPrevAccount == null)
                    {
                        dtPrevAccount = null;
                        m_dbm.Reset();
                        m_dbm.Table = TzTable.Account;
                        m_dbm.SelFlt = m_dbm.SelFlt.Empty
                            | TzAccountFilter.AccountID
                            | TzAccountFilter.StartingBalance;
                        m_dbm.FrnFlt = m_dbm.FrnFlt.Empty
                            | TzAccountFrnFilter.RegGroupIDFrnFlt
                            | TzAccountFrnFilter.VATCodeFrnFlt;
                        m_dbm.Criteria.Add(TzAccountFilter.AccountID, TzSQLOperator.InList, m_accountIDList);
                        // The same accounts for the previous fiscal year, including
                        // StartingBalance.
                        m_dbm.SetParam(TzFieldParam.FiscalYearID, TZ_CI.PreviousFiscalYearID);

                        err = m_dbm.dbSelect(out dtPrevAccount);
                        if (err != TzCommandError.OK)
                        {
                            return err;
                        }
                    }

                    err = CheckAccounts(dtCurrAccount);
                    if (err != TzCommandError.OK)
                    {
                        return err;
                    }
                    err = CheckAccounts(dtPrevAccount);
                    if (err != TzCommandError.OK)
                    {
                        return err;
                    }

                    // Adds each account once. Its previous-year row is found by a DataTable.Select
                    // filter on accountID.
                    foreach (DataRow row in dtCurrAccount.Rows)
                    {
                        if (!m_accountHash.ContainsKey((int)row["accountID"]))
                        {
                            DataRow[] prevRow = dtPrevAccount.Select("accountID = " + row["accountID"].ToString());
                            // When the previous fiscal year ID equals the current one, the prior
                            // balance is taken from the starting balance. A starting balance of
                            // 1000 therefore makes 1000 the previous-year balance.
                            if (TZ_CI.PreviousFiscalYearID == TZ_CI.FiscalYearID)
                                prevRow[0]["balance"] = prevRow[0]["startingBalance"];

                            m_accountHash.Add((int)row["accountID"], new TzBalanceAccountItem(row, prevRow[0], BalanceItems));
                        }
                    }
                }


                // Runs even when no accounts were collected, in which case the hash is empty.
                m_rootItem.CalculateBlance(m_accountHash);

                return TzCommandError.OK;
            }
        }

        private bool IsCurrentClientFiscalYear(TzDataRow fy)
        {
            // Filter for fiscal-year rows that belong to the current client.
            return fy[TzFiscalYearFrnFilter.ClientGuid].GuidValue == ClientGUID;
        }

        private bool IsCurrentClientVATPeriod(TzDataRow vp)
        {
            return vp[TzVATPeriodFrnFilter.ClientGuid].GuidValue == ClientGUID;
        }

        private bool IsMonUserClient(TzDataRow x)
        {
            // Compares user login case-insensitively with this client's login.
            return x[TzUserClientFrnFilter.UserLogin].StringTrimValue.EqualNoCase(Login);
        }

        private void OnSetMainDB(TzCommandError e, Object x)
        {
            // Allows the client to be kicked again whatever the result of the operation.
            AllowKick = true;
        }

        private void OnRestoreMainDB(TzCommandError e, Object x)
        {
            AllowKick = true;
            // Only a successful restore restarts the server.
            if (e == TzCommandError.OK)
            {
                Server.Restart("The server will be restarted because the main database has been restored.");
            }
        }
    }
}

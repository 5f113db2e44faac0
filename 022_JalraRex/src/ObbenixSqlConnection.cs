/*
 * Manages one SQL Server connection, an optional transaction and a database lock for one network
 * client command. Init optionally waits for a DBLocker through DBLock, opens the connection,
 * begins a ReadUncommitted transaction named after the client ID when requested, and creates a
 * TzDBManager bound to this object. Done is its counterpart: it commits on success or rolls back
 * on error, closes and disposes the connection, and releases the lock. DBLock detects a cross-wait
 * between two clients by comparing which databases each has opened and which it still waits for. A
 * lock on the database with an empty ID aborts other clients that are processing SQL commands.
 * Failures come back as TzCommandError values or false, and are logged rather than thrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using Microsoft.Data.SqlClient;
using IxtaVik;

namespace JalraRex
{
    public class ObbenixSqlConnection : IxtaVik.IObbenixSqlConnection
    {
        private TzSQLHelper _sqlHelper;
        /// <summary>
        /// Locker acquired by DBLock. DBUnlock releases it and clears the field, so repeated
        /// DBUnlock calls do nothing.
        /// </summary>
        private DBLocker _dbLocker;
        private string _appName;
        /// <summary>
        /// Both defaults are overwritten by the constructor.
        /// </summary>
        private bool _withTransaction = true;
        private bool _licenseCheck = true;
        private string _transactionName;

        /// <summary>
        /// When true, CloseConnection also clears the connection pool; Done sets it when the client
        /// is aborted or clearPool is passed.
        /// </summary>
        public bool ClearPool { get; set; }

        /// <summary>
        /// When false, DBLock returns success without taking any lock.
        /// </summary>
        public bool WithLock { get; }

        /// <summary>
        /// Set by Init after a successful open and cleared by Done. CheckConnection and
        /// CloseConnection treat null as success.
        /// </summary>
        public SqlConnection SqlConnection { get; private set; }
        public SqlTransaction SqlTransaction { get; private set; }
        public IxtaVik.ObbenixDB DB { get; private set; }
        public string DBID => DB?.ID;
        public IxtaVik.TzDBManager DBM { get; private set; }
        /// <summary>
        /// Depends on _sqlHelper, so the constructor must assign _sqlHelper before it reads TZ_CI.
        /// </summary>
        private TzNetClient TZ_CI => _sqlHelper.TZ_CI;

        public ObbenixSqlConnection(TzSQLHelper sqlHelper, string appName, IxtaVik.ObbenixDB db, bool clearPool, bool withTransaction, bool withLock, bool licenseCheck)
        {
            _sqlHelper = sqlHelper;
            _appName = appName;
            DB = db;
            ClearPool = clearPool;
            WithLock = withLock;
            _withTransaction = withTransaction;
            _licenseCheck = licenseCheck;
            // The client ID string names the transaction, both when it begins and when it is
            // rolled back.
            _transactionName = TZ_CI.IDString;
        }

        public SqlConnection OpenConnection(out string message)
        {
            message = null;

            // A new connection string is built for each open, using the server's settings.
            SqlConnection connection = new SqlConnection(GenerateConnectionString(DB, _appName, TZ_CI.Server.Settings));
            try
            {
                connection.Open();
                return connection;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                TzServer.LogMessage(null, $"{TZ_CI.IDString} Connect failed for command '{TZ_CI.Cmd}' message: '{message}'", 1);
                TzServer.LogException(null, ex, false);
                // On failure the connection is disposed and any held lock is released. The later
                // DBUnlock in Init then finds _dbLocker null and does nothing.
                connection?.Dispose();
                DBUnlock();
                return null;
            }
        }

        public static string GenerateConnectionString(IxtaVik.ObbenixDB db, string appName = null, IxtaVik.IServerSettings settings = null)
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            // Falls back to a fixed application name when none is given.
            csb.ApplicationName = appName ?? "OBBENIX Server";
            csb.DataSource = db.Instance;
            csb.InitialCatalog = db.Database;
            // SSPI uses Windows integrated security; otherwise the stored login and password are
            // used.
            if (db.SSPI)
            {
                csb.IntegratedSecurity = true;
            }
            else
            {
                csb.UserID = db.Login;
                csb.Password = db.Password;
            }

            if (settings == null)
            {
                // Default settings supply the pool and retry values when the caller passes none.
                settings = new IxtaVik.TzServerSettings();
            }

            csb.MaxPoolSize = settings.SqlMaxPoolSize;
            csb.ConnectRetryCount = settings.SqlConnectRetryCount;
            csb.ConnectRetryInterval = settings.SqlConnectRetryInterval;
            csb.Pooling = settings.SqlPooling;
            // Multiple active result sets are enabled on every connection.
            csb.MultipleActiveResultSets = true;

            return csb.ToString();
        }

        public bool CheckConnection()
        {
            if (SqlConnection == null)
            {
                return true;
            }

            // A connection in any state other than Open is reopened; an exception is logged and
            // reported as false.
            try
            {
                //check if connection hasn't dropped
                if ((SqlConnection as SqlConnection).State != ConnectionState.Open)
                {
                    (SqlConnection as SqlConnection).Open();
                }
            }
            catch (Exception ex)
            {
                TzServer.LogException("CheckConnection", ex);
                return false;
            }

            return true;
        }

        public bool CloseConnection()
        {
            if (SqlConnection == null)
            {
                return true;
            }

            // Closes the connection unless it is already closed, optionally clears its pool, then
            // disposes it. If an exception occurs, SqlConnection stays set and false is returned.
            try
            {
                //close the connection if it is open
                if ((SqlConnection as SqlConnection).State != ConnectionState.Closed)
                {
                    (SqlConnection as SqlConnection).Close();
                }

                if (ClearPool)
                {
                    SqlConnection.ClearPool(SqlConnection as SqlConnection);
                }

                //destroy the connection
                ((SqlConnection)SqlConnection).Dispose();
                SqlConnection = null;
            }
            catch (Exception ex)
            {
                TzServer.LogException("CloseConnection", ex);
                return false;
            }

            return true;
        }

        public SqlTransaction BeginTransaction()
        {
            SqlTransaction sqlTransaction = null;
            try
            {
                // Begins a ReadUncommitted transaction on the open connection. Any exception is
                // logged and null is returned, which Init turns into BeginTransactionError.
                sqlTransaction = (SqlConnection as SqlConnection).BeginTransaction(IsolationLevel.ReadUncommitted, _transactionName);
            }
            catch (Exception ex)
            {
                TzServer.LogException("BeginTransaction", ex);
            }

            return sqlTransaction;
        }

        public bool RollbackTransaction(TzCommandError err)
        {
            if (SqlTransaction == null)
            {
                return true;
            }

            try
            {
                // For ConnectionLost, the Rollback call is skipped and the transaction is only
                // disposed.
                if (err != IxtaVik.TzCommandError.ConnectionLost)
                {
                    (SqlTransaction as SqlTransaction).Rollback(_transactionName);
                }

                ((SqlTransaction)SqlTransaction).Dispose();
                SqlTransaction = null;
            }
            catch (Exception ex)
            {
                TzServer.LogException("RollbackTransaction", ex);
                return false;
            }

            return true;
        }

        public bool CommitTransaction()
        {
            if (SqlTransaction == null)
            {
                return true;
            }


            // The transaction is committed and then disposed. An exception skips the dispose,
            // leaves SqlTransaction set and returns false.
            try
            {
                (SqlTransaction as SqlTransaction).Commit();

                ((SqlTransaction)SqlTransaction).Dispose();
                SqlTransaction = null;
            }
            catch (Exception ex)
            {
                TzServer.LogException("CommitTransaction", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A lockDelay of 0 or less skips locking entirely, and Init goes straight to opening the
        /// connection.
        /// </summary>
        public TzCommandError Init(int lockDelay, out string message)
        {
            message = null;

            if (lockDelay > 0)
            {
                CmdLockInfo _cmdLockInfo = null;
                bool _queryExecuteLockTraceInfo = false;
                int _waitLockDelay = 0;
                try
                {
                    while (true)
                    {
                        // The wait limit grows by lockDelay on each pass, measured from the
                        // locker's Time. For example, a lockDelay of 5 gives DBLock limits of 5,
                        // then 10, then 15 seconds.
                        _waitLockDelay += lockDelay;
                        if (DBLock(_waitLockDelay, out DBLocker dbLocker, out bool isDeadlock))
                        {
                            break;
                        }

                        // A detected cross-wait ends Init at once instead of retrying.
                        if (isDeadlock)
                        {
                            TzServer.LogMessage(null, $"{TZ_CI.IDString} Deadlock for command '{TZ_CI.Cmd}'. [{dbLocker}]", 1);
                            return IxtaVik.TzCommandError.ConnectionLockDeadlock;
                        }

                        TzServer.LogMessage(null, $"{TZ_CI.IDString} The command '{TZ_CI.Cmd}' is locked. [{dbLocker}]", 1);
                        // The lock is converted into an info snapshot for reporting to the client.
                        if (dbLocker != null)
                        {
                            _cmdLockInfo = new DBLocker(TZ_CI, dbLocker).ToInfo();
                        }

                        if (!TZ_CI.IsRunning || TZ_CI.IsAborted)
                        {
                            return IxtaVik.TzCommandError.AbortError;
                        }

                        if (IxtaVik.TzTypesSettings.isDebugMode)
                        {
                            TZ_CI.SendMessage(string.Format("The command '{0}' is locked. [{1}]", TZ_CI.Cmd, _cmdLockInfo.ToString("; ")), TzCommandError.None);
                        }

                        // These two commands do not wait: a lock ends them at once with
                        // SqlCommunicationLocked, and the lock info is attached when there is any.
                        if (TZ_CI.Cmd == TzCommand.SqlComunicationCheck || TZ_CI.Cmd == TzCommand.GetLockUser)
                        {
                            if (_cmdLockInfo != null)
                            {
                                TZ_CI.AddOutTable(_cmdLockInfo.ToTable());
                            }

                            return IxtaVik.TzCommandError.SqlCommunicationLocked;
                        }

                        // Non-internal clients get a LockInfo query on every failed pass; the flag
                        // records whether the latest send succeeded.
                        if (_cmdLockInfo != null)
                        {
                            if (!TZ_CI.IsInternal)
                            {
                                using (var query = new TzQuery(TzCommand.LockInfo))
                                {
                                    query.QueryType = TzQueryType.Info;
                                    query.DS.Tables.Add(_cmdLockInfo.ToTable());
                                    query.Result = TzCommandError.None;
                                    _queryExecuteLockTraceInfo = TZ_CI.SendQuery(query);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // This runs on every exit from the loop, including a successful lock. If lock
                    // info was sent and the client is still running, a final LockInfo query with
                    // an AbortError result follows.
                    if (_queryExecuteLockTraceInfo && TZ_CI.IsRunning)
                    {
                        using (var query = new TzQuery(TzCommand.LockInfo))
                        {
                            query.QueryType = TzQueryType.Info;
                            query.DS.Tables.Add(_cmdLockInfo.ToTable());
                            query.Result = TzCommandError.AbortError;
                            TZ_CI.SendQuery(query);
                        }
                    }
                }
            }

            // The connection is opened only after the lock step has succeeded or been skipped.
            SqlConnection sqlConnection = OpenConnection(out message);
            if (sqlConnection == null)
            {
                DBUnlock();
                return IxtaVik.TzCommandError.OpenConnectionError;
            }

            SqlConnection = sqlConnection;

            if (_withTransaction)
            {
                // A null transaction releases the lock and fails Init, but SqlConnection is left
                // assigned.
                SqlTransaction sqlTransaction = BeginTransaction();
                if (sqlTransaction == null)
                {
                    DBUnlock();
                    return IxtaVik.TzCommandError.BeginTransactionError;
                }

                SqlTransaction = sqlTransaction;
            }

            // The manager receives this object as its connection provider.
            DBM = new IxtaVik.TzDBManager(TZ_CI, false, this);
            // Turns off the manager's license check and its automatic reset when licenseCheck was
            // false.
            if (!_licenseCheck)
            {
                DBM.CheckLicense = false;
                DBM.AutoResetCheckLicense = false;
            }

            return IxtaVik.TzCommandError.None;
        }

        /// <summary>
        /// The incoming err decides between commit and rollback. Later failures replace err only
        /// when it is still None, except a commit failure, which always replaces it.
        /// </summary>
        public TzCommandError Done(TzCommandError err, bool clearPool = false)
        {

            try
            {
                // The non-short-circuit | evaluates both operands; either one forces the pool to
                // be cleared on close.
                if (TZ_CI.IsAborted | clearPool)
                {
                    ClearPool = true;
                }

                if (SqlConnection != null)
                {
                    // A failed connection check turns success into ConnectionValidationFailed,
                    // which sends the transaction down the rollback branch.
                    if (!CheckConnection() && err == IxtaVik.TzCommandError.None)
                    {
                        err = IxtaVik.TzCommandError.ConnectionValidationFailed;
                    }

                    if (SqlTransaction != null)
                    {
                        if (err != IxtaVik.TzCommandError.None)
                        {
                            if (!RollbackTransaction(err) && err == IxtaVik.TzCommandError.None)
                            {
                                err = IxtaVik.TzCommandError.RollbackTransactionError;
                            }
                        }
                        else
                        {
                            if (!CommitTransaction())
                            {
                                err = IxtaVik.TzCommandError.CommitTransactionError;
                            }
                        }

                        // Cleared whatever the outcome, so a failed commit or rollback is not
                        // retried.
                        SqlTransaction = null;
                    }

                    if (!CloseConnection() && err == IxtaVik.TzCommandError.None)
                    {
                        err = IxtaVik.TzCommandError.CloseConnectionError;
                    }

                    SqlConnection = null;
                }
            }
            catch (Exception)
            {
                // Any exception discards err and returns UnknownError; the finally block still
                // releases the lock.
                return IxtaVik.TzCommandError.UnknownError;
            }
            finally
            {
                DBUnlock();
            }

            return err;
        }

        /// <summary>
        /// Returns true when the lock is taken or not needed. It returns false on abort, on an
        /// expired wait (setting Ellapsed), or on a detected cross-wait (setting isDeadlock).
        /// </summary>
        private bool DBLock(int waitLockDelay, out DBLocker dbLocker, out bool isDeadlock)
        {
            isDeadlock = false;
            // An empty DB.ID marks the master database, whose lock aborts other SQL clients below.
            bool isMasterDB = string.IsNullOrEmpty(DB.ID);

            dbLocker = null;

            while (true)
            {
                if (!TZ_CI.IsRunning || TZ_CI.IsAborted)
                {
                    return false;
                }

                // Once an earlier pass has found another holder's lock, this waits on its handle
                // in 100 ms slices, checking for abort and for the time limit.
                if (dbLocker?.WaitHandle != null)
                {
                    while (!dbLocker.WaitHandle.WaitOne(100))
                    {
                        if (!TZ_CI.IsRunning || TZ_CI.IsAborted)
                        {
                            return false;
                        }

                        if (waitLockDelay > 0)
                        {
                            // Example: with waitLockDelay 10 and a locker whose Time is 12 seconds
                            // old, Ellapsed is set and false is returned; Init then retries with a
                            // limit of 20.
                            if (DateTime.Now.Subtract(dbLocker.Time).TotalSeconds >= waitLockDelay)
                            {
                                dbLocker.Ellapsed = true;
                                return false;
                            }
                        }
                    }
                }

                // If the shared monitor cannot be entered within 100 ms, the outer loop simply
                // tries again.
                if (Monitor.TryEnter(DBLocker.SyncRoot, 100))
                {
                    try
                    {
                        // Looks up the locker for a null ID without creating one. If it is locked,
                        // it is kept as dbLocker, and it counts as acquired when its LockID
                        // matches this helper or ignoreStrongLock is set.
                        DBLocker DBLocker = DBLocker.GetLockerOrCreate(TZ_CI, null, false);
                        if (DBLocker != null && DBLocker.IsLocked)
                        {
                            dbLocker = DBLocker;
                            if (DBLocker.LockID == _sqlHelper.ID || _sqlHelper.ignoreStrongLock)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            // Otherwise fetches or creates the locker for this database.
                            dbLocker = DBLocker.GetLockerOrCreate(TZ_CI, DB.ID, true);
                        }

                        // Without WithLock, true is returned before Lock is called. _dbLocker then
                        // stays null, and the master-database abort below is skipped.
                        if (!WithLock)
                        {
                            return true;
                        }

                        if (dbLocker.IsLocked)
                        {
                            // A lock already held by this same client counts as acquired, so the
                            // lock is re-entrant per client.
                            if (TZ_CI == dbLocker.TZ_CI)
                            {
                                return true;
                            }

                            // Collects the lock-using connections of the holder's client and of
                            // this client.
                            var allReversedConnections = dbLocker.TZ_CI.ExecuteThreadSafety((x) => x.SqlHelpers.SelectMany((i) => i.GetObbenixConnections()).Where((i) => i.WithLock).ToArray());
                            var allMyConnections = TZ_CI.ExecuteThreadSafety((x) => x.SqlHelpers.SelectMany((i) => i.GetObbenixConnections()).Where((i) => i.WithLock).ToArray());

                            // A cross-wait is considered only when both clients have more than one
                            // lock-using connection.
                            if (allReversedConnections.Length > 1 && allMyConnections.Length > 1)
                            {
                                // waitDb is the first database the holder has not opened yet;
                                // lockedDb is the first database this client has not opened yet.
                                string waitDb = allReversedConnections.Where((i) => i.SqlConnection == null).Select((i) => i.DB.ID).FirstOrDefault();
                                string lockedDb = allMyConnections.Where((i) => i.SqlConnection == null).Select((i) => i.DB.ID).FirstOrDefault();

                                if (waitDb != null && lockedDb != null)
                                {
                                    string[] waitDBs = allReversedConnections.Where((i) => i.SqlConnection != null).Select((i) => i.DB.ID).ToArray();
                                    string[] lockedDBs = allMyConnections.Where((i) => i.SqlConnection != null).Select((i) => i.DB.ID).ToArray();

                                    // Example: this client has DB1 open and DB2 pending, and the
                                    // holder has DB2 open and DB1 pending. Each then has what the
                                    // other waits for, so isDeadlock is set.
                                    if (waitDBs.Contains(lockedDb) && lockedDBs.Contains(waitDb))
                                    {
                                        isDeadlock = true;

                                        return false;
                                    }
                                }
                            }


                            // The finally block releases the monitor, and the next pass waits on
                            // the holder's handle.
                            continue;
                        }

                        // Records the helper ID, the client and the master flag on the locker, and
                        // keeps the locker for DBUnlock.
                        dbLocker.Lock(_sqlHelper.ID, TZ_CI, isMasterDB);
                        _dbLocker = dbLocker;
                    }
                    finally
                    {
                        Monitor.Exit(DBLocker.SyncRoot);
                    }

                    break;
                }
            }

            if (isMasterDB)
            {
                // Every other client that is processing a command whose attribute marks it as a
                // SQL connection is aborted.
                foreach (INetClient tz in TZ_CI.Server.GetAllClients())
                {
                    TzCommandAttribute cmdAttribute = TzAttributProvider.GetCommandAttribute(tz.Cmd);

                    if (tz != TZ_CI && tz.IsProcessing && cmdAttribute.IsSqlConnection)
                    {
                        TzServer.LogMessage(null, $"{TZ_CI.IDString} => {tz.IDString} '{tz.Cmd}' Abort", 1);
                        tz.Abort();
                    }
                }
            }

            return true;
        }

        private void DBUnlock()
        {
            if (_dbLocker != null)
            {
                _dbLocker.UnLock();
                _dbLocker = null;
            }
        }
    }
}

/*
 * Runs deferred methods and nested queries for a connected client and sends it notifications,
 * messages and requests that wait for an answer. It also implements the query-manager entry points
 * (callback, blocking and task based) and the SQL instance and database lookups. Nested queries
 * run on child clients that copy this client's session through CopyFrom and forward everything
 * they send to this client through Parent. Idle children are kept in ChildNetClients and reused or
 * closed later; that list and each child's close-pending flag are guarded by m_syncClose. Query
 * datasets are kept alive by switching AutoDisposingDS off and are disposed once the callback that
 * needs them has run.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;

using IxtaVik;
using System.Linq;
using JalraRex.MasterDB;
using Obbenix.Fa.BuildingBlocks.Application.Net;
using Microsoft.Extensions.Logging;
using System.Data;
using JalraRex.Net;
using JalraRex.Utils;
using JalraRex.Data;

namespace JalraRex {
    public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager {

        #region TzNetClient

        /// <summary>
        /// Drains m_queueMethods, calling each item's method with cmdErr and the item's own state.
        /// The loop re-checks Count every pass, so items queued while it runs are also processed.
        /// CommandScopeParameters is cleared when the loop ends, whichever way it ends.
        /// </summary>
        public void ProcessQueueMethods(TzCommandError cmdErr) {
            while (m_queueMethods.Count > 0) {

                if (!m_running) {
                    TzServer.LogMessage(null, "Queue methods are cleaned");
                    // When the client has stopped, the queue is swapped for a new empty
                    // collection, so the remaining items are dropped without ever being called.
                    m_queueMethods = new BlockingCollection<QueueMethodItem>();
                    break;
                }

                // TryTake can fail if another thread took the item between the Count check and
                // here. In that case nothing runs and the loop checks Count again.
                if (m_queueMethods.TryTake(out QueueMethodItem queueMethodItem)) {
                    queueMethodItem.method(cmdErr, queueMethodItem.state);
                }
            }
            CommandScopeParameters.Clear();
        }

        /// <summary>
        /// Gives a child client the parent's login, client, fiscal year, language and access state,
        /// so queries run on the child act as the same session. ClientGUID is set before
        /// FiscalYearID because the FiscalYearID setter filters cached fiscal years by ClientGUID.
        /// SAR is rebuilt from its string form into a new SaR. CurrentView becomes a snapshot, or
        /// null when the parent has none.
        /// </summary>
        private void CopyFrom(TzNetClient TZ_CI) {
            IsLogined = TZ_CI.IsLogined;
            LoginTime = TZ_CI.LoginTime;
            IsSysLogin = TZ_CI.IsSysLogin;
            AppID = TZ_CI.AppID;
            Login = TZ_CI.Login;
            UserName = TZ_CI.UserName;
            UserID = TZ_CI.UserID;
            ClientID = TZ_CI.ClientID;
            ClientGUID = TZ_CI.ClientGUID;
            FiscalYearID = TZ_CI.FiscalYearID;
            VatPeriodID = TZ_CI.VatPeriodID;
            LocLanguageID = TZ_CI.LocLanguageID;
            NextFiscalYearID = TZ_CI.NextFiscalYearID;
            PreviousFiscalYearID = TZ_CI.PreviousFiscalYearID;
            PrePreviousFiscalYearID = TZ_CI.PrePreviousFiscalYearID;
            RepLanguageID = TZ_CI.RepLanguageID;
            SAR = new SaR(TZ_CI.SAR.SarToString());
            m_clientRow = TZ_CI.m_clientRow;
            CurrentView = TZ_CI.CurrentView?.CreateSnapshot();

        }


        /// <summary>
        /// Runs childQuery on a child client and passes the result to callback. When this client is
        /// stopped or aborted, the query is cancelled and handed to callback at once, then
        /// disposed. The child is still marked to close, so a child taken from the pool goes back
        /// to it. Otherwise the child's completion calls callback and then marks the child to
        /// close, which lets GetChildNetClient reuse it.
        /// </summary>
        private void ProcessChildQuery(TzQuery childQuery, Action<TzQuery> callback) {
            if (childQuery == null) throw new ArgumentNullException(nameof(childQuery));
            Action<TzQuery> complete = (q) => {
                callback?.Invoke(q);
                childQuery.Dispose();
            };
            TzServer.LogMessage("", $"{IDString} cmd: {childQuery.Cmd}");
            TzNetClient childNetClient = GetChildNetClient();
            using (childQuery) {
                if (!IsRunning || m_isAborted) {
                    childQuery.Cancel();
                    complete(childQuery);
                    childNetClient.MarkToClose(this);
                    return;
                }
                // With Parent set, the child's SendQuery forwards every outgoing query to this
                // client instead of sending it itself.
                childNetClient.Parent = this;
                childNetClient.QueryManager.QueryWithCallback(null, childQuery, (query) => {
                    TzServer.LogMessage("", $"{IDString} CMD: {childQuery.Cmd} child: {childNetClient.IDString}");
                    callback?.Invoke(query);
                    childNetClient.MarkToClose(this);
                }, TzQueryExecuteOptions.Default);
            }
        }

        /// <summary>
        /// Under m_syncClose, takes the first child whose close is pending and cancels its close
        /// timer. If no such child exists, it asks the server for a new client, flags it as a child
        /// and adds it to ChildNetClients. CopyFrom runs after the lock is released, so a reused
        /// child always gets the parent's current session, not the one it had before.
        /// </summary>
        TzNetClient GetChildNetClient() {
            TzServer.LogMessage("", IDString + " GetChildNetClient... ", 1, 1);
            TzNetClient childNetClient = null;
            lock (m_syncClose) {
                TzServer.LogMessage("", IDString + " GetChildNetClient [lock] ", 1, 1);
                childNetClient = ChildNetClients.Find(x => x.m_isClosePending);
                if (childNetClient == null) {
                    childNetClient = Server.CreateNetClient() as TzNetClient;
                    TzServer.LogMessage("", IDString + " NEW child: " + childNetClient.IDString, 1, 1);
                    childNetClient.IsChild = true;
                    ChildNetClients.Add(childNetClient);
                } else {
                    TzServer.LogMessage("", IDString + " USE child: " + childNetClient.IDString, 1, 1);
                    childNetClient.UnmarkToClose();
                }
            }
            childNetClient.CopyFrom(this);
            return childNetClient;
        }

        /// <summary>
        /// Locks m_syncClose again although ClosePending already holds it. C# locks are re-entrant,
        /// so the same thread does not block here.
        /// </summary>
        private void RemoveChildClient(TzNetClient childClient) {
            TzServer.LogMessage("", IDString + " RemoveChildClient... child: " + childClient.IDString, 1, 1);
            lock (m_syncClose) {
                TzServer.LogMessage("", IDString + " RemoveChildClient [lock] child: " + childClient.IDString, 1, 1);
                ChildNetClients.Remove(childClient);
            }
        }

        /// <summary>
        /// Does nothing if a close is already pending, so a running timer is never replaced.
        /// Otherwise it sets the flag and creates a TimerEx bound to ClosePending, passing the
        /// parent as its state. Until that timer fires, GetChildNetClient may take this child back.
        /// </summary>
        void MarkToClose(TzNetClient parent) {
            TzServer.LogMessage("", IDString + " MarkToClose... ", 1, 1);
            lock (m_syncClose) {
                TzServer.LogMessage("", IDString + " MarkToClose [lock] ", 1, 1);
                if (m_isClosePending) return;
                m_isClosePending = true;
                TzServer.LogMessage("", IDString + " MarkToClose timer started. ", 1, 1);
                m_closeTimer = new TimerEx(ClosePending, 15 * 1000, 0, parent);

            }
        }

        /// <summary>
        /// Clears the pending flag and disposes any timer, so a child taken back for a new query is
        /// not closed while it works.
        /// </summary>
        void UnmarkToClose() {
            TzServer.LogMessage("", IDString + " UnmarkToClose... ", 1, 1);
            lock (m_syncClose) {
                TzServer.LogMessage("", IDString + " UnmarkToClose [lock] ", 1, 1);
                m_isClosePending = false;
                if (m_closeTimer != null) {
                    m_closeTimer.Dispose();
                    m_closeTimer = null;
                }
            }
        }

        /// <summary>
        /// Takes the parent's lock before the child's, the same order as GetChildNetClient, which
        /// holds the parent's lock while it calls UnmarkToClose on a child. The timer is disposed
        /// whether or not the close goes ahead.
        /// </summary>
        void ClosePending(object state) {
            TzServer.LogMessage("", IDString + " ClosePending... ", 1, 1);
            TzNetClient parent = (TzNetClient)state;
            lock (parent.m_syncClose)
            lock (m_syncClose) {
                TzServer.LogMessage("", IDString + " ClosePending [lock] ", 1, 1);
                if (m_closeTimer != null) {
                    m_closeTimer.Dispose();
                    m_closeTimer = null;
                }
                // If the child was reused between the timer firing and this lock, the flag is now
                // false and the child stays open and listed.
                if (!m_isClosePending) return;
                parent.RemoveChildClient(this);
            }
            TzServer.LogMessage(null, IDString + " TZ_CI close - ClosePending", 1, 1);
            // Close runs after both locks are released, once the child is no longer in the
            // parent's list.
            Close();
        }

        /// <summary>
        /// Also sets the flag on the parent, one level up only, because a child runs on the
        /// parent's copied settings.
        /// </summary>
        private void SetSettingsChanged(bool changed = true) {
            _IsSettingsChanged = changed;
            if (Parent != null) {
                TzNetClient tzNetClient = Parent as TzNetClient;
                tzNetClient._IsSettingsChanged = changed;
            }
        }

        #endregion

        #region Query Methods

        /// <summary>
        /// Looks up the registered item of the current outgoing query by its CmdGUID and returns
        /// its token. CancellationToken.None is returned when no item is registered.
        /// </summary>
        public CancellationToken GetCancellationToken() {
            Guid guid = sendQuery.CmdGUID;
            TzQueryItem item = m_queryManager.GetQueryItem(guid);
            return item?.Token ?? CancellationToken.None;
        }

        /// <summary>
        /// Waits in steps of wait until timeout has passed and stops early on cancellation or
        /// abort; cancellation is checked first. The default wait is new TimeSpan(100), which is
        /// 100 ticks, or 10 microseconds. Each check comes only after a sleep, so a stop is noticed
        /// within one step.
        /// </summary>
        public TzCommandError Sleep(TimeSpan timeout, TimeSpan wait = default(TimeSpan)) {
            CancellationToken token = GetCancellationToken();
            if (wait == default(TimeSpan)) wait = new TimeSpan(100);
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            while (stopwatch.Elapsed < timeout) {
                Thread.Sleep(wait);
                if (token.IsCancellationRequested) return TzCommandError.Cancelled;
                if (IsAborted) return TzCommandError.Aborted;
            }
            return TzCommandError.Ok;
        }

        /// <summary>
        /// Sends this client's access table as a notification. Returns false without sending when
        /// the client is not logged in or not connected.
        /// </summary>
        public bool SendSar() {
            if (!IsLogined || !IsConnected) return false;
            using (TzQuery sendQuery = CreateQuery()) {
                sendQuery.Cmd = TzCommand.SARUpdate;
                sendQuery.QueryType = TzQueryType.Notify;
                sendQuery.Result = TzCommandError.Ok;
                sendQuery.DS.Tables.Add(GetSarTable());
                return SendQuery(sendQuery);
            }
        }
        public void SendGlobalClients(INetClient TZ_CI) {
            using (TzQuery sendQuery = CreateQuery()) {

                sendQuery.Cmd = TzCommand.ClientsGlobalRefresh;
                sendQuery.QueryType = TzQueryType.Notify;
                // Result is Ok when the client passed in is this one and Unprocessed otherwise, so
                // the receiver can tell whether the refresh is about itself.
                sendQuery.Result = TZ_CI == this ? TzCommandError.Ok : TzCommandError.Unprocessed;

                SendQuery(sendQuery);
            }
        }

        /// <summary>
        /// The clearing is queued, not sent now. It runs when ProcessQueueMethods drains the queue
        /// and is sent only if that pass gets Ok. The two flags are captured when the method is
        /// queued and sent as a one-row "Settings" table.
        /// </summary>
        public void QueueClearClientCache(bool clearBalance = true, bool clearVat = false) {
            QueueMethod((err, x) => {
                if (err == TzCommandError.Ok) {
                    using (TzQuery sendQuery = new TzQuery(TzCommand.ClientCacheClear)) {
                        sendQuery.QueryType = TzQueryType.Notify;
                        DataTable table = sendQuery.DS.Tables.Add("Settings");
                        table.Columns.Add("clearBalance", typeof(bool));
                        table.Columns.Add("clearVat", typeof(bool));
                        table.Rows.Add(clearBalance, clearVat);
                        TZ_CI.SendQuery(sendQuery);
                    }
                }
            });
        }

        #endregion



        #region INetClient members

        /// <summary>
        /// SendQuery raises SystemQueryProcessed for Notify queries and QueryProcessed for all
        /// other query types.
        /// </summary>
        public event QueryEventHandler QueryProcessed;
        public event QueryEventHandler SystemQueryProcessed;

        public IServer Server { get; private set; }

        public ILogger Logger { get; private set; }

        public bool IsAlive {
            get {
                return m_isAlive && m_running;
            }
        }

        /// <summary>
        /// Both refer to whichever read or send query is current. AddErrorMessage and AddMessage
        /// write into ds_out unless given another set.
        /// </summary>
        public DataSet ds_in { get { return readQuery.DS; } }
        public DataSet ds_out { get { return sendQuery.DS; } }

        public int FiscalYearID {
            get => _fiscalYearId;

            set {
                // Setting -1 again does nothing, so an already empty fiscal-year row is not
                // rebuilt.
                if (_fiscalYearId == -1 && value == -1) return;
                _fiscalYearId = value;
                if (value == -1) {
                    _fiscalYearRow = new TzDataRow(TzTable.FiscalYear);
                } else {
                    // Searches only the cached fiscal years of this client, ordered by DateFrom,
                    // and takes the first one whose ID matches. An unknown ID leaves an empty
                    // FiscalYear row, just as -1 does.
                    var fys = TzSQLHelper.InternalClientCache.FiscalYears.Where(fy => fy[TzFiscalYearFrnFilter.ClientGuid].GuidValue == ClientGUID).OrderBy(fy => fy[TzFiscalYearFilter.DateFrom].DateValue);
                    _fiscalYearRow = fys.FirstOrDefault(fy => fy.ID == _fiscalYearId)??new TzDataRow(TzTable.FiscalYear);
                }
            }
        }

        public bool AllowMultipleConnections {
            get;
            set;
        }


        public bool IsInternal {
            get;
            private set;
        }

        public bool IsLogined {
            get; set;
        }

        public bool IsLoginedFromAPI => !TzTypesSettings.IsPelvaTorApplication(AppID);

        public bool IsProcessing {
            get {
                // Asks the query manager with Guid.Empty instead of a specific command GUID.
                return m_queryManager.IsProcessing(Guid.Empty);
            }
        }

        public bool IsSysLogin {
            get;
            internal set;
        }

        public bool IsChild {
            get;
            private set;
        }


        public TzCommand Cmd {
            get {
                // Undefined when no command info is set, so the property never throws for a client
                // with no current command.
                if (CmdInfo == null) return TzCommand.Undefined;
                return CmdInfo.cmd;
            }
        }

        public TzCommand PrevCmd {
            get;
            internal set;
        }

        public virtual string NetInfo {
            get {
                return "local";
            }
        }

        public string ClientName {
            get {
                return m_clientRow[TzClientFilter.Name].StringTrimValue;
            }
        }

        public INetClient Parent {
            get;
            private set;
        }

        /// <summary>
        /// The system login is always admin. Single throws unless exactly one account matches
        /// Login, compared without case. If the account's group is not found, the result is false.
        /// </summary>
        public bool IsAdminUser() {
            if (IsSysLogin) return true;
            UserAccount ua = sqlHelper.UserAccounts.Single(x => x.login.EqualNoCase(Login));
            var ug = sqlHelper.UserGroups.SingleOrDefault(x => x.name.EqualNoCase(ua.userGroupName));
            return ug != null && ug.IsAdmin;
        }

        public void DropUser(string message = null, bool force = false) {
            TzServer.LogMessage(null, $"Drop user: {IDString} IP: {NetInfo}\tUSER: {UserName}");

            // Only an external, live client is told why it is being dropped. IsLogined is cleared
            // before the message is sent, and the forced variant uses DropUserForce. In every case
            // the client is closed afterwards.
            if (!IsInternal && m_isAlive) {
                TzCommandError err = force ? TzCommandError.DropUserForce : TzCommandError.DropUser;
                if (string.IsNullOrEmpty(message)) {
                    message = TzLocalization.GetEnumText(err, false);
                }
                IsLogined = false;
                SendMessage(message, err);
            }

            if (TzTypesSettings.isDebugMode) {
                TzServer.LogMessage(null, IDString + " TZ_CI close - DropUser");
            }
            Close();
        }

        /// <summary>
        /// The error table is created on first use. The description column is added when a call
        /// first passes a description. Returns ServerError so callers can return its result
        /// directly.
        /// </summary>
        public TzCommandError AddErrorMessage(string msg, string description = null, DataSet ds = null) {
            TzServer.LogMessage(msg);

            // The error goes into the current outgoing answer unless another data set is given.
            if (ds == null) ds = ds_out;

            DataTable table = ds.Tables["ErrorMessage"];
            if (table == null) {
                table = ds.Tables.Add("ErrorMessage");
                table.Columns.Add("message", typeof(string));
            }
            // Rows added before the description column existed get DBNull in that column.
            if (description != null && !table.Columns.Contains("description")) {
                table.Columns.Add("description", typeof(string));
            }

            DataRow row = table.NewRow();
            row["message"] = msg;

            if (description != null) {
                row["description"] = description;
            }

            table.Rows.Add(row);

            return TzCommandError.ServerError;
        }

        /// <summary>One row of the answer's "Message" table (created on first use) per message.</summary>
        public void AddMessage(string caption, string msg, TzMessageResultType type) {
            DataTable table = ds_out.Tables["Message"];
            if (table == null) {
                table = ds_out.Tables.Add("Message");
                table.Columns.Add("caption", typeof(string));
                table.Columns.Add("msg", typeof(string));
                table.Columns.Add("type", typeof(int));
            }
            // The message type is stored as its int value.
            table.Rows.Add(caption, msg, (int)type);
        }

        public bool Access(TzAccessMethod method) {
            // A command without a command attribute is allowed for every method. Otherwise the
            // check uses the attribute's access area. CmdInfo must be set.
            TzCommandAttribute ra = TzAttributProvider.GetCommandAttribute(CmdInfo.cmd);
            if (ra == null) return true;
            return Access(ra.AccessArea, method);
        }

        public bool Access(TzAccessArea area, TzAccessMethod method) {
            // Records the area, its group, the access kind, the method and the result in
            // CmdInfo.accessInfo, so the outcome of the last check can be read after the call.
            CmdInfo.accessInfo.groupArea = SAR[area].GroupAccessArea;
            CmdInfo.accessInfo.sarKind = SAR[area].kind;
            CmdInfo.accessInfo.area = area;
            CmdInfo.accessInfo.method = method;
            CmdInfo.accessed = SAR.Access(area, method);
            return CmdInfo.accessed;
        }

        public void Abort() {
            Abort(TzCommand.Undefined, Guid.Empty);
        }

        public void Abort(TzQuery query) {
            Abort(query.Cmd, query.CmdGUID);
        }

        public void Start() {
            // A second Start throws, and m_running is set before OnStart.
            if (m_running) {
                throw (new Exception("TzNetClient allready started"));
            }

            m_running = true;
            OnStart();
        }

        public void Close() {
            if (TzTypesSettings.isDebugMode) {
                TzServer.LogMessage(null, IDString + " Close");
            }
            Done();
        }

        public TzQuery CreateQuery(TzCommand cmd = TzCommand.Undefined) {
            TzQuery query = new TzQuery(cmd);
            PrepareQuery(query);
            return query;
        }

        public void PrepareQuery(TzQuery query) {
            // Lowers the query's version only when the version agreed with this client is older.
            // For example, a client at 3 with QUERY_VERSION 5 gets version 3; otherwise the query
            // keeps its own version.
            if (m_queryVersion < TzQuery.QUERY_VERSION) query.Version = m_queryVersion;
            query.UseCompression = m_queryUseCompression;
        }

        public virtual bool SendQuery(TzQuery query) {
            // A child sends nothing itself; each query goes up through Parent until it reaches a
            // client that does.
            if (Parent != null) {
                return Parent.SendQuery(query);
            }

            if (!m_running || !m_isAlive) {
                TzServer.LogMessage(null, $"Can't send query NetClient running: {m_running}, IsAlive: {m_isAlive}");
                return false;
            }

            // An internal client raises no event but still returns true. AutoDisposingDS is kept
            // false while the handlers run, then restored to its value from before the call.
            if (!IsInternal) {
                bool handleDisposingDS = query.AutoDisposingDS;
                query.AutoDisposingDS = false;
                if (query.QueryType == TzQueryType.Notify) {
                    TzDelegateProvider.GenerateEvent(SystemQueryProcessed, query);
                } else {
                    TzDelegateProvider.GenerateEvent(QueryProcessed, query);
                }
                query.AutoDisposingDS = handleDisposingDS;
            }
            return true;
        }

        public bool SendMessage(string message, TzCommandError err = TzCommandError.Ok) {
            // Returns false without building a query when the client is not connected.
            if (!IsConnected) return false;
            using (TzQuery sendQuery = CreateQuery()) {
                sendQuery.Cmd = TzCommand.Message;
                sendQuery.QueryType = TzQueryType.Notify;
                sendQuery.Result = err;
                DataTable table = sendQuery.DS.Tables.Add("Message");
                table.Columns.Add("msg", typeof(string));
                DataRow row = table.NewRow();
                row["msg"] = message;
                table.Rows.Add(row);
                return SendQuery(sendQuery);
            }
        }


        /// <summary>
        /// Sends the query with the input box (its items as the "InputBox" table, the focused item
        /// marked, its files attached) and waits for the client's answer: the same table, as the
        /// answer's JSON object, read into the items. False when the query cannot be sent or no
        /// answer comes within the verify timeout.
        /// </summary>
        internal bool SendQueryInputBox(TzQuery query, TzInputBox inputBox, TzInputBoxItem focusItem, out TzCommandError error) {
            // The state is registered with its command id, and that id goes out in "CommandData"
            // so the client's answer can be matched to this state.
            ClientCommandState state = new ClientCommandState(query.Cmd, _clientCommmands);
            DataTable commandData = query.DS.Tables.Add("CommandData");
            commandData.Columns.Add("commandId", typeof(Guid));
            commandData.Rows.Add(state.Id);
            DataTable items = inputBox.ToDataTable();
            items.Columns.Add("focus", typeof(bool));
            // Focus flags are written by position, so ToDataTable must give one row per entry of
            // Items, in the same order. Only the entry whose Value is focusItem gets true.
            int index = 0;
            foreach (var item in inputBox.Items)
                items.Rows[index++]["focus"] = item.Value == focusItem;
            query.DS.Tables.Add(items);
            foreach (TzQueryAttachment attachment in inputBox.Attachments)
                query.Attachments.Add(attachment);
            query.QueryType = TzQueryType.Notify;
            if (!SendQuery(query)) {
                error = TzCommandError.ConnectionError;
                return false;
            }
            // Blocks the calling thread on the answer task for up to VerifyTimeout, and nothing
            // can cancel the wait. The answer is read into the input box by ReadAnswer.
            if (!state.CreateTask<DataTable>(inputBox.ReadAnswer, TzTypesSettings.VerifyTimeout, CancellationToken.None).GetAwaiter().GetResult()) {
                error = TzCommandError.CommandStateTimeoutExpired;
                return false;
            }
            error = TzCommandError.Ok;
            return true;
        }

        /// <summary>
        /// Sends the request as an object with a "CommandData" id table, then waits for the
        /// client's answer for up to timeout. The answer is passed to resultHandler. The result is
        /// ConnectionError when sending fails and CommandStateTimeoutExpired when no answer arrives
        /// in time.
        /// </summary>
        public async Task<TzCommandError> SendClientRequest<TRequest, TResult>(TzCommand command, TRequest request, int timeout, Action<TResult> resultHandler = null, CancellationToken cancellationToken = default) {

            ClientCommandState state = new ClientCommandState(command, _clientCommmands);

            using (TzQuery sendQuery = CreateQuery(command)) {
                DataTable table = sendQuery.DS.Tables.Add("CommandData");
                table.Columns.Add("commandId", typeof(Guid));
                table.Rows.Add(state.Id);
                sendQuery.AddObject(request);
                sendQuery.QueryType = TzQueryType.Notify;
                if (!SendQuery(sendQuery)) {
                    return TzCommandError.ConnectionError;
                }
                if (!await state.CreateTask(resultHandler, timeout, cancellationToken)) {
                    return TzCommandError.CommandStateTimeoutExpired;
                }
            }
            return TzCommandError.Ok;
        }

        public bool IsDisposed { get; private set; } = false;

        /// <summary>
        /// IsDisposed makes a second Dispose a no-op, so Close runs at most once through this path.
        /// </summary>
        public void Dispose() {
            if (IsDisposed) {
                return;
            }
            IsDisposed = true;

            if (TzTypesSettings.isDebugMode) {
                TzServer.LogMessage(null, IDString + " TZ_CI close - Dispose");
            }
            Close();
        }

        public bool LoginWindow() {
            throw new NotSupportedException();
        }

        public void Logout() {
            throw new NotSupportedException();
        }
        #endregion

        #region IQueryManager Members


        void IQueryManager.QueryWithCallback(ISynchronizeInvoke context, TzQuery sendQuery, Action<TzQuery> callback, TzQueryExecuteOptions options) {

            // Определяется кем удаляются данные
            bool handleSendQuery = sendQuery.AutoDisposingDS;
            // The caller's AutoDisposingDS is remembered and switched off, so the data stays alive
            // until the callback has used it.
            if (handleSendQuery) {
                sendQuery.AutoDisposingDS = false;
            }
            bool handleReadQuery = false;
            RegisterQuery(sendQuery, out sendQuery, (qi) => {
                // A null item means the query was not registered. If the caller's query was
                // auto-disposing, it is disposed now, and callback is never called.
                if (qi != null) {
                    sendQuery.AutoDisposingDS = false;
                    // Records whether the answer's data was set to dispose itself, so that can be
                    // done after the callback.
                    handleReadQuery = qi.ReadQuery.AutoDisposingDS;
                } else {
                    if (handleSendQuery) {
                        sendQuery.AutoDisposingDS = true;
                        sendQuery.DisposeIfNeeded();
                    }
                    return;
                }

                qi.Context = context;
                // The user callback runs first. Only then are the datasets that were meant to
                // auto-dispose disposed, so the callback always sees them intact.
                qi.Callback = (readQuery) => {
                    callback?.Invoke(readQuery);

                    if (handleSendQuery) {
                        sendQuery.AutoDisposingDS = true;
                        sendQuery.DisposeIfNeeded();
                    }
                    if (handleReadQuery) {
                        readQuery.AutoDisposingDS = true;
                        readQuery.DisposeIfNeeded();
                    }
                };
            });
        }

        TzCommandError IQueryManager.Query(TzQuery sendQuery) {
            // Blocking form: runs the query, keeps only its result code and disposes the answer.
            using (TzQuery readQuery = QueryManager.ProcessQuery(sendQuery)) {
                return readQuery.Result;
            }
        }

        /// <summary>
        /// Registers the query and waits on the item with withEvents and handler. The returned
        /// query's AutoDisposingDS is false during the wait and true afterwards, so the caller owns
        /// it and disposes it. When registration yields no query, null is returned.
        /// </summary>
        TzQuery IQueryManager.ProcessQuery(TzQuery readQuery, bool withEvents, NullEventHandler handler) {

            TzQuery sendQuery;
            TzQueryItem qi = RegisterQuery(readQuery, out sendQuery);
            if (sendQuery != null)
                sendQuery.AutoDisposingDS = false;
            if (qi != null) {
                qi.WaitResult(withEvents, handler);
            }
            if (sendQuery != null)
                sendQuery.AutoDisposingDS = true;
            return sendQuery;
        }

        Task<TzQuery> IQueryManager.TaskQuery(TzQuery sendQuery, TzQueryExecuteOptions options) {
            if (options == null) options = TzQueryExecuteOptions.Default;
            // The options' isAsync flag sets toChild. In the callback the answer's auto-dispose is
            // switched off, so the task result stays readable, and the sent query's is switched
            // back on.
            sendQuery.toChild = options.isAsync;
            sendQuery.AutoDisposingDS = false;
            QueryManualResetEvent queryMRE = new QueryManualResetEvent();
            Action<TzQuery> callback = (readQuery) => {
                readQuery.AutoDisposingDS = false;
                sendQuery.AutoDisposingDS = true;
                queryMRE.Query = readQuery;
                queryMRE.Set();
            };
            QueryManager.QueryWithCallback(null, sendQuery, callback, options);
            return queryMRE.AsTaskQuery();
        }
        #endregion

        #region TzSQLHelper Members

        public async Task<InstancesResult> GetSqlInstancesAsync(bool useCache, bool fastSearch, CancellationToken cancellationToken) {
            InstancesResult result = new InstancesResult();
            try {
                // The cache is used only when asked for and not empty. Otherwise the servers are
                // listed again and the cache is replaced under its lock.
                if (useCache && m_cacheInstances.Count > 0) {

                    lock (m_cacheInstances) {
                        result.Instances.AddRange(m_cacheInstances);
                    }

                } else {
                    using (TzSQLManager sqlManager = ServerServiceLocator.CreateSqlManager()) {
                        result.Instances.AddRange(await sqlManager.ListAvailableSQLServersAsync(fastSearch));
                    }

                    lock (m_cacheInstances) {
                        m_cacheInstances.Clear();
                        m_cacheInstances.AddRange(result.Instances);
                    }
                }
            } catch (Exception e) {
                result.Error = TzCommandError.ServerError;
                result.Message = e.Message;
            }
            return result;
        }

        public Task<DatabasesResult> GetSqlDatabasesAsync(ObbenixDB db, bool obbenixOnly, CancellationToken cancellationToken) {
            return GetSqlDatabasesAsync(db, obbenixOnly, false, cancellationToken);
        }

        public async Task<DatabasesResult> GetSqlDatabasesAsync(ObbenixDB db, bool obbenixOnly, bool excludeObbenix, CancellationToken cancellationToken) {
            DatabasesResult result = new DatabasesResult();
            try {
                using (TzSQLManager sqlManager = ServerServiceLocator.CreateSqlManager()) {
                    // ConnectAsync returns null on success and an error text otherwise. That text
                    // becomes the result message.
                    result.Message = await sqlManager.ConnectAsync(db.Instance, db.SSPI, db.Login, db.Password);
                    if (result.Message != null) {
                        result.Error = TzCommandError.ServerError;
                        return result;
                    }
                    result.Databases.AddRange(await sqlManager.ListInstalledDatabasesAsync(obbenixOnly, excludeObbenix));
                    // Brings the database cache in line with this instance: every database found
                    // is added, and cached entries not found on the server are removed. This is
                    // skipped when Obbenix databases are excluded, because the list would then be
                    // partial.
                    if (!excludeObbenix && sqlHelper != null && sqlHelper.dbCache != null) {
                        // The IDs already cached for this instance are collected without case.
                        // Every ID still left after the loop is removed from the cache.
                        HashSet<string> dbList = new HashSet<string>(sqlHelper.dbCache.GetDatabasesByInstance(db.Instance).Select(x => x.ID), StringComparer.OrdinalIgnoreCase);
                        foreach (string dataBase in result.Databases) {
                            // Copies db with only Database replaced, and its ID is the key
                            // compared against the cached set.
                            ObbenixDB tdb = new(db) {
                                Database = dataBase,
                            };
                            sqlHelper.dbCache.Add(tdb);
                            if (dbList.Contains(tdb.ID)) {
                                dbList.Remove(tdb.ID);
                            }
                        }
                        if (dbList.Count > 0) {
                            foreach (var item in dbList) {
                                sqlHelper.dbCache.Remove(item);
                            }
                        }
                    }
                    // The paths and the local flag are read from the same connection before it is
                    // closed.
                    result.DatabasePath = sqlManager.dbPath;
                    result.BackupPath = sqlManager.BackupDirectory;
                    result.IsLocal = sqlManager.isLocal;
                    await sqlManager.DisconnectAsync();
                }
            } catch (Exception e) {
                result.Error = TzCommandError.ServerError;
                result.Message = e.Message;
            }
            return result;
        }

        /// <summary>
        /// These interface members forward to the class's own database methods with fixed argument
        /// values.
        /// </summary>
        Task<CommandErrorMessage> IDBQueryManager.CheckDBAsync(ObbenixDB db) { return CheckDatabaseAsync(db, null, false, false, false, false, null, true); }

        Task<CommandErrorMessage> IDBQueryManager.CreateDBAsync(ObbenixDB db) { return DBCreateAsync(db, true); }

        Task<CommandErrorMessage> IDBQueryManager.DeleteDBAsync(ObbenixDB db) { return DBDeleteAsync(db, false); }

        Task<CommandErrorMessage> IDBQueryManager.CheckConnectionToDB(ObbenixDB db) => CheckConnectionDatabaseAsync(db);

        string IObbenixInstanceQueryManager.Instance => InstanceSettings.Name;

        /// <summary>
        /// This property and the four after it read the first configured database and fall back to
        /// the global TzTypesSettings values when none is configured. In that case their setters
        /// change nothing.
        /// </summary>
        string IObbenixInstanceQueryManager.SqlInstance {
            get {
                if (InstanceSettings.DBSettings.Databases.Count > 0) {
                    return InstanceSettings.DBSettings.Databases[0].Instance;
                }
                return TzTypesSettings.SqlInstance;
            }
            set {
                if (InstanceSettings.DBSettings.Databases.Count > 0) {
                    InstanceSettings.DBSettings.Databases[0].Instance = value;
                }
            }
        }

        string IObbenixInstanceQueryManager.DataBase {
            get {
                if (InstanceSettings.DBSettings.Databases.Count > 0) {
                    return InstanceSettings.DBSettings.Databases[0].Database;
                }
                return TzTypesSettings.DBName;
            }
            set {
                if (InstanceSettings.DBSettings.Databases.Count > 0) {
                    InstanceSettings.DBSettings.Databases[0].Database = value;
                }
            }
        }

        string IObbenixInstanceQueryManager.SqlLogin {
            get {
                if (InstanceSettings.DBSettings.Databases.Count > 0) {
                    return InstanceSettings.DBSettings.Databases[0].Login;
                }
                return TzTypesSettings.saUser;
            }
            set {
                if (InstanceSettings.DBSettings.Databases.Count > 0) {
                    InstanceSettings.DBSettings.Databases[0].Login = value;
                }
            }
        }

        string IObbenixInstanceQueryManager.SqlPassword {
            get {
                if (InstanceSettings.DBSettings.Databases.Count > 0) {
                    return InstanceSettings.DBSettings.Databases[0].Password;
                }
                return TzTypesSettings.saPassword;
            }
            set {
                if (InstanceSettings.DBSettings.Databases.Count > 0) {
                    InstanceSettings.DBSettings.Databases[0].Password = value;
                }
            }
        }

        bool IObbenixInstanceQueryManager.SqlSSPI {
            get {
                if (InstanceSettings.DBSettings.Databases.Count > 0) {
                    return InstanceSettings.DBSettings.Databases[0].SSPI;
                }
                return TzTypesSettings.useSSPI;
            }
            set {
                if (InstanceSettings.DBSettings.Databases.Count > 0) {
                    InstanceSettings.DBSettings.Databases[0].SSPI = value;
                }
            }
        }

        List<ObbenixInstance> IObbenixInstanceQueryManager.GetInstances() => ObbenixInstanceHelper.GetInstances();

        string IObbenixInstanceQueryManager.CheckInstanceName(string instanceName, out string msg) => ObbenixInstanceHelper.CheckInstanceName(instanceName, out msg);

        #endregion

        /// <summary>
        /// Always null; no info properties are provided.
        /// </summary>
        public Dictionary<string, object> InfoProperties => null;
    }
}

/*
 * Keeps a list of automation tasks saved as XML in a file, runs the due ones in the background and
 * pushes the task list to subscribed network clients. Start loads the file, adds the bank,
 * DMS-pending and update-check tasks when they are absent, removes any reconciliation task, then
 * starts the worker loop. Each pass of the loop picks pending tasks up to a processor-count limit
 * and hands each to ExecuteAsync. ExecuteAsync registers the run in dictTasks and runs the action
 * once per target client. It then logs the run through AutomationLogManager, saves the file and
 * notifies subscribers. SyncRoot guards the task list, automationClientsObj guards the
 * subscribers, and Stop replaces the shared cancellation source.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using JalraRex;
using IxtaVik;
using static IxtaVik.TzIxtaVikHelper;

namespace RenvaVex
{
    public class AutomationManager : IDisposable
    {
        /// <summary>
        /// Volatile because the worker loop reads it while Stop and Dispose clear it from other
        /// threads; clearing it ends the loop after its current wait.
        /// </summary>
        private volatile bool isRunning;
        private Thread workThread;
        private string filePath = IxtaVik.TzTypesSettings.TasksPath;
        private List<AutomationTask> _tasks = new List<AutomationTask>();
        private object SyncRoot = new object();
        private AutoResetEvent syncEvent = new AutoResetEvent(false);
        private TzServer server;
        /// <summary>
        /// Holds one entry per running task ID, from the start of ExecuteAsync until its cleanup.
        /// While an entry exists, a second start of that task returns at once and GetPendingTasks
        /// skips the task.
        /// </summary>
        private ConcurrentDictionary<Guid, TaskData> dictTasks = new ConcurrentDictionary<Guid, TaskData>();
        /// <summary>
        /// Caps how many runs the loop starts. For example, with 8 processors and 3 tasks
        /// executing, at most 5 more start in one pass.
        /// </summary>
        public static int ACTIVE_ACTION_COUNT = Environment.ProcessorCount;
        private int Period => (int)TimeSpan.FromMinutes(1).TotalMilliseconds;
        /// <summary>
        /// The manager-wide source. Runs and the loop's delay copy its token, so cancelling it
        /// reaches the runs that have already started.
        /// </summary>
        private CancellationTokenSource _cts = null;
        private CancellationToken _cancellationToken;
        private object automationClientsObj = new object();
        private List<TaskSubscriber> automationClients = new List<TaskSubscriber>();
        private bool withLog = true;
        // False while an existing tasks file could not be read, so no automatic save overwrites it.
        private bool canSave = true;

        /// <summary>
        /// Per-run state. The token is linked to the manager token, so either Stop or Dispose on
        /// the manager, or Cancel here, ends the run.
        /// </summary>
        public class TaskData : IDisposable
        {
            /// <summary>
            /// The net client given at construction; Abort aborts it when it is processing instead
            /// of cancelling the token.
            /// </summary>
            public readonly IxtaVik.INetClient TZ_CI;
            public readonly CancellationToken Token;
            private CancellationTokenSource _cts;
            public TaskData(IxtaVik.INetClient TZ_CI, CancellationToken cancellationToken)
            {
                this.TZ_CI = TZ_CI;
                _cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
                Token = _cts.Token;
            }
            /// <summary>
            /// Idempotent: the source is nulled after cancelling, so a second call does nothing.
            /// Dispose goes through here, so disposing also cancels.
            /// </summary>
            public void Cancel()
            {
                if (_cts != null)
                {
                    _cts.Cancel();
                    _cts.Dispose();
                    _cts = null;
                }
            }
            public void Dispose()
            {
                Cancel();
            }
        }

        public AutomationManager() : this(true) { }
        public AutomationManager(bool withLog)
        {
            this.withLog = withLog;
        }
        /// <summary>
        /// Returns the shared list itself rather than a copy, so changes made through it change the
        /// manager's state; the lock covers only the read of the reference. GetTasks returns a copy
        /// instead.
        /// </summary>
        public List<AutomationTask> Tasks
        {
            get
            {
                lock (SyncRoot)
                {
                    return _tasks;
                }
            }
        }

        /// <summary>
        /// Start, ExecuteAsync, DeleteTasks and LogTask all need the server, so only this
        /// constructor makes the manager runnable.
        /// </summary>
        public AutomationManager(TzServer server) : this(true)
        {
            this.server = server ?? throw new ArgumentNullException(nameof(server));
        }

        public IServiceScope CreateScope()
        {
            return ServerServiceLocator.CreateLegacyModuleScope();
        }
        /// <summary>
        /// Cancels the manager token. The finally block of ExecuteAsync checks this, so runs that
        /// end afterwards skip their cleanup.
        /// </summary>
        public void Dispose()
        {
            isRunning = false;
            if (_cts != null)
            {
                if (!_cancellationToken.IsCancellationRequested)
                    _cts.Cancel();
                _cts.Dispose();
                _cts = null;
            }
        }
        /// <summary>
        /// Builds one of the built-in tasks with a fresh ID. Start adds it when the file has no
        /// such task.
        /// </summary>
        public AutomationTask CreateSyncBankTask()
        {
            return new AutomationTask(new SyncBankSettings())
            {
                ID = Guid.NewGuid(),
                IsAllClients = true,
                Frequency = TaskFrequency.OnceInADay,
                Name = "Bank master data",
            };
        }
        public AutomationTask CreateCheckForUpdatesTask()
        {
            return new AutomationTask(new CheckForUpdatesSettings())
            {
                ID = Guid.NewGuid(),
                Frequency = TaskFrequency.Every30Minutes,
                Name = "Check for updates",
                AutoStart = true,
                IsHidden = true,
            };
        }
        public AutomationTask CreateDMSPendingDocumentsTask()
        {
            return new AutomationTask(new DMSPendingDocumentsSettings())
            {
                ID = Guid.NewGuid(),
                IsAllClients = false,
                Frequency = TaskFrequency.Every15Minutes,
                Name = "DMS pending documents",
                AutoStart = true,
                IsHidden = true,
            };
        }

        /// <summary>
        /// Keeps one subscription per client ID: a new Subscribe from the same client replaces the
        /// earlier one, so SingleOrDefault never sees two matches.
        /// </summary>
        public TaskSubscriber Subscribe(IxtaVik.INetClient TZ_CI, Guid id, IxtaVik.AutomationTaskType taskType)
        {
            TaskSubscriber ts = new TaskSubscriber(TZ_CI, id, taskType);
            lock (automationClientsObj)
            {
                var ts1 = automationClients.Where(t => t.NetClient.ID == TZ_CI.ID).SingleOrDefault();
                if (ts1 != null)
                    automationClients.Remove(ts1);
                automationClients.Add(ts);
            }
            return ts;
        }

        public void Unsubscribe(IxtaVik.INetClient TZ_CI)
        {
            lock (automationClientsObj)
            {
                var ts = automationClients.Where(t => t.NetClient.ID == TZ_CI.ID).SingleOrDefault();
                if (ts != null)
                    automationClients.Remove(ts);
            }
        }

        /// <summary>
        /// Requires the server. Order matters: the token must exist before the loop and the runs
        /// read it, and the file must be loaded before the built-in tasks are checked.
        /// </summary>
        public void Start()
        {
            if (server == null)
                throw new ArgumentNullException("server");

            _cts = new CancellationTokenSource();
            _cancellationToken = _cts.Token;

            // canSave is true when the file was read or does not exist. It is false when the file
            // exists but LoadTasks threw, so an unreadable file is not overwritten automatically.
            canSave = LoadFromFile(filePath) || !File.Exists(filePath);
            // Every task that runs every 30 minutes is forced to start automatically.
            foreach (var t in Tasks)
                if (t.Frequency == TaskFrequency.Every30Minutes)
                    t.AutoStart = true;

            bool modified = false;
            // A bank task counts only when it covers all clients; otherwise a second, all-clients
            // bank task is added.
            var syncBankTask = Tasks.Where(t => t.Settings is SyncBankSettings && t.IsAllClients).FirstOrDefault();
            if (syncBankTask == null)
            {
                var newBankTask = CreateSyncBankTask();
                Tasks.Add(newBankTask);
                modified = true;
            }
            var dmsPendingTask = Tasks.Where(t => t.Settings is DMSPendingDocumentsSettings).FirstOrDefault();
            if (dmsPendingTask == null)
            {
                var newDMSPendingTask = CreateDMSPendingDocumentsTask();
                Tasks.Add(newDMSPendingTask);
                modified = true;
            }
            else
            {
                // An existing DMS task keeps its ID and schedule, but these flags are reset on
                // every start.
                dmsPendingTask.AutoStart = true;
                dmsPendingTask.IsHidden = true;
                dmsPendingTask.IsAllClients = false;
            }
            var checkForUpdatesTask = Tasks.Where(t => t.Settings is CheckForUpdatesSettings).FirstOrDefault();
            if (checkForUpdatesTask == null)
            {
                var newCheckForUpdatesTask = CreateCheckForUpdatesTask();
                Tasks.Add(newCheckForUpdatesTask);
                modified = true;
            }
            else
            {
                checkForUpdatesTask.AutoStart = true;
                checkForUpdatesTask.IsHidden = true;
            }
            // Any reconciliation task is dropped from the list, and the drop is saved with the
            // other changes.
            var reconciliationSettingsTask = Tasks.Where(t => t.Settings is ReconciliationSettings).FirstOrDefault();
            if (reconciliationSettingsTask != null)
            {
                Tasks.Remove(reconciliationSettingsTask);
                modified = true;
            }
            // The file is rewritten only when a task was added or removed and an existing file
            // could be read.
            if (modified && canSave)
            {
                SaveToFile();
            }

            // The lambda is async, so the thread itself runs only until the loop's first
            // incomplete await. The loop then goes on on whichever thread resumes it.
            workThread = new Thread(async () => await ThreadMethodAsync());
            workThread.IsBackground = true;
            workThread.Name = "AutomationManagerThread";
            Obbenix.Fa.Legacy.Types.Shared.Services.ServiceLocator.RuntimePlatform.SetThreadSta(workThread);
            workThread.Start();
        }

        /// <summary>
        /// Ends the loop and cancels the running tasks. The wake-up and cancel come before the new
        /// source is set, so StartExecuteAsync calls made later get a token that is not cancelled.
        /// </summary>
        public void Stop()
        {
            isRunning = false;
            syncEvent?.Set();
            _cts?.Cancel();
            _cts = new CancellationTokenSource();
            _cancellationToken = _cts.Token;
        }

        /// <summary>
        /// With no subscriber, every task is written, hidden ones included. With a subscriber, only
        /// tasks of its type are kept; for a non-system login with a client name, only tasks that
        /// include that client are kept.
        /// </summary>
        public string SaveToXML(TaskSubscriber subscriber = null)
        {
            lock (SyncRoot)
            {
                var tasks = GetTasksCore(subscriber == null);
                if (subscriber != null)
                {
                    var clientName = subscriber.NetClient.ClientName;
                    tasks = tasks.Where(t => IActionSettingsHelper.IsType(t.Settings, subscriber.TaskType)).ToList();
                    if (!subscriber.NetClient.IsSysLogin && !string.IsNullOrWhiteSpace(subscriber.NetClient.ClientName))
                        tasks = tasks.Where(t => t.IsHaveClient(clientName)).ToList();
                }
                return AutomationHelper.SaveTasks(tasks);
            }
        }

        /// <summary>
        /// Replaces the whole list. If LoadTasks throws, the list is already empty.
        /// </summary>
        public void LoadFromXML(string tasks)
        {
            lock (SyncRoot)
            {
                _tasks.Clear();
                _tasks.AddRange(AutomationHelper.LoadTasks(tasks));
            }
        }

        public string SaveToFile()
        {
            return SaveToFile(filePath);
        }
        /// <summary>
        /// A successful write makes the file match the list, so automatic saves are allowed again
        /// from here on.
        /// </summary>
        public string SaveToFile(string filePath)
        {
            lock (SyncRoot)
            {
                var tasksXml = SaveToXML();
                File.WriteAllText(filePath, tasksXml, System.Text.Encoding.UTF8);
                canSave = true;
                return tasksXml;
            }
        }

        /// <summary>
        /// Returns false when the file is missing or cannot be parsed. The list is cleared before
        /// parsing, so after a parse failure it is empty.
        /// </summary>
        public bool LoadFromFile(string filePath)
        {
            if (!File.Exists(filePath))
                return false;
            lock (SyncRoot)
            {
                var tasksXml = File.ReadAllText(filePath);
                _tasks.Clear();
                try
                {
                    _tasks.AddRange(AutomationHelper.LoadTasks(tasksXml));
                }
                catch { return false; }
                // No run can be active right after loading, so an IsExecuting flag that was saved
                // as true is cleared.
                foreach (var t in Tasks)
                    t.IsExecuting = false;
            }

            return true;
        }
        /// <summary>
        /// An empty ID marks a new task and gets a fresh ID; any other ID replaces the task with
        /// that ID. The file is saved whatever canSave is, and subscribers are notified after the
        /// lock is released.
        /// </summary>
        public void EditTask(AutomationTask newTask)
        {
            lock (SyncRoot)
            {
                if (newTask.ID == Guid.Empty)
                    newTask.ID = Guid.NewGuid();
                else
                {
                    var exTask = Tasks.Where(t => t.ID == newTask.ID).SingleOrDefault();
                    if (exTask != null)
                        Tasks.Remove(exTask);
                }
                Tasks.Add(newTask);
                SaveToFile();
            }
            SendTasks();
        }
        /// <summary>
        /// Each task is matched by ID, and the log entries filed under its name are removed with
        /// it. The file is saved once after all the removals.
        /// </summary>
        public void DeleteTasks(List<AutomationTask> tasks)
        {
            lock (SyncRoot)
            {
                using (var scope = server.CreateScope())
                {
                    var logManager = scope.ServiceProvider.GetRequiredService<AutomationLogManager>();
                    foreach (var task in tasks)
                    {
                        var exTask = Tasks.Where(t => t.ID == task.ID).SingleOrDefault();
                        if (exTask != null)
                        {
                            logManager.RemoveLogEntries(task.Name);
                            Tasks.Remove(exTask);
                        }
                    }
                    SaveToFile();
                }
            }
            SendTasks();
        }

        public List<AutomationTask> GetTasks()
        {
            lock (SyncRoot)
            {
                return GetTasksCore();
            }
        }

        /// <summary>
        /// A task is pending when it starts automatically and is not manual, or when its
        /// ExecutionDate has passed. It must also not be executing and have no dictTasks entry.
        /// Earliest dates come first, so with a limited number of slots the oldest tasks run first.
        /// </summary>
        public List<AutomationTask> GetPendingTasks()
        {
            return GetTasks().Where(t => ((t.AutoStart && t.Frequency != TaskFrequency.Manual) || (t.ExecutionDate <= DateTime.Now)) && !t.IsExecuting &&
                    !dictTasks.ContainsKey(t.ID)).OrderBy(t => t.ExecutionDate).ToList();
        }

        public List<AutomationTask> GetExecutingTasks()
        {
            return GetTasks().Where(t => t.IsExecuting).OrderBy(t => t.ExecutionDate).ToList();
        }
        /// <summary>
        /// StartNew with a delegate that returns a Task gives an outer task that completes when
        /// ExecuteAsync returns its task, at its first incomplete await, not when the run ends. If
        /// the token is already cancelled, ExecuteAsync does not run.
        /// </summary>
        public Task StartExecuteAsync(IxtaVik.INetClient callerNetClient, AutomationTask task)
        {
            return Task.Factory.StartNew(() => ExecuteAsync(callerNetClient, task), _cancellationToken);
        }

        private async Task ExecuteAsync(IxtaVik.INetClient callerNetClient, AutomationTask task)
        {
            IxtaVik.INetClient TZ_CI = null;
            DateTime startTime = DateTime.Now;
            string fileSettings = null;
            IAutomationAction action = null;
            var multipleClients = false;
            TaskData data = null;
            // The manager token is read once so a later Stop, which swaps the field, still ends
            // this run; after TryAdd the run follows its own linked token so Abort reaches it.
            CancellationToken _cancellationToken = this._cancellationToken;
            try
            {
                data = new TaskData(TZ_CI, _cancellationToken);
                // A second start of a task that is already running returns here and leaves the
                // first run's entry alone.
                if (!dictTasks.TryAdd(task.ID, data))
                {
                    data.Dispose();
                    data = null;
                    return;
                }
                _cancellationToken = data.Token;

                if (task.Settings == null)
                    throw new ArgumentNullException("Action is not assigned");
                if (server == null)
                    throw new ArgumentNullException("Server is not assigned");
                if (_cancellationToken.IsCancellationRequested)
                    return;
                // The action is built before IsExecuting is set, so a task with no settings or an
                // unknown action fails without being shown as running.
                action = GetAction(task);
                task.IsExecuting = true;
                task.IsLastSuccessfull = false;
                SendTasks();
                if (_cancellationToken.IsCancellationRequested)
                    return;
                TZ_CI = server.CreateNetClient();
                if (_cancellationToken.IsCancellationRequested)
                    return;
                if (TZ_CI == null)
                    throw new ArgumentNullException("TZ_CI is null");

                // Maps client names to GUIDs from the client cache; if two clients share a name,
                // the later one wins.
                Dictionary<string, Guid> hashClients = new Dictionary<string, Guid>();

                foreach (TzDataRow dr_C in TzSQLHelper.InternalClientCache.Clients)
                    hashClients[dr_C[TzClientFilter.ClientName].StringTrimValue] = dr_C[TzClientFilter.ClientGUID].GuidValue;

                var runClients = new List<string>();
                // A system run uses all cached clients, or the task's own clients that are in the
                // cache. A caller's run must name the caller's client among those and runs for
                // that client only. A task with no clients runs once with an empty name.
                if (task.IsHaveAnyClient)
                {
                    if (task.IsSysExecute)
                    {
                        if (task.IsAllClients)
                            runClients.AddRange(hashClients.Keys.ToList());
                        else
                            runClients.AddRange(task.GetClientNames().Where(c => hashClients.ContainsKey(c)));
                    }
                    else
                    {
                        if (!task.GetClientNames().Where(c => hashClients.ContainsKey(c)).Any(c => c.EqualNoCase(callerNetClient.ClientName)))
                            throw new Exception("Automation task client not found");
                        runClients.Add(callerNetClient.ClientName);
                    }
                    // A system run whose listed clients are all missing from the cache has an
                    // empty runClients. The loop is then skipped, and the run is recorded as
                    // successful under its last client name.
                    multipleClients = runClients.Count > 0;
                }
                else
                {
                    multipleClients = true;
                    runClients.Add(string.Empty);
                }
                foreach (var clientName in runClients)
                {
                    task.ClientName = clientName;
                    // A null fiscal year becomes empty. For a known client it is overwritten with
                    // the last fiscal year in that client's cache data.
                    task.FiscalYearName = string.IsNullOrWhiteSpace(task.FiscalYearName) ? string.Empty : task.FiscalYearName;
                    if (hashClients.ContainsKey(clientName))
                    {
                        var clientData = TzSQLHelper.InternalClientCache.GetData(hashClients[clientName]);
                        task.FiscalYearName = clientData.FiscalYears.Last()[TzFiscalYearFilter.FiscalYearName].StringTrimValue;
                    }
                    if (_cancellationToken.IsCancellationRequested)
                        return;
                    // Sends AutomationExecute with the client and fiscal year before the action
                    // runs. A failed result records the error and ends the whole run, so later
                    // clients are skipped; the finally block still logs and saves.
                    using (TzQuery sendQuery = TZ_CI.CreateQuery(TzCommand.AutomationExecute))
                    {
                        sendQuery.QueryType = TzQueryType.Command;
                        DataTable dtS = sendQuery.DS.Tables.Add("Settings");
                        dtS.Columns.Add("clientName", typeof(string));
                        dtS.Columns.Add("fiscalYearName", typeof(string));
                        dtS.Rows.Add(new object[] { task.ClientName, task.FiscalYearName });
                        using (TzQuery execQuery = TZ_CI.ProcessQuery(sendQuery))
                        {
                            if (_cancellationToken.IsCancellationRequested)
                                return;
                            if (execQuery.Result != TzCommandError.None)
                            {
                                task.IsLastSuccessfull = false;
                                task.LastError = TzLocalization.GetEnumText(execQuery.Result);
                                return;
                            }
                        }
                    }
                    // The cast gives null when the net client is not a TzNetClient, and the action
                    // then receives null.
                    var client = TZ_CI as JalraRex.TzNetClient;
                    if (_cancellationToken.IsCancellationRequested)
                        return;
                    await action.Execute(this, task.Settings, client, _cancellationToken);
                    if (_cancellationToken.IsCancellationRequested)
                        return;
                    // With several clients, only the tag of the last client processed reaches the
                    // log.
                    if (action is ITagAutomationAction)
                    {
                        var tag = (action as ITagAutomationAction).Tag;
                        fileSettings = tag != null ? tag.ToString() : null;
                    }
                }
                // Success is recorded only after every target client ran without error or
                // cancellation.
                task.IsLastSuccessfull = true;
                task.LastError = "";
                return;
            }
            catch (Exception e)
            {
                // When the run's token was cancelled, through Abort, Stop or Dispose, the error
                // reads as a cancellation rather than the exception text.
                task.IsLastSuccessfull = false;
                if (_cancellationToken.IsCancellationRequested)
                    task.LastError = "Task cancelled";
                else
                    task.LastError = GetExceptionMessage(e);
                TzServer.LogException("AutomationManager.Execute", e);
            }
            finally
            {
                // After the manager is disposed, cleanup, logging, saving and notification are
                // skipped, so the dictTasks entry and IsExecuting remain set until the next
                // LoadFromFile. A duplicate start skips them too.
                if (data != null && !this._cancellationToken.IsCancellationRequested)
                {
                    (action as IResetableAutomationAction)?.Reset();

                    TZ_CI?.Close();
                    TaskData td;
                    dictTasks.TryRemove(task.ID, out td);
                    task.OnComplete();
                    var clientName = task.ClientName;
                    // A run over several clients is logged under "<multiple>"; the last client
                    // name is restored afterwards.
                    if (multipleClients)
                        task.ClientName = "<multiple>";
                    LogTask(task, startTime, fileSettings);
                    task.ClientName = clientName;

                    if (canSave)
                        SaveToFile();
                    SendTasks();
                }
                // Always signalled, even when cleanup was skipped.
                syncEvent?.Set();
            }
        }

        /// <summary>
        /// Does nothing for a task that is not running. A busy net client is aborted at the network
        /// level; otherwise the run's token is cancelled, and the run sees it at its next check.
        /// </summary>
        public void Abort(AutomationTask task)
        {
            if (!dictTasks.TryGetValue(task.ID, out var ctk))
                return;
            if (ctk != null)
            {
                if (ctk.TZ_CI != null && ctk.TZ_CI.IsProcessing)
                {
                    ctk.TZ_CI.Abort();
                }
                else
                {
                    ctk.Cancel();
                }
            }
        }

        /// <summary>
        /// Only subscribers whose client is still connected receive the message.
        /// </summary>
        public void SendMessage(string message)
        {
            foreach (var c in GetTaskSubscribers())
                c.NetClient.SendMessage(message);
        }

        public IAutomationAction GetAction(AutomationTask task)
        {
            if (task.Settings == null)
                throw new ArgumentNullException("Action is not assigned");
            return GetActionFromSettings(task);
        }

        public IAutomationAction GetActionFromSettings(AutomationTask task)
        {
            return AutomationHelper.GetActionFromSettings(task) as IAutomationAction;
        }

        /// <summary>
        /// Returns a copy, so callers can filter it without touching the shared list. Unless
        /// allTasks is set, hidden tasks and DMS-pending tasks are dropped when the settings
        /// disable them; with no settings provider nothing is dropped.
        /// </summary>
        private List<AutomationTask> GetTasksCore(bool allTasks = false)
        {
            List<AutomationTask> automationTasks = new List<AutomationTask>(Tasks);
            var settingsProvider = ServerServiceLocator.SettingsProvider;
            if (!allTasks && settingsProvider != null)
            {
                if (!settingsProvider.Settings.UseHiddenTasks)
                {
                    automationTasks = automationTasks.Where(t => !t.IsHidden).ToList();
                }
                if (!settingsProvider.Settings.UseDMSPendingDocuments)
                {
                    automationTasks = automationTasks.Where(t => t.Settings.ActionType != ActionType.DMSPendingDocuments).ToList();
                }
            }
            return automationTasks;
        }

        /// <summary>
        /// Each pass counts the executing tasks, starts pending ones up to the limit, then waits
        /// for a new one-minute delay or for any outstanding start task. Task.WhenAny does not
        /// throw for a cancelled or faulted task; it returns that task, which is then removed from
        /// the list.
        /// </summary>
        private async Task ThreadMethodAsync()
        {
            isRunning = true;
            List<Task> tasks = new List<Task>();
            while (isRunning)
            {
                try
                {
                    var executingTasks = GetExecutingTasks();
                    int executingActions = executingTasks.Count;
                    if (executingActions < ACTIVE_ACTION_COUNT)
                    {
                        var pendingTasks = GetPendingTasks();
                        var count = ACTIVE_ACTION_COUNT - executingActions;
                        for (int i = 0; i < count && i < pendingTasks.Count; i++)
                        {
                            var task = pendingTasks[i];
                            // Marks the run as a system run, so ExecuteAsync uses the task's own
                            // client list and needs no caller client.
                            task.IsSysExecute = true;
                            var t = StartExecuteAsync(null, task);
                            tasks.Add(t);
                        }
                    }
                    var delay = Task.Delay(TimeSpan.FromMinutes(1), _cancellationToken);
                    tasks.Insert(0, delay);
                    var completed = await Task.WhenAny(tasks.ToArray());
                    tasks.Remove(completed);
                }
                catch (Exception e)
                {
                    // A failure while the token is cancelled ends the loop instead of being
                    // logged.
                    if (_cancellationToken.IsCancellationRequested)
                        break;
                    TzServer.LogException("AutomationManager.ThreadMethod", e);
                }
            }
        }

        /// <summary>
        /// A subscriber counts as live while its net client, or that client's parent, is among the
        /// server's clients.
        /// </summary>
        private List<TaskSubscriber> GetTaskSubscribers()
        {
            lock (automationClientsObj)
            {
                if (server == null || automationClients.Count == 0)
                    return new List<TaskSubscriber>();
                var clients = server.GetAllClients();
                return automationClients.Where(ts => clients.Contains(ts.NetClient) || clients.Contains(ts.NetClient.Parent)).ToList();
            }
        }

        /// <summary>
        /// Sends each live subscriber a task-editor command carrying its subscription ID and type,
        /// filled by OnAutomation.GetTasks. Nothing is sent when filling fails.
        /// </summary>
        private void SendTasks()
        {
            foreach (var subscriber in GetTaskSubscribers())
            {
                using (TzQuery sendQuery = subscriber.NetClient.CreateQuery(TzCommand.AutomationTaskEditor))
                {
                    sendQuery.QueryType = TzQueryType.Command;
                    DataTable dt_S = sendQuery.DS.Tables.Add("Settings");
                    dt_S.Columns.Add("id", typeof(Guid));
                    dt_S.Columns.Add("taskType", typeof(bool));
                    DataRow dr_S = dt_S.NewRow();
                    dr_S["id"] = subscriber.ID;
                    dr_S["taskType"] = subscriber.TaskType;
                    dt_S.Rows.Add(dr_S);

                    sendQuery.Result = OnAutomation.GetTasks(subscriber.NetClient, sendQuery.DS, subscriber);
                    if (sendQuery.Result == TzCommandError.None)
                        subscriber.NetClient.SendQuery(sendQuery);
                }
            }
        }

        /// <summary>
        /// Joins the message chain with line breaks; for example, an exception "A" with an inner
        /// exception "B" gives "A", a newline, then "B".
        /// </summary>
        private string GetExceptionMessage(Exception ex)
        {
            return ex.Message + (ex.InnerException == null ? string.Empty : Environment.NewLine + GetExceptionMessage(ex.InnerException));
        }

        /// <summary>
        /// Does nothing when the manager was built with logging off. The task's file settings are
        /// stored only when the action supplied a tag.
        /// </summary>
        private void LogTask(AutomationTask task, DateTime startDate, string fileSettings)
        {
            if (!withLog)
                return;
            var entry = new AutomationLogEntry
            {
                StartDate = startDate,
                FinishDate = task.LastExecution,
                IsSuccessful = task.IsLastSuccessfull,
                ErrorMessage = task.LastError,
                TaskName = task.Name,
                ClientName = task.ClientName,
                FileSettings = fileSettings == null ? null : Settings.Deserialize<TelbeNix.IDMSReportFileSettings>(fileSettings)
            };
            using (var scope = server.CreateScope())
            {
                var automationLog = scope.ServiceProvider.GetRequiredService<AutomationLogManager>();
                automationLog.SaveLogEntry(entry);
            }
        }
    }

    /// <summary>
    /// Keeps at most one log entry per task name, the latest run, in the automation log database.
    /// </summary>
    public class AutomationLogManager
    {
        private DB.AutomationLogContext _context;
        public AutomationLogManager(DB.AutomationLogContext context)
        {
            _context = context;
        }
        /// <summary>
        /// Old entries for the task name are deleted and the new one is added; a single SaveChanges
        /// commits both.
        /// </summary>
        public void SaveLogEntry(AutomationLogEntry entry)
        {
            var tmp = _context.AutomationLogEntries.Where(x => x.TaskName == entry.TaskName).ToList();
            _context.AutomationLogEntries.RemoveRange(tmp);
            _context.AutomationLogEntries.Add(new DB.AutomationLogEntry
            {
                StartDate = entry.StartDate,
                FinishDate = entry.FinishDate,
                IsSuccessful = entry.IsSuccessful,
                ErrorMessage = entry.ErrorMessage,
                TaskName = entry.TaskName,
                ClientName = entry.ClientName,
                FileSettings = entry.FileSettings == null ? null : Settings.Serialize<ISettings>(entry.FileSettings)
            });
            _context.SaveChanges();
        }
        /// <summary>The last runs of the tasks of a client (as SaveLogEntry stored them).</summary>
        public List<AutomationLogEntry> GetLogs(string clientName)
        {
            // ToList runs the query first, so the settings are deserialized in memory for each
            // row.
            return _context.AutomationLogEntries.Where(x => x.ClientName == clientName).ToList().Select(x => new AutomationLogEntry
            {
                StartDate = x.StartDate,
                FinishDate = x.FinishDate,
                IsSuccessful = x.IsSuccessful,
                ErrorMessage = x.ErrorMessage,
                TaskName = x.TaskName,
                ClientName = x.ClientName,
                FileSettings = x.FileSettings == null ? null : Settings.Deserialize<TelbeNix.IDMSReportFileSettings>(x.FileSettings)
            }).ToList();
        }
        /// <summary>
        /// Deletes every entry for the name; with no entries, SaveChanges has nothing to commit.
        /// </summary>
        public void RemoveLogEntries(string taskName)
        {
            var tmp = _context.AutomationLogEntries.Where(x => x.TaskName == taskName).ToList();
            _context.AutomationLogEntries.RemoveRange(tmp);
            _context.SaveChanges();
        }
    }
}

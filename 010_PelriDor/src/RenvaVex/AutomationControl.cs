/*
 * Hosts a task list and a log tab for automation tasks, exchanging every change with the server
 * through queries sent by the client manager. The constructor runs Init to build the grid and log
 * page, then SetType to pick the toolbar and menus for one task category and, if asked, to load
 * data. GetData fetches clients, fiscal years and databases, then RefreshTasks asks for the task
 * list; the reply lands in OnRefreshTasks, which fills the grid. Creating, editing, deleting,
 * running and aborting tasks each send a query, and most callbacks reload the list afterwards.
 * Disposal unregisters the control from the server and drops its manager.
 */
using IxtaVik;
using PelriDor;
using DradaVel;
using PelvaTor;
using TelbeNix.Automation;
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using TelbeNix.Properties;
using Obbenix.Fa.Legacy.Types.Windows;
using System.Linq;

namespace RenvaVex
{
    public partial class AutomationControl : UserControl, ITzAccessItem
    {
        /// <summary>
        /// Per-instance identity sent in the Settings table by AddModeTable; OnRefreshTasks
        /// compares it with the id echoed in a task list reply and ignores lists meant for another
        /// instance.
        /// </summary>
        private readonly Guid _id = Guid.NewGuid();
        private string _clientName = string.Empty;
        private string _userName = string.Empty;
        /// <summary>
        /// Set only by the full constructor; Init reads it without a null check, and Done sets it
        /// back to null so RefreshTasks becomes a no-op after disposal.
        /// </summary>
        private TzBaseClientManager _manager = null;
        private List<Client> _clients;
        /// <summary>
        /// _clients, _dbs and _fiscalYears stay null until GetData runs, and GetData resets them to
        /// empty lists before querying, so a failed query leaves them empty rather than stale.
        /// </summary>
        private List<DBItem> _dbs;
        private List<TzFiscalYearDataRow> _fiscalYears;
        private AutomationLogControl _logControl = null;
        /// <summary>
        /// Held from the moment a delete request is sent until its reply arrives; any delete raised
        /// while it is held is neither cancelled nor sent again.
        /// </summary>
        private TzEventLocker _deleteLock = new TzEventLocker(true);
        /// <summary>
        /// Set in Dispose before Done, so a task list callback that arrives late returns at once
        /// instead of touching the disposed grid.
        /// </summary>
        bool isDisposed = false;
        private TzGrid tasksGrid;
        /// <summary>
        /// Built in Init rather than the designer; SetType puts it directly on the toolbar for the
        /// Report type.
        /// </summary>
        private TzMenuItem mi_AddReport;

        /// <summary>
        /// Copied into every PrintReportSettings that this control creates, whether through a menu
        /// item or a drag and drop; 0 until a caller sets it.
        /// </summary>
        public int reportLanguageID = 0;

        /// <summary>
        /// The access area checked depends on the current task type: Report gets the report
        /// automation area, and every other type gets the general automation area.
        /// </summary>
        public Enum[] ItemEnums { get { return new Enum[] { _taskType == AutomationTaskType.Report ? TzAccessArea.REPORT_AUTOMATION_TASKS : TzAccessArea.AUTOMATION_TASKS }; } }
        public bool Accessed { get { return TzAccessManager.Accessed(this); } }

        /// <summary>
        /// All until SetType runs; SetType's switch has no case for All, so the designer's toolbar
        /// and menus then stay as they are.
        /// </summary>
        private AutomationTaskType _taskType = AutomationTaskType.All;
        private TzHelpProvider helpProvider;
        /// <summary>
        /// True while this control is subscribed to TzAccessManager.AccessUpdated; it stops
        /// OnParentChanged from subscribing twice.
        /// </summary>
        bool signed;

        /// <summary>
        /// Only builds the designer controls; Init, which needs a manager, is not run, so this form
        /// of the control has no grid or log page.
        /// </summary>
        public AutomationControl()
        {
            InitializeComponent();
        }

        public AutomationControl(TzBaseClientManager manager, string clientName, string userName, AutomationTaskType taskType, bool getData = false) : this()
        {
            // The fields must be set before Init, because Init reads _manager.IsSysLogin and hands
            // _manager to the log control.
            _manager = manager;
            _clientName = clientName;
            _userName = userName;

            Init();
            SetType(taskType, getData);
        }

        /// <summary>
        /// isDisposed is set before Done, so callbacks that arrive while Done unregisters find the
        /// control already marked as disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                isDisposed = true;
                Done();
            }
            base.Dispose(disposing);
        }

        #region Private methods

        /// <summary>
        /// Builds the task grid, its columns and events, and the log page, then subscribes to
        /// server-pushed queries. It must run once, after InitializeComponent, with _manager set.
        /// </summary>
        void Init()
        {
            #region Page Tasks
            mi_AddReport = new TzMenuItem();
            mi_AddReport.Text = "Add Report";
            mi_AddReport.TextID = 307053;
            mi_AddReport.Click += new EventHandler(reportToolStripMenuItem_Click);
            tasksGrid = new TzGrid();
            tasksGrid.CanSearch = true;
            tasksGrid.AllowFiltering = true;
            tasksGrid.CanAddNewRow = false;
            // System logins get their own grid name, presumably so their column layout can be told
            // apart from the one without the client column.
            tasksGrid.Name = _manager.IsSysLogin ? "SysTasksGrid" : "TasksGrid";
            tasksGrid.DragEnter += new DragEventHandler(tasksGrid_DragEnter);
            tasksGrid.DragOver += new DragEventHandler(tasksGrid_DragOver);
            tasksGrid.DragDrop += new DragEventHandler(tasksGrid_DragDrop);

            pageTasks.TextID = 307035;
            pageLog.TextID = 307036;

            btn_Refresh.TextID = 307037;
            btn_addTask.TextID = 307038;
            mi_Report.TextID = 307039;
            mi_synchronizeRates.TextID = 307040;
            mi_synchronizeBanks.TextID = 307041;
            mi_DMSTransactionSynchronization.Localize();
            mi_MaintainsTask.TextID = 307065;
            rebuildDBIndexesToolStripMenuItem.TextID = 284336; //Rebuild DB Indexes
            backupDBToolStripMenuItem.TextID = 307068; //Backup DB
            backupDBSettingsToolStripMenuItem.TextID = 307077; //Backup DB Settings
            backupCustomReportsMenuItem.Localize(null, "ID_BACKUP_CUSTOM_REPORTS");
            backupAttachmentsMenuItem.Localize(null, "ID_BACKUP_ATTACHMENTS");
            backupReportJobsMenuItem.Localize(null, "ID_BACKUP_REPORT_JOBS");

            // Columns are added between BeginUpdate and EndUpdate so the grid lays itself out once
            // instead of once per column.
            tasksGrid.BeginUpdate();

            //action button
            TzGridPictureButton executeButton = new TzGridPictureButton() { UseDefaultImage = false };
            executeButton.Click += new EventHandler(btn_Execute_Click);
            executeButton.Text = "Run";

            // The column names given here are the keys FillData uses for each cell, so renaming
            // one means renaming it there too.
            TzColumn execColumn = new TzColumn("execute", "");
            execColumn.EditControl = executeButton;
            execColumn.Width = 20;
            execColumn.TextAlign = HorizontalAlignment.Center;
            execColumn.AllowResize = false;
            execColumn.AllowEdit = true;
            execColumn.CaptionID = 0; //Run

            tasksGrid.Columns.Add(execColumn);

            //name
            TzColumn nameColumn = new TzColumn("name", "Name");
            nameColumn.Width = 80;
            nameColumn.AllowEdit = false;
            nameColumn.TextAlign = HorizontalAlignment.Left;
            nameColumn.CaptionID = 307043;

            tasksGrid.Columns.Add(nameColumn);

            //client name
            if (_manager.IsSysLogin)
            {
                TzColumn clientNameColumn = new TzColumn("clientName", "Client Name");
                clientNameColumn.Width = 80;
                clientNameColumn.AllowEdit = false;
                clientNameColumn.TextAlign = HorizontalAlignment.Left;
                clientNameColumn.CaptionID = 307044; //"Client Name"
                tasksGrid.Columns.Add(clientNameColumn);
            }

            //details
            TzColumn detailsColumn = new TzColumn("details", "Details");
            detailsColumn.Width = 120;
            detailsColumn.AllowEdit = false;
            detailsColumn.TextAlign = HorizontalAlignment.Left;
            detailsColumn.CaptionID = 307045; //"Details"

            tasksGrid.Columns.Add(detailsColumn);

            //frequency
            TzColumn frequencyColumn = new TzColumn("frequency", "Frequency");
            frequencyColumn.Width = 80;
            frequencyColumn.AllowEdit = false;
            frequencyColumn.TextAlign = HorizontalAlignment.Left;
            frequencyColumn.CaptionID = 307046; //"Frequency"

            tasksGrid.Columns.Add(frequencyColumn);

            // One date picker is shared as the edit control of the next, last and created columns,
            // so changing its format changes all three.
            TzGridDatePicker datePicker = new TzGridDatePicker();
            datePicker.DateFormat = "dd.MM.yy HH:mm";

            //nextExecution
            TzColumn execNextColumn = new TzColumn("nextExecution", "Next Execution");
            execNextColumn.Width = 100;
            execNextColumn.AllowEdit = false;
            execNextColumn.TextAlign = HorizontalAlignment.Left;
            execNextColumn.EditControl = datePicker;
            execNextColumn.CaptionID = 307047; //"Execution-Date"

            tasksGrid.Columns.Add(execNextColumn);

            //lastExecution
            TzColumn execLastColumn = new TzColumn("lastExecution", "Last Executed");
            execLastColumn.Width = 100;
            execLastColumn.AllowEdit = false;
            execLastColumn.TextAlign = HorizontalAlignment.Left;
            execLastColumn.EditControl = datePicker;
            execLastColumn.CaptionID = 307048; //"Last Executed"

            tasksGrid.Columns.Add(execLastColumn);

            //created
            TzColumn createdColumn = new TzColumn("created", "Created");
            createdColumn.Width = 100;
            createdColumn.AllowEdit = false;
            createdColumn.TextAlign = HorizontalAlignment.Left;
            createdColumn.EditControl = datePicker;
            createdColumn.CaptionID = 307049; //"Created"

            tasksGrid.Columns.Add(createdColumn);

            //username
            TzColumn userNameColumn = new TzColumn("userName", "User Name");
            userNameColumn.Width = 80;
            userNameColumn.AllowEdit = false;
            userNameColumn.TextAlign = HorizontalAlignment.Left;
            userNameColumn.CaptionID = 307050; //"User Name"

            tasksGrid.Columns.Add(userNameColumn);

            //result button
            TzGridPictureButton resultButton = new TzGridPictureButton() { UseDefaultImage = false };
            resultButton.Text = "result";

            TzColumn resultColumn = new TzColumn("result", "result");
            resultColumn.EditControl = resultButton;
            resultColumn.Width = 20;
            resultColumn.TextAlign = HorizontalAlignment.Center;
            resultColumn.AllowResize = false;
            resultColumn.AllowEdit = false;
            resultColumn.CaptionID = 307051; //an error occoured while task was running" 

            tasksGrid.Columns.Add(resultColumn);
            tasksGrid.EndUpdate();


            //events
            tasksGrid.MouseDoubleClicked += new EventHandler(tasksGrid_MouseDoubleClicked);
            tasksGrid.AfterRowsDeleted += new RowsEventHandler(tasksGrid_AfterRowsDeleted);
            tasksGrid.BeforeRowsDeleted += new RowsBeforeEventHandler(tasksGrid_BeforeRowsDeleted);
            // CellOver supplies the error tooltip for the result column.
            tasksGrid.CellOver += TasksGrid_CellOver;

            tasksGrid.Dock = DockStyle.Fill;
            panel.Controls.Add(tasksGrid);
            #endregion

            #region Page Log
            // The log page gets its own control on the same manager; it is refreshed only while
            // its tab is shown.
            _logControl = new AutomationLogControl(_manager);
            pageLog.Controls.Add(_logControl);
            _logControl.Dock = DockStyle.Fill;
            #endregion

            if (!DesignMode)
            {
                helpProvider = new TzHelpProvider();
                helpProvider.SetHelpKeyword(this, TzHelpTopic.hlp_DMS_Automation);
            }

            // Pushed queries arrive through this event as well as through direct callbacks; Done
            // removes the handler again.
            if (_manager != null)
                _manager.SystemQueryProcessed += new QueryEventHandler(_manager_SystemQueryProcessed);
        }

        /// <summary>
        /// Tears down in order: unsubscribe and unregister while _manager still exists, then null
        /// it, then free the help provider and the log control. Each step is guarded, so a repeated
        /// call does nothing.
        /// </summary>
        void Done()
        {
            if (_manager != null)
            {
                _manager.SystemQueryProcessed -= new QueryEventHandler(_manager_SystemQueryProcessed);
                Unregister();
                _manager = null;
            }

            if (helpProvider != null)
            {
                helpProvider.Dispose();
                helpProvider = null;
            }

            if (_logControl != null)
            {
                _logControl.Dispose();
                _logControl = null;
            }
        }

        /// <summary>
        /// Unregisters first from the server side, for every instance of this user, and then drops
        /// this control's own callbacks from the manager.
        /// </summary>
        private void Unregister()
        {
            // notifies all modes of this user to unregister from the server
            using (TzQuery sendQuery = new TzQuery(TzCommand.Automation_UnregisterControl))
                _manager.QueryWithCallback(this, sendQuery, null, TzQueryExecuteOptions.Default.NoEvents);

            // Pumps pending messages so that replies already queued for this control are handled
            // before its callbacks are removed.
            Application.DoEvents();
            // unregisters us for this user only
            _manager.UnregisterCallbacks(this);
        }

        /// <summary>
        /// Adds a one-row Settings table carrying this control's task type and its id; the id comes
        /// back with the task list and lets OnRefreshTasks tell its own replies from others.
        /// </summary>
        private void AddModeTable(TzQuery sendQuery)
        {
            DataTable table = sendQuery.DS.Tables.Add("Settings");
            table.Columns.Add("id", typeof(Guid));
            table.Columns.Add("taskType", typeof(int));

            DataRow row = table.NewRow();
            row["taskType"] = _taskType;
            row["id"] = _id;
            table.Rows.Add(row);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Rebuilds the toolbar and the Add Task menu for the given task type, then loads data if
        /// asked. A ToolStripItem can belong to only one strip, so adding an item here moves it out
        /// of the designer's menu.
        /// </summary>
        public void SetType(AutomationTaskType taskType, bool getData = false)
        {
            List<ToolStripItem> addTaskMenuItems = new List<ToolStripItem> { mi_SynchronizationTasks, mi_AccountSynchronization, mi_DMSTransactionSynchronization };
            List<ToolStripItem> toolbarMenuItems = new List<ToolStripItem> { mi_SynchronizationTasks, mi_MaintainsTask, mi_Report, mi_AccountSynchronization, mi_DMSTransactionSynchronization };

            // Account and DMS transaction synchronization are offered only in debug mode; both
            // lists must drop them, because Planned and UserCenter build their menus from different lists.
            if (!TzTypesSettings.isDebugMode)
            {
                addTaskMenuItems.Remove(mi_AccountSynchronization);
                toolbarMenuItems.Remove(mi_AccountSynchronization);
                addTaskMenuItems.Remove(mi_DMSTransactionSynchronization);
                toolbarMenuItems.Remove(mi_DMSTransactionSynchronization);
            }

            // The type must be stored before GetData runs, because AddModeTable sends it and
            // FillData filters tasks by it.
            _taskType = taskType;
            switch (_taskType)
            {
                case AutomationTaskType.Planned:
                    btn_addTask.DropDownItems.Clear();
                    btn_addTask.DropDownItems.AddRange(toolbarMenuItems.ToArray());
                    toolBar.Items.Clear();
                    toolBar.Items.AddRange(new ToolStripItem[] { btn_Refresh, new ToolStripSeparator(), btn_addTask });
                    break;
                case AutomationTaskType.Server:
                    btn_addTask.DropDownItems.Clear();
                    btn_addTask.DropDownItems.AddRange(new ToolStripItem[] { mi_MaintainsTask });
                    toolBar.Items.Clear();
                    toolBar.Items.AddRange(new ToolStripItem[] { btn_Refresh, new ToolStripSeparator(), btn_addTask });
                    break;
                case AutomationTaskType.Report:
                    btn_addTask.DropDownItems.Clear();
                    toolBar.Items.Clear();
                    // Report tasks get a direct Add Report item on the toolbar instead of the
                    // drop-down.
                    toolBar.Items.AddRange(new ToolStripItem[] { btn_Refresh, new ToolStripSeparator(), mi_AddReport });
                    break;
                case AutomationTaskType.UserCenter:
                    btn_addTask.DropDownItems.Clear();
                    btn_addTask.DropDownItems.AddRange(addTaskMenuItems.ToArray());
                    toolBar.Items.Clear();
                    toolBar.Items.AddRange(new ToolStripItem[] { btn_Refresh, new ToolStripSeparator(), btn_addTask });
                    break;
            }

            if (getData)
                GetData();
        }

        /// <summary>
        /// Asks for the task list asynchronously; the reply goes to OnRefreshTasks. Returns at once
        /// after Done has cleared the manager.
        /// </summary>
        public void RefreshTasks()
        {
            if (_manager == null)
                return;

            using (TzQuery sendQuery = new TzQuery(TzCommand.Automation_ReadTasks))
            {
                AddModeTable(sendQuery);
                _manager.QueryWithCallback(this, sendQuery, OnRefreshTasks);
            }
        }

        /// <summary>
        /// Method requests clients & dbs from server and refreshes tasks
        /// </summary>
        public void GetData()
        {
            // The lists are replaced before the query, so callers that read them later get empty
            // lists, not null, if the server reports an error.
            _clients = new List<Client>();
            _dbs = new List<TelbeNix.Automation.DBItem>();
            _fiscalYears = new List<TzFiscalYearDataRow>();

            // Unlike the task list, this query is synchronous: ProcessQuery blocks until the reply
            // arrives.
            using (TzQuery sendQuery = new TzQuery(this, TzCommand.Automation_ReadNecessaryData))
            using (TzQuery readQuery = _manager.ProcessQuery(sendQuery))
            {
                if (readQuery.Result == TzCommandError.None)
                {
                    // The Client and FiscalYear tables are read without a null check, so a reply
                    // without an error must contain both; the DataBase table may be absent.
                    foreach (DataRow row in readQuery.DS.Tables["Client"].Rows)
                    {
                        Client client = new Client();
                        client.Import(row);
                        _clients.Add(client);
                    }

                    foreach (DataRow row in readQuery.DS.Tables["FiscalYear"].Rows)
                    {
                        _fiscalYears.Add(new TzFiscalYearDataRow(row));
                    }

                    DataTable dbTable = readQuery.DS.Tables["DataBase"];
                    if (dbTable != null)
                    {
                        foreach (DataRow row in dbTable.Rows)
                        {
                            // Missing values fall back to an empty name and to false for isMaster.
                            string name = row.GetSafeValue<string>("dbID", string.Empty);
                            bool isMaster = row.GetSafeValue<bool>("isMaster", false);
                            _dbs.Add(new DBItem(name, isMaster));
                        }
                    }
                }
            }

            // Runs whether or not the query succeeded, so the task list is still requested after a
            // failure.
            RefreshTasks();
        }

        /// <summary>
        /// Rebuilds every grid row from the given tasks, keeping the selection by task id. For
        /// example, if the selected row held task id X and the new list also contains X, the new
        /// row for X is selected again; if X is gone, no row is selected.
        /// </summary>
        void FillData(List<AutomationTask> tasks)
        {
            Guid selectedID = Guid.Empty;
            if (tasksGrid.SelectedRow != null)
                selectedID = (tasksGrid.SelectedRow.Tag as AutomationTask).ID;

            tasksGrid.BeginUpdate();
            tasksGrid.ClearRows();

            TzRow toSelectRow = null;

            List<TzRow> rows = new List<TzRow>();

            foreach (AutomationTask task in tasks)
            {
                // Only tasks matching the current type are shown; outside debug mode three action
                // types are hidden as well, in line with the menu items SetType removes.
                if (task.Settings.IsType(_taskType))
                {
                    if (TzTypesSettings.isDebugMode ||
                        (task.Settings.ActionType != ActionType.EDocumentInvoiceAutomation &&
                         task.Settings.ActionType != ActionType.DMSTransactionSynchronization &&
                         task.Settings.ActionType != ActionType.EBillCustomerAccessImport))
                    {
                        TzRow row = tasksGrid.NewRow();

                        if (task.ID == selectedID)
                            toSelectRow = row;

                        row["name"].Value = task.Name;

                        if (_manager.IsSysLogin)
                            row["clientName"].Value = task.IsAllClients ? TzLocalization.Localize("ID_ALL_CLIENTS2") : String.Join(", ", task.GetClientNames());

                        row["details"].Value = task.Details;
                        row["frequency"].Value = task.Frequency.GetFrequencyAttribute().Name;
                        row["lastExecution"].Value = task.LastExecution;
                        row["nextExecution"].Value = task.ExecutionDate;
                        row["created"].Value = task.CreationDate;
                        row["userName"].Value = task.UserName;

                        // The execute cell doubles as a toggle: a stop image while the task runs,
                        // a run image otherwise; btn_Execute_Click follows the same state.
                        if (task.IsExecuting)
                            row["execute"].Value = Resources.automationStop;
                        else
                            row["execute"].Value = Resources.automationRun;

                        // Checked in order: running shows the executing image; never run
                        // (LastExecution is MinValue) shows nothing; a failed last run shows the
                        // error image; otherwise the done image.
                        if (task.IsExecuting)
                            row["result"].Value = Resources.automationExecuting;
                        else if (task.LastExecution == DateTime.MinValue)
                            row["result"].Value = null;
                        else if (!task.IsLastSuccessfull)
                            row["result"].Value = Resources.automationError;
                        else if (task.LastExecution != DateTime.MinValue)
                            row["result"].Value = Resources.automationDone;

                        // MinValue means never run and MaxValue or MinValue means no next run, so
                        // those dates are hidden rather than shown as extreme dates.
                        row["lastExecution"].Visible = task.LastExecution != DateTime.MinValue;
                        row["nextExecution"].Visible = task.ExecutionDate != DateTime.MaxValue && task.ExecutionDate != DateTime.MinValue;

                        // The task object stays on the row; delete, execute, edit and the tooltip
                        // all read it back from Tag.
                        row.Tag = task;
                        rows.Add(row);
                    }
                }
            }

            // Rows are gathered first and added in one call, inside BeginUpdate and EndUpdate.
            tasksGrid.Rows.AddRange(rows);

            if (toSelectRow != null)
                tasksGrid.SelectedRow = toSelectRow;

            tasksGrid.EndUpdate();
        }
        #endregion

        #region Event callbacks
        /// <summary>
        /// Handles task lists from this control's own request and from SystemQueryProcessed.
        /// Replies may arrive off the UI thread, so the call is sent to the UI thread with Invoke
        /// before the grid is touched.
        /// </summary>
        void OnRefreshTasks(TzQuery readQuery)
        {
            if (isDisposed) //control is disposed
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new QueryEventHandler(OnRefreshTasks), readQuery);
                return;
            }

            if (readQuery.Result == TzCommandError.None)
            {
                // Reads row 0 of the Tasks table, which carries the id of the instance that asked;
                // a list for any other id is ignored.
                Guid senderId = (Guid)readQuery.DS.Tables["Tasks"].Rows[0]["id"];
                // callback of other mode
                if (senderId != _id)
                    return;

                string xmltask = readQuery.DS.Tables["Tasks"].Rows[0]["tasks"].ToString();
                FillData(AutomationHelper.LoadTasks(xmltask));

                // After each list the log is reloaded too, but only if the Log tab is showing.
                CheckRefreshLogs();
            }
        }

        private void CheckRefreshLogs()
        {
            if (tabControl.SelectedTab == pageLog)
                _logControl.RefreshLogs();
        }
        #region grid events
        /// <summary>
        /// Gives a new task a default name made of a localized prefix and the action type's text,
        /// takes the client from the manager and the user from this control, then opens the edit
        /// dialog. Nothing is saved if the dialog is cancelled.
        /// </summary>
        public void CreateTask(IActionSettings settings)
        {
            AutomationTask task = new AutomationTask(settings);
            task.Name = TzLocalization.CreateText(307052, "Task") + " - " + TzLocalization.GetEnumText(settings.ActionType);
            task.ClientName = _manager.ClientName;
            task.UserName = _userName;

            EditTask(task);
        }

        /// <summary>
        /// Shows the task dialog and, only on OK, sends the serialized task for insert or update;
        /// the callback shows any server error and reloads the list in both cases.
        /// </summary>
        public void EditTask(AutomationTask task)
        {
            using (FormTask frm = new FormTask())
            {
                frm.Init(task, _manager, _clientName, _userName, _clients, _fiscalYears, _dbs);
                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                using (TzQuery sendQuery = new TzQuery(TzCommand.Automation_InsertOrUpdateTasks))
                {
                    AddModeTable(sendQuery);

                    DataTable tableTask = sendQuery.DS.Tables.Add("Tasks");
                    tableTask.Columns.Add("task");
                    tableTask.Rows.Add(new object[] { task.Serialize() });

                    _manager.QueryWithCallback(this, sendQuery, (readQuery) =>
                    {
                        if (readQuery.Result != TzCommandError.None)
                            TzQueryWindowsHelper.ShowMessage(readQuery);

                        RefreshTasks();
                    });
                }
            }
        }
        #endregion
        #region tasksGrid
        /// <summary>
        /// Dropping a list item whose Tag is a TzDataRow creates a print report task for that row's
        /// report collection, using the current report language.
        /// </summary>
        private void tasksGrid_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                PrintReportSettings settings = new PrintReportSettings();
                settings.ReportCollectionID = (item.Tag as TzDataRow)[TzReportCollectionFilter.ReportCollectionID].IntValue;
                settings.ReportLanguage = reportLanguageID;

                CreateTask(settings);
            }
        }

        private void tasksGrid_DragOver(object sender, DragEventArgs e)
        {
            // Other data leaves the drop effect unchanged, so only list items are accepted as a
            // move.
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
                e.Effect = DragDropEffects.Move;
        }

        private void tasksGrid_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
                e.Effect = DragDropEffects.Move;
        }

        private void tasksGrid_AfterRowsDeleted(TzRow[] rows)
        { }

        /// <summary>
        /// Cancels the grid's own deletion and asks the server to delete the tasks instead. The
        /// rows are removed only when the server reports success, and the lock is released in the
        /// callback in both cases.
        /// </summary>
        void tasksGrid_BeforeRowsDeleted(GridRowsEventArgs args, TzRow[] rows)
        {
            if (_deleteLock.Locked)
                return;

            _deleteLock.Lock();

            args.Cancel = true;

            List<AutomationTask> tasks = new List<AutomationTask>();
            foreach (TzRow row in rows)
                tasks.Add(row.Tag as AutomationTask);

            using (TzQuery sendQuery = new TzQuery(TzCommand.Automation_DeleteTasks))
            {
                AddModeTable(sendQuery);
                DataTable tableTask = sendQuery.DS.Tables.Add("Tasks");
                tableTask.Columns.Add("tasks");
                tableTask.Rows.Add(new object[] { AutomationHelper.SaveTasks(tasks) });

                _manager.QueryWithCallback(this, sendQuery, (readQuery) =>
                {
                    if (readQuery.Result == TzCommandError.None)
                        tasksGrid.Rows.Remove(rows);
                    else
                        TzQueryWindowsHelper.ShowMessage(readQuery);

                    _deleteLock.Unlock();
                });
            }
        }

        void tasksGrid_MouseDoubleClicked(object sender, EventArgs e)
        {
            if (tasksGrid.SelectedRow != null)
            {
                // Edits a copy made by serializing and deserializing, so changes made in a
                // cancelled dialog never reach the task held by the row.
                AutomationTask task = AutomationTask.Deserialize((tasksGrid.SelectedRow.Tag as AutomationTask).Serialize());
                EditTask(task);
            }
        }

        private void TasksGrid_CellOver(TzGrid grid, CellOverEventArgs arg)
        {
            if (arg.Column.Name == "result")
            {
                AutomationTask task = (arg.Cell.ParentRow.Tag as AutomationTask);
                // The tooltip appears only for a task whose last run failed, that is not running
                // now and that has an error text.
                if (task != null && !task.IsLastSuccessfull && !task.IsExecuting && !string.IsNullOrEmpty(task.LastError))
                    arg.TooltipText = TzLocalization.CreateToolTipText(307001, "There was an error during task execution:{x}{0}", task.LastError);
            }
        }
        #endregion

        #region toolbar
        /// <summary>
        /// A full reload: clients, fiscal years and databases first, then the task list.
        /// </summary>
        void btn_Refresh_Click(object sender, EventArgs e)
        {
            GetData();
        }

        private void btn_Execute_Click(object sender, EventArgs e)
        {
            // Called before the selected row is read, presumably so the grid finishes any cell
            // interaction started by the click.
            tasksGrid.ControlLostFocus(false, true);

            if (tasksGrid.SelectedRow == null || tasksGrid.SelectedRow.Tag == null)
                return;

            AutomationTask task = tasksGrid.SelectedRow.Tag as AutomationTask;
            // Toggles on the task's state: a running task is aborted after a Yes, any other task
            // is started. Neither request carries the Settings table or a callback, so the grid
            // changes only when a later task list arrives.
            if (task.IsExecuting)
            {
                //ask the user for confirmation
                if (MessageBox.Show(base.FindForm(), TzLocalization.CreateToolTipText(307000, "Do you really want to interrupt task?"), TzLocalization.CreateText(307000, "Abort Task"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                using (TzQuery sendQuery = new TzQuery(TzCommand.Automation_AbortTask))
                {
                    DataTable tableTask = sendQuery.DS.Tables.Add("Tasks");
                    tableTask.Columns.Add("task");
                    tableTask.Rows.Add(new object[] { task.Serialize() });

                    _manager.QueryWithCallback(this, sendQuery);
                }
            }
            else
            {
                using (TzQuery sendQuery = new TzQuery(TzCommand.Automation_ExecuteTask))
                {
                    DataTable tableTask = sendQuery.DS.Tables.Add("Tasks");
                    tableTask.Columns.Add("task");
                    tableTask.Rows.Add(new object[] { task.Serialize() });

                    _manager.QueryWithCallback(this, sendQuery);
                }
            }
        }

        /// <summary>
        /// Shared by the designer's Report item and the Add Report toolbar item; the task starts
        /// with no report collection, unlike a drag and drop.
        /// </summary>
        void reportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintReportSettings settings = new PrintReportSettings();
            settings.ReportLanguage = reportLanguageID;

            CreateTask(settings);
        }

        void mi_synchronizeRates_Click(object sender, EventArgs e)
        {
            CreateTask(new SyncCurrencySettings());
        }

        void mi_synchronizeBanks_Click(object sender, EventArgs e)
        {
            CreateTask(new SyncBankSettings());
        }

        void mi_AccountSynchronization_Click(object sender, EventArgs e)
        {
            CreateTask(new AccountSynchronizationSettings());
        }

        void mi_DMSTransactionSynchronization_Click(object sender, EventArgs e)
        {
            CreateTask(new DmsTransactionSynchronizationSettings());
        }

        private void rebuildDBIndexesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateTask(new DBRebuildIndexesSettings());
        }

        private void backupDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateTask(new DBBackupSettings());
        }
        #endregion
        #region manager
        /// <summary>
        /// Handles only pushed task lists; OnRefreshTasks then drops any list whose id is not this
        /// control's.
        /// </summary>
        void _manager_SystemQueryProcessed(TzQuery query)
        {
            if (query.Cmd != TzCommand.Automation_ReadTasks)
                return;
            OnRefreshTasks(query);
        }
        #endregion
        #region includes
        /// <summary>
        /// Logs are loaded lazily, each time the Log tab is selected.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == pageLog)
                _logControl.RefreshLogs();
        }
        #endregion

        private void backupDBSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateTask(new BackupDBSettingsSettings());
        }

        private void backupCustomReportsMenuItem_Click(object sender, EventArgs e)
        {
            CreateTask(new BackupCustomReportsSettings());
        }

        private void backupReportJobsMenuItem_Click(object sender, EventArgs e)
        {
            CreateTask(new BackupReportJobsSettings());
        }

        private void backupAttachmentsMenuItem_Click(object sender, EventArgs e)
        {
            CreateTask(new BackupAttachmentsSettings());
        }
        #endregion

        #region Access manager
        /// <summary>
        /// Subscribes to access updates while the control has a parent and unsubscribes once it is
        /// removed, so a detached control holds no handler on the singleton. Enabled is recomputed
        /// on every parent change.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            if (Parent == null)
            {
                if (signed)
                {
                    TzAccessManager.Instance.AccessUpdated -= AccessManager_AccessUpdated;
                    signed = false;
                }
            }
            else
            {
                if (!signed)
                {
                    TzAccessManager.Instance.AccessUpdated += AccessManager_AccessUpdated;
                    signed = true;
                }
            }

            UpdateAccess();
            base.OnParentChanged(e);
        }

        /// <summary>
        /// Disables the whole control when the access area from ItemEnums is not granted.
        /// </summary>
        void UpdateAccess()
        {
            Enabled = Accessed;
        }

        /// <summary>
        /// Access updates may be raised off the UI thread; when that is so, the call is sent to the
        /// parent's thread. Without a parent, UpdateAccess runs directly.
        /// </summary>
        void AccessManager_AccessUpdated()
        {
            if (Parent != null && Parent.InvokeRequired)
            {
                Parent.Invoke(new NullEventHandler(UpdateAccess));
                return;
            }

            UpdateAccess();
        }
        #endregion
    }
}

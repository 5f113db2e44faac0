/*
 * Shows a log of automation task runs in a grid and lets the user open the document attached to a
 * run. Init builds the columns once. RefreshLogs sends an asynchronous query through the manager,
 * and OnRefreshLogs moves back to the UI thread before filling the grid. Each row keeps its
 * deserialized AutomationLogEntry in Tag, and the button handler reads it from there. Dispose sets
 * isDisposed before unregistering callbacks, so a reply that arrives late is ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml.XPath;
using PelvaTor;
using PelriDor;
using IxtaVik;
using DradaVel;
using TelbeNix;
using System.Drawing;
using System.Threading.Tasks;

namespace RenvaVex
{
    public class AutomationLogControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Stays null when the parameterless constructor is used, and then RefreshLogs does nothing
        /// and Done skips unregistering.
        /// </summary>
        private TzBaseClientManager _manager;
        /// <summary>
        /// Checked by OnRefreshLogs so that a query reply arriving after disposal never touches the
        /// released grid.
        /// </summary>
        private bool isDisposed = false;
        private IContainer components = null;
        private TzGrid gridLog;

        #endregion

        #region Constructor and destructor

        /// <summary>
        /// Leaves _manager null, so this instance can only show an empty grid.
        /// </summary>
        public AutomationLogControl()
        {
            InitializeComponent();
            Init();
        }

        public AutomationLogControl(TzBaseClientManager manager)
        {
            _manager = manager;
            InitializeComponent();
            Init();
        }

        #endregion

        #region Init and Dispose of user control

        /// <summary>
        /// Must run after InitializeComponent, which creates gridLog; it also turns off the
        /// CanAddNewRow that InitializeComponent set to true.
        /// </summary>
        private void Init()
        {
            gridLog.CanAddNewRow = false;
            gridLog.BeginUpdate();

            TzColumn taskNameCol = new TzColumn("name", "Task Name")
            {
                Width = 100,
                AllowEdit = false, 
                TextAlign = HorizontalAlignment.Left,
                CaptionID = 307030
            };
            gridLog.Columns.Add(taskNameCol);

            TzColumn clientNameCol = new TzColumn("clientName", "Client Name")
            {
                Width = 140,
                AllowEdit = false,
                TextAlign = HorizontalAlignment.Left,
                CaptionID = 307031
            };
            gridLog.Columns.Add(clientNameCol);

            // One picker is shared by both date columns, so start and finish times show in the
            // same day.month.year 24-hour format.
            TzGridDatePicker datePickerControl = new TzGridDatePicker{DateFormat = "dd.MM.yyyy HH:mm:ss"};
            TzColumn startDate = new TzColumn("startDate", "Started at")
            {
                Width = 120,
                AllowEdit = false,
                TextAlign = HorizontalAlignment.Left,
                EditControl = datePickerControl,
                CaptionID = 307032
            };

            gridLog.Columns.Add(startDate);

            TzColumn endDate = new TzColumn("endDate", "Finished at")
            {
                Width = 120,
                AllowEdit = false,
                TextAlign = HorizontalAlignment.Left,
                EditControl = datePickerControl,
                CaptionID = 307033
            };
            gridLog.Columns.Add(endDate);

            TzGridButton btnGetRequest = new TzGridButton();
            btnGetRequest.Click += btn_GetFile_Click;
            btnGetRequest.Text = "Get Document";
            btnGetRequest.LocalizationID = 307034;
            btnGetRequest.Alignment = StringAlignment.Center;

            // The only column with AllowEdit set; it hosts the button that opens the row's
            // document.
            TzColumn buttonCgm = new TzColumn("execute", "")
            {
                EditControl = btnGetRequest,
                Width = 120,
                TextAlign = HorizontalAlignment.Center,
                AllowResize = false, 
                AllowEdit = true
            };
            gridLog.Columns.Add(buttonCgm);

            // Puts the most recently finished runs at the top.
            gridLog.Sort("endDate", SortOrder.Descending);
            gridLog.EndUpdate();
        }

        private void Done()
        {
            if (_manager != null)
                _manager.UnregisterCallbacks(this, null);
            if (gridLog != null)
            {
                gridLog.Dispose();
                gridLog = null;
            }
        }


        /// <summary>
        /// Reads the entry that OnRefreshLogs stored in the selected row's Tag; with no row
        /// selected, nothing happens.
        /// </summary>
        private void btn_GetFile_Click(object sender, EventArgs e)
        {
            if (gridLog.SelectedRow != null)
            {
                var entry = gridLog.SelectedRow.Tag as AutomationLogEntry;

                TzFormImageViewer.ShowDocument(this.FindForm(), _manager, entry.ClientName, entry.FileSettings);
            }
        }



        /// <summary>
        /// The reply is delivered to OnRefreshLogs with this control as the callback owner, and
        /// Done unregisters callbacks for that owner.
        /// </summary>
        public void RefreshLogs()
        {
            if (_manager == null)
                return;

            using (var queryGetLogs = new TzQuery(TzCommand.CLIB_GET_AUTOMATION_LOGS))
                _manager.QueryWithCallback(this, queryGetLogs, OnRefreshLogs);
        }

        private void OnRefreshLogs(TzQuery readQuery)
        {
            if (isDisposed)
                return;
            // The reply may arrive on another thread, so the same query is passed again through
            // Invoke onto the UI thread.
            if (InvokeRequired)
            {
                Invoke(new QueryEventHandler(OnRefreshLogs), readQuery);
                return;
            }

            // On any other result code the grid keeps its current rows.
            if (readQuery.Result == TzCommandError.CE_NO_ERROR)
            {
                gridLog.BeginUpdate();
                // Each refresh replaces all rows rather than merging with earlier ones.
                gridLog.ClearRows();

                List<TzRow> rows = new List<TzRow>();
                foreach (DataRow savedLog in readQuery.DS.Tables["LogEntries"].Rows)
                {
                    // The "logEntry" column holds a serialized entry; rows that give null are
                    // skipped, so 5 stored rows with 1 unreadable produce 4 grid rows.
                    var logEntry = Settings.Deserialize<AutomationLogEntry>(savedLog["logEntry"].ToString());

                    if (logEntry == null)
                        continue;
                    var row = gridLog.NewRow();
                    row["name"].Value = logEntry.TaskName;
                    row["clientName"].Value = logEntry.ClientName;
                    row["startDate"].Value = logEntry.StartDate;
                    row["endDate"].Value = logEntry.FinishDate;
                    // The Get Document button is hidden for runs without file settings.
                    row["execute"].Visible = logEntry.FileSettings != null;
                    row.Tag = logEntry;
                    rows.Add(row);
                }

                // Rows are collected first and added in one batch inside the update block.
                gridLog.Rows.AddRange(rows);
                gridLog.EndUpdate();
            }
        }



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Set before Done so any callback that is still pending returns early.
                isDisposed = true;
                if (components != null)
                {
                    components.Dispose();
                }
                Done();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
					this.gridLog = new PelriDor.TzGrid();
					this.SuspendLayout();
					// 
					// gridLog
					// 
					this.gridLog.ActivateFirstCellOnEnter = true;
					this.gridLog.AllowDelete = true;
					this.gridLog.AllowDrop = true;
					this.gridLog.AllowFiltering = true;
					this.gridLog.AllowMultiSelect = true;
					this.gridLog.BackColor = System.Drawing.Color.White;
					this.gridLog.CanAddNewRow = true;
					this.gridLog.CanSearch = false;
					this.gridLog.ColumnBackColor = System.Drawing.Color.LightGray;
					this.gridLog.ConfigActive = true;
					this.gridLog.ConfirmDelete = true;
					this.gridLog.CopyCellVisibleWhenCreateNewRow = false;
					this.gridLog.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					this.gridLog.Dock = System.Windows.Forms.DockStyle.Fill;
					this.gridLog.DoNotShowCaptionCreateNewRow = false;
					this.gridLog.FirstVisibleRowNumber = 0;
					this.gridLog.LineColor = System.Drawing.Color.LightGray;
					this.gridLog.Location = new System.Drawing.Point(0, 0);
					this.gridLog.Name = "gridLog";
					this.gridLog.ReadOnly = false;
					this.gridLog.RowsCount = 0;
					this.gridLog.RowsCountToSendRequest = 5;
					this.gridLog.ShowExportExcel = true;
					this.gridLog.Size = new System.Drawing.Size(860, 443);
					this.gridLog.Sortable = true;
					this.gridLog.TabIndex = 0;
					this.gridLog.UnFocusedSelectedColor = System.Drawing.Color.Gray;
					this.gridLog.VirtualSorting = false;
					// 
					// AutomationLogControl
					// 
					this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
					this.Controls.Add(this.gridLog);
					this.Name = "AutomationLogControl";
					this.Size = new System.Drawing.Size(860, 443);
					this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * Lists the clients returned by the client query in a grid with a checkbox column, code, name,
 * database and five read-only usage counts, and works in two modes. In standalone mode,
 * RefreshData loads the clients, and the toolbar refreshes the grid or deletes the checked
 * clients. Inside the assignment dialog, FillClients first stores the user logins and hides the
 * toolbar, then RefreshData sets each checkbox from the existing user-client links. Checkbox edits
 * and select-all clicks are collected per client GUID, and SetClients saves them for every stored
 * login. Each grid row carries its source client data row in Tag, and the handlers read the client
 * GUID from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PelvaTor;
using PelriDor;
using IxtaVik;


namespace TelbeNix.UserManagement
{
    public class ClientListControl : UserControl
    {
        /// <summary>
        /// Set by each RefreshData call and reused by refresh, delete, the user button and
        /// SetClients, so RefreshData must run before any of them.
        /// </summary>
        private TzBaseClientManager _manager;
        /// <summary>
        /// Logins being assigned, set by FillClients. It is null in standalone mode, where checkbox
        /// changes are not recorded.
        /// </summary>
        private List<string> _users;
        private IContainer components;
        private TzGrid dg_Clients;
        private TzToolStrip toolStrip;
        private TzStatusStrip statusStrip;
        private TzToolStripButton tsbRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private TzToolStripButton tsb_Delete;
        /// <summary>
        /// Maps each client GUID to the last checked state chosen here. Only clients touched in
        /// this control appear, and SetClients writes just these.
        /// </summary>
        private Dictionary<Guid, bool> dictClients = new();

        public ClientListControl()
        {
            InitializeComponent();

            // Skips column setup and localization IDs when hosted in the designer.
            if (DesignMode)
            {
                return;
            }

            tsbRefresh.TextID = 284384;
            tsb_Delete.TextID = 520165;

            // Column setup is wrapped in BeginUpdate/EndUpdate so the grid redraws once.
            dg_Clients.BeginUpdate();
            TzColumn col;

            var chkCell = new TzGridCheckBoxControl();            
            {
                // Untitled checkbox column. It is also the grid's select-all column, whose header
                // click raises SelectAllClicked.
                col = new TzColumn("colChecked", "");
                col.Width = 20;
                col.AllowEdit = true;
                col.AllowResize = true;
                col.EditControl = chkCell;

                dg_Clients.Columns.Add(col, -1);
                dg_Clients.SelectAllColumn = col;
                dg_Clients.SelectAllClicked += new Action<bool>(dg_Clients_SelectAllClicked);
            }

            col = new TzColumn("colCode", "Code");
            col.AllowEdit = true;
            col.AllowResize = true;
            col.AllowSort = true;
            col.Width = 80;
            col.CaptionID = 200165;
            dg_Clients.Columns.Add(col, -1);

            col = new TzColumn("colClient", "Client"); 
            col.AllowEdit = true;
            col.AllowResize = true;
            col.AllowSort = true;
            col.Width = 140;
            col.CaptionID = 200025;
            dg_Clients.Columns.Add(col, -1);

            // Button column; clicking it opens the user list for the selected client
            // (UserButton_Click).
            var colUserEdit = new TzGridButton(); colUserEdit.Click += UserButton_Click; colUserEdit.Text = "Users...";
            colUserEdit.LocalizationID = 284383;
            col = new TzColumn("users", "Assign users");
            col.CaptionID = 284382;
            col.Width = 100;
            col.AllowEdit = true;
            col.TextAlign = HorizontalAlignment.Center;
            col.EditControl = colUserEdit;
            dg_Clients.Columns.Add(col, -1);

            col = new TzColumn("colDB", "DB");
            col.AllowEdit = true;
            col.AllowResize = true;
            col.AllowSort = true;
            col.Width = 140;
            col.CaptionID = 200166;
            col.Visible = true;
            dg_Clients.Columns.Add(col, -1);

            // The five usage-count columns are read-only and use a number editor that hides zeros,
            // so a client without that usage shows an empty cell.
            col = new TzColumn("useDmsCount", TzLocalization.Localize("ID_CLIENTSGRID_DMS"));
            col.AllowEdit = false;
            col.AllowResize = true;
            col.AllowSort = true;
            col.Width = 60;
            col.Visible = true;
            col.EditControl = new TzGridNumberEdit() { IsShowZero = false };
            dg_Clients.Columns.Add(col, -1);

            col = new TzColumn("useObbenixScanCount", TzLocalization.Localize("ID_CLIENTSGRID_TOPALSCAN"));
            col.AllowEdit = false;
            col.AllowResize = true;
            col.AllowSort = true;
            col.Width = 60;
            col.Visible = true;
            col.EditControl = new TzGridNumberEdit() { IsShowZero = false };
            dg_Clients.Columns.Add(col, -1);

            col = new TzColumn("useObbenixArchiveCount", TzLocalization.Localize("ID_CLIENTSGRID_TOPALARCHIVE"));
            col.AllowEdit = false;
            col.AllowResize = true;
            col.AllowSort = true;
            col.Width = 60;
            col.Visible = true;
            col.EditControl = new TzGridNumberEdit() { IsShowZero = false };
            dg_Clients.Columns.Add(col, -1);

            col = new TzColumn("useDocuwareCount", TzLocalization.Localize("ID_CLIENTSGRID_DOCUWARELIGHT"));
            col.AllowEdit = false;
            col.AllowResize = true;
            col.AllowSort = true;
            col.Width = 60;
            col.Visible = true;
            col.EditControl = new TzGridNumberEdit() { IsShowZero = false };
            dg_Clients.Columns.Add(col, -1);

            col = new TzColumn("useEInvoiceCount", TzLocalization.Localize("ID_CLIENTSGRID_EINVOICE"));
            col.AllowEdit = false;
            col.AllowResize = true;
            col.AllowSort = true;
            col.Width = 60;
            col.Visible = true;
            col.EditControl = new TzGridNumberEdit() { IsShowZero = false };
            dg_Clients.Columns.Add(col, -1);

            dg_Clients.EndUpdate();
        }

        /// <summary>
        /// Grid layout is saved when the control leaves its parent and reloaded when it is
        /// attached, so column settings persist between openings.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (dg_Clients != null)
            {
                if (Parent == null)
                {
                    dg_Clients.SaveConfig(false);
                }
                else
                {
                    dg_Clients.LoadConfig(false);
                }
            }
        }

        /// <summary>
        /// Replaces all grid rows with the current client list. When dt_UserClient is given, each
        /// row's checkbox reflects how many of the stored logins already link to that client;
        /// without it, every checkbox starts unchecked.
        /// </summary>
        public async System.Threading.Tasks.Task RefreshData(TzBaseClientManager manager, TzDataTable dt_UserClient = null)
        {
            _manager = manager;
            using (var query = new TzQuery(TzCommand.ClientGlobalSelectNoJoin))
            {
                using (var res = await _manager.TaskQuery(query))
                {
                    // On a failed query, or if the control was disposed while awaiting, the grid
                    // is left as it was.
                    if (res.Result != TzCommandError.None || IsDisposed)
                    {
                        return;
                    }

                    var res_dt_Clients = new TzDataTable(TzTable.Client, res.DS);

                    // The finally makes sure EndUpdate runs even if filling a row throws.
                    dg_Clients.BeginUpdate();
                    try
                    {
                        dg_Clients.ClearRows();

                        // Groups the assignment rows by client GUID, each mapped to the logins
                        // linked to it.
                        var dictClient = new Dictionary<Guid, List<string>>();
                        if (dt_UserClient != null)
                        {
                            foreach (TzDataRow r in dt_UserClient)
                            {
                                var clientGuid = r[TzUserClientFrnFilter.ClientFrnGuid].GuidValue;
                                var user = r[TzUserClientFrnFilter.UserLogin].StringTrimValue;

                                List<string> users = null;
                                if (dictClient.ContainsKey(clientGuid))
                                {
                                    users = dictClient[clientGuid];
                                }
                                else
                                {
                                    users = new List<string>();
                                    dictClient.Add(clientGuid, users);
                                }

                                users.Add(user);
                            }
                        }

                        foreach (TzDataRow resClient in res_dt_Clients.Rows)
                        {
                            var row = dg_Clients.NewRow();
                            row["colCode"].Value = resClient[TzClientFilter.ClientCode].StringTrimValue;
                            row["colCode"].Editable = false;
                            row["colClient"].Value = resClient[TzClientFilter.ClientName].StringTrimValue;
                            row["colClient"].Editable = false;
                            row["colDB"].Value = resClient[TzClientFrnFilter.ClientCnnDatabase].StringTrimValue;
                            row["colDB"].Editable = false;

                            row["useDmsCount"].Value = resClient[TzClientFrnFilter.UseDmsCount].IntValue;
                            row["useObbenixScanCount"].Value = resClient[TzClientFrnFilter.UseObbenixScanCount].IntValue;
                            row["useObbenixArchiveCount"].Value = resClient[TzClientFrnFilter.UseObbenixArchiveCount].IntValue;
                            row["useDocuwareCount"].Value = resClient[TzClientFrnFilter.UseDocuwareCount].IntValue;
                            row["useEInvoiceCount"].Value = resClient[TzClientFrnFilter.UseEInvoiceCount].IntValue;
                            
                            // Example: with three logins in _users, a client linked to all three
                            // shows Checked, one linked to only one shows Indeterminate, and one
                            // absent from the dictionary shows Unchecked.
                            if (dictClient.ContainsKey(resClient[TzClientFilter.ClientGuid].GuidValue))
                            {
                                var count = dictClient[resClient[TzClientFilter.ClientGuid].GuidValue].Count;
                                row["colChecked"].Value = (_users.Count == count) ? CheckState.Checked :
                                                          ((count == 0) ? CheckState.Unchecked : CheckState.Indeterminate);
                            }
                            else
                            {
                                row["colChecked"].Value = CheckState.Unchecked;
                            }
                            
                            // Keeps the source row so the handlers can read the client GUID later.
                            row.Tag = resClient;

                            dg_Clients.Rows.Add(row);
                        }
                    }
                    finally
                    {
                        dg_Clients.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Stores the logins before RefreshData runs, because RefreshData compares link counts with
        /// _users.Count. It also hides the toolbar and status strip, since refresh and delete are
        /// not offered in the dialog.
        /// </summary>
        public async System.Threading.Tasks.Task FillClients(TzBaseClientManager manager, List<string> users, TzDataTable dt_UserClient)
        {
            _users = users;

            toolStrip.Visible = false;
            statusStrip.Visible = false;

            await RefreshData(manager, dt_UserClient);
        }

        /// <summary>
        /// Records isChecked for each row's client GUID, overwriting any earlier choice for the
        /// same client.
        /// </summary>
        private void SetClient(bool isChecked, TzRow[] rows)
        {
            foreach (var row in rows)
            {
                var clientGuid = ((TzDataRow)row.Tag)[TzClientFilter.ClientGuid].GuidValue;

                if (dictClients.ContainsKey(clientGuid))
                {
                    dictClients[clientGuid] = isChecked;
                }
                else
                {
                    dictClients.Add(clientGuid, isChecked);
                }
            }
        }

        /// <summary>
        /// Writes one row per login and touched client, each carrying the retrieve flag chosen for
        /// that client; for example, 2 logins and 3 toggled clients give 6 rows. With nothing
        /// toggled, no query is sent and None is returned. Otherwise the result of the synchronous
        /// save query is returned.
        /// </summary>
        public TzCommandError SetClients()
        {
            var dt = new TzDataTable(TzTable.UserClient);
            foreach (var user in _users)
            {
                foreach (var key in dictClients.Keys)
                {
                    var retrieve = dictClients[key];
                    var dr = dt.NewRow();
                    dr[TzUserClientFrnFilter.UserLogin].Value = user;
                    dr[TzUserClientFrnFilter.UserClientRetrieve].Value = retrieve;
                    dr[TzUserClientFrnFilter.ClientFrnGuid].Value = key;
                    dt.Rows.Add(dr);
                }
            }

            if (dt.Rows.Count == 0)
            {
                return TzCommandError.None;
            }

            using (var query = new TzQuery(this, TzCommand.UserClientSave))
            {
                // Only the login, retrieve flag and client GUID columns are exported to the query.
                query.DS.Tables.Add(dt.Export(TzFilter.EmptyFilter | TzUserClientFrnFilter.UserLogin | TzUserClientFrnFilter.UserClientRetrieve | TzUserClientFrnFilter.ClientFrnGuid));
                return _manager.Query(query);
            }
        }

        /// <summary>
        /// Tracks checkbox edits only in assignment mode. It reads the cell's value as it stands
        /// when the event fires.
        /// </summary>
        private void dg_Clients_BeforeRowEdited(GridEventArgs args, TzRow row, string columnName)
        {
            if (_users != null && columnName == "colChecked")
            {
                SetClient(row["colChecked"].BoolValue, new TzRow[] { row });
            }
        }

        /// <summary>
        /// Does nothing without a selected row. When the user list form runs its callback, the grid
        /// is reloaded without assignment data.
        /// </summary>
        private void UserButton_Click(object sender, EventArgs e)
        {
            if(dg_Clients.SelectedRow == null)
            {
                return;
            }
            var clientGuid = (dg_Clients.SelectedRow.Tag as TzDataRow)[TzClientFilter.ClientGuid].GuidValue;
            UserListForm.ShowForm(this, _manager, clientGuid, async delegate { await RefreshData(_manager); });
        }

        /// <summary>
        /// In assignment mode, applies the select-all state to every grid row.
        /// </summary>
        private void dg_Clients_SelectAllClicked(bool selectAll)
        {
            if (_users != null)
            {
                SetClient(selectAll, dg_Clients.Rows.ToArray());
            }
        }

        private async void tsbRefresh_Click(object sender, EventArgs e)
        {
            await RefreshData(_manager);
        }

        /// <summary>
        /// Deletes every checked client in one ClientDelete query, with removeDMS false for each,
        /// then reloads the grid on success. With no checked rows, nothing is sent.
        /// </summary>
        private async void tsb_Delete_Click(object sender, EventArgs e)
        {
            var guids = new List<Guid>();

            foreach (TzRow row in dg_Clients.Rows)
            {
                if (row["colChecked"].BoolValue == true)
                {
                    var client = (TzDataRow)row.Tag;
                    guids.Add(client[TzClientFilter.ClientGuid].GuidValue);
                }
            }
            
            if (guids.Count == 0)
            {
                return;
            }

            using (var q = new TzQuery(TzCommand.ClientDelete))
            {
                var dt = q.DS.Tables.Add("Client");
                dt.Columns.Add("GUID", typeof(Guid));
                dt.Columns.Add("removeDMS", typeof(bool));
                foreach (var guid in guids)
                {
                    var row = dt.NewRow();
                    row["GUID"] = guid;
                    row["removeDMS"] = false;
                    dt.Rows.Add(row);
                }

                using (var q2 = await _manager.TaskQuery(q))
                {
                    if (q2.Result != TzCommandError.None || IsDisposed)
                    {
                        return;
                    }

                    await RefreshData(_manager);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, the toolbar (refresh, separator, delete) and the status strip. The grid
        /// fills the space between the strips and hooks BeforeRowEdited.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ClientListControl));
            dg_Clients = new TzGrid();
            toolStrip = new TzToolStrip();
            tsbRefresh = new TzToolStripButton();
            statusStrip = new TzStatusStrip();
            toolStripSeparator1 = new ToolStripSeparator();
            tsb_Delete = new TzToolStripButton();
            toolStrip.SuspendLayout();
            SuspendLayout();

            dg_Clients.ActivateFirstCellOnEnter = true;
            dg_Clients.AllowDelete = false;
            dg_Clients.AllowDrop = true;
            dg_Clients.AllowFiltering = true;
            dg_Clients.AllowMultiSelect = false;
            dg_Clients.BackColor = Color.White;
            dg_Clients.CanAddNewRow = false;
            dg_Clients.CanSearch = true;
            dg_Clients.ColumnBackColor = Color.LightGray;
            dg_Clients.ConfigActive = true;
            dg_Clients.ConfirmDelete = true;
            dg_Clients.CopyCellVisibleWhenCreateNewRow = false;
            dg_Clients.DashStyle = DashStyle.Dot;
            dg_Clients.Dock = DockStyle.Fill;
            dg_Clients.DoNotShowCaptionCreateNewRow = false;
            dg_Clients.FirstVisibleRowNumber = 0;
            dg_Clients.LineColor = Color.LightGray;
            dg_Clients.Location = new Point(0, 25);
            dg_Clients.Name = "dg_Clients";
            dg_Clients.ReadOnly = false;
            dg_Clients.RowsCount = 0;
            dg_Clients.RowsCountToSendRequest = 5;
            dg_Clients.ShowExportExcel = true;
            dg_Clients.Size = new Size(853, 298);
            dg_Clients.Sortable = true;
            dg_Clients.TabIndex = 1;
            dg_Clients.UnFocusedSelectedColor = Color.Gray;
            dg_Clients.VirtualSorting = false;
            dg_Clients.BeforeRowEdited += new RowBeforeEditedEventHandler(dg_Clients_BeforeRowEdited);

            toolStrip.ConfigActive = true;
            toolStrip.Items.AddRange(new ToolStripItem[] { tsbRefresh, toolStripSeparator1, tsb_Delete });
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(853, 25);
            toolStrip.TabIndex = 2;
            toolStrip.Text = "tzToolStrip1";
            toolStrip.TextID = -1;

            tsbRefresh.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbRefresh.Image = (Image)resources.GetObject("tsbRefresh.Image");
            tsbRefresh.ImageTransparentColor = Color.Magenta;
            tsbRefresh.Name = "tsbRefresh";
            tsbRefresh.Size = new Size(50, 22);
            tsbRefresh.Text = "Refresh";
            tsbRefresh.TextID = -1;
            tsbRefresh.Click += new EventHandler(tsbRefresh_Click);

            statusStrip.Location = new Point(0, 323);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new Size(853, 22);
            statusStrip.TabIndex = 3;
            statusStrip.Text = "tzStatusStrip1";
            statusStrip.TextID = -1;

            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);

            tsb_Delete.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsb_Delete.Image = (Image)resources.GetObject("tsb_Delete.Image");
            tsb_Delete.ImageTransparentColor = Color.Magenta;
            tsb_Delete.Name = "tsb_Delete";
            tsb_Delete.Size = new Size(81, 22);
            tsb_Delete.Text = "Delete clients";
            tsb_Delete.TextID = -1;
            tsb_Delete.Click += new EventHandler(tsb_Delete_Click);

            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            Controls.Add(dg_Clients);
            Controls.Add(statusStrip);
            Controls.Add(toolStrip);
            Name = "ClientListControl";
            Size = new Size(853, 345);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

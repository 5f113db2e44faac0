/*
 * A Windows Forms control lists the user accounts that the server reports as network logins in a
 * checkbox grid and lets the operator kick the checked users or send them a text message.
 * RefreshData stores the client manager it is given and rebuilds the grid from a
 * GetAllUserAccounts query. The refresh, kick and message buttons all reuse that stored manager,
 * so they depend on RefreshData having run first. The kick and message handlers identify each
 * checked row through the account row kept in its Tag, send one query, and then reload the grid.
 * The grid's saved layout is loaded when the control gets a parent and saved when it loses one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace TelbeNix.UserManagement
{
    /// <summary>
    /// Represents a control that manages and displays a list of active user connections.
    /// </summary>
    /// <remarks>The ActiveConnectionsControl provides a grid-based interface for viewing currently connected
    /// users, along with options to kick users or send messages to selected users. Server communication is done
    /// through a PelvaTor.TzBaseClientManager.</remarks>
    public class ActiveConnectionsControl : UserControl
    {
        /// <summary>
        /// Manager from the most recent RefreshData call. Every button handler sends its query
        /// through it and passes it back to RefreshData.
        /// </summary>
        private PelvaTor.TzBaseClientManager _manager;

        private System.ComponentModel.IContainer components = null;
        private PelriDor.TzGrid gridUsers;
        private Panel panelUsersButtons;
        private PelriDor.TzButton btn_SendMessage;
        private PelriDor.TzButton btn_KickUser;
        private PelriDor.TzButton btn_RefreshUsers;
        private PelriDor.Line lineObbenixUsers;
        private PelriDor.Line lineMessage;
        private PelriDor.TzTextBox tb_Message;

        /// <summary>
        /// Initializes a new instance of the ActiveConnectionsControl class.
        /// </summary>
        /// <remarks>This constructor sets up the control's user interface and prepares grid columns for
        /// displaying active user connections. The grid columns and captions are not set up when the control is in
        /// design mode.</remarks>
        public ActiveConnectionsControl()
        {
            InitializeComponent();

            // When DesignMode is true, the grid gets no columns and the buttons and lines keep the
            // plain texts set in InitializeComponent.
            if (DesignMode)
            {
                return;
            }

            // Column additions are batched between BeginUpdate and the EndUpdate below. The column
            // keys ("check", "login", "uul", "SSL" and so on) must match the keys that RefreshData
            // and the button handlers index rows by.
            gridUsers.BeginUpdate();

            // The only column a user is meant to edit. It is also the grid's select-all column,
            // and the kick and message handlers act on exactly the rows where it is ticked.
            TzColumn columnCheck = new TzColumn("check", "");
            columnCheck.CaptionID = 0;
            columnCheck.Width = 20;
            columnCheck.AllowEdit = true;
            columnCheck.EditControl = new PelriDor.TzGridCheckBox();
            gridUsers.Columns.Add(columnCheck);
            gridUsers.SelectAllColumn = columnCheck;

            TzColumn columnLogin = new TzColumn("login", "Login");
            columnLogin.CaptionID = 284176;
            columnLogin.Width = 80;
            columnLogin.AllowEdit = true;
            gridUsers.Columns.Add(columnLogin);

            TzColumn columnName = new TzColumn("name", "Name");
            columnName.CaptionID = 284177;
            columnName.Width = 120;
            columnName.AllowEdit = true;
            gridUsers.Columns.Add(columnName);

            // Shown as a checkbox but with AllowEdit false, so it only displays the account's
            // flag.
            TzColumn columnUserUnderControl = new TzColumn("uul", "UUL");
            columnUserUnderControl.CaptionID = 284179;
            columnUserUnderControl.Width = 30;
            columnUserUnderControl.AllowEdit = false;
            columnUserUnderControl.EditControl = new PelriDor.TzGridCheckBox();
            gridUsers.Columns.Add(columnUserUnderControl);

            TzColumn columnIP = new TzColumn("ip", "IP");
            columnIP.CaptionID = 284180;
            columnIP.Width = 100;
            columnIP.AllowEdit = true;
            gridUsers.Columns.Add(columnIP);

            TzColumn columnLastLogin = new TzColumn("lastLogin", "Last login at");
            columnLastLogin.CaptionID = 284190;
            columnLastLogin.Width = 120;
            columnLastLogin.AllowEdit = false;
            gridUsers.Columns.Add(columnLastLogin);

            TzColumn columnLoginType = new TzColumn("type", "Login Type");
            columnLoginType.CaptionID = 284194;
            columnLoginType.Width = 70;
            columnLoginType.AllowEdit = false;
            gridUsers.Columns.Add(columnLoginType);

            // The two command columns and the SSL column below start hidden, although RefreshData
            // still fills them for every row.
            TzColumn columnCurrentCommand = new TzColumn("currCmd", "Current Command");
            columnCurrentCommand.CaptionID = 284385;
            columnCurrentCommand.Width = 200;
            columnCurrentCommand.AllowEdit = false;
            columnCurrentCommand.Visible = false;
            gridUsers.Columns.Add(columnCurrentCommand);

            TzColumn columnPreviousCommand = new TzColumn("prevCmd", "Previous Command");
            columnPreviousCommand.CaptionID = 284386;
            columnPreviousCommand.Width = 200;
            columnPreviousCommand.AllowEdit = false;
            columnPreviousCommand.Visible = false;
            gridUsers.Columns.Add(columnPreviousCommand);

            TzColumn columnPrevCommandSSLThumbprint = new TzColumn("SSL", "SSL Thumbprint");
            columnPrevCommandSSLThumbprint.CaptionID = 284245;
            columnPrevCommandSSLThumbprint.Width = 120;
            columnPrevCommandSSLThumbprint.Visible = false;
            columnPrevCommandSSLThumbprint.AllowEdit = false;
            gridUsers.Columns.Add(columnPrevCommandSSLThumbprint);


            gridUsers.EndUpdate(PelriDor.TzGridRedrawObjectType.None);

            // TextID values replace the zero IDs that the designer code assigns to the buttons and
            // captions.
            btn_RefreshUsers.TextID = 284171;
            btn_KickUser.TextID = 284172;
            btn_SendMessage.TextID = 284173;
            lineMessage.TextID = 284175;

            lineObbenixUsers.TextID = 284355;
        }


        /// <summary>
        /// Loading on attach and saving on detach keeps the grid's stored configuration in step
        /// with each time the control is shown or removed. The null check guards against gridUsers
        /// not being created yet.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (gridUsers != null)
            {
                if (Parent == null)
                {
                    gridUsers.SaveConfig(false);
                }
                else
                {
                    gridUsers.LoadConfig(false);
                }
            }
        }


        /// <summary>
        /// Refreshes the list of users by querying the server and updating the grid view.
        /// </summary>
        /// <remarks>The method queries the server for the latest user account data and shows the network
        /// logins in the grid. If the client manager is not logged in, the grid is cleared.</remarks>
        /// <param name="manager">
        /// The <see cref="PelvaTor.TzBaseClientManager"/> instance used to communicate with the server and retrieve user account data.</param>
        public void RefreshData(PelvaTor.TzBaseClientManager manager)
        {
            // The manager is stored before the login check, so the Refresh button has a manager to
            // reuse even when this call leaves the grid empty.
            _manager = manager;

            // The try/finally makes sure EndUpdate runs after the early return or an exception.
            gridUsers.BeginUpdate();

            try
            {
                // Rows are cleared first, so a manager that is not logged in, or a query that
                // fails, leaves an empty grid with no error shown.
                gridUsers.ClearRows();

                if (!manager.IsLogined)
                {
                    return;
                }

                using (TzQuery query = new TzQuery(TzCommand.GetAllUserAccounts))
                {
                    using (TzQuery result = manager.ProcessQuery(query))
                    {
                        if (result.Result == TzCommandError.Success)
                        {
                            TzDataTable dt = new TzDataTable(TzTable.UserAccount, result.DS);
                            List<TzRow> tRows = new List<TzRow>();

                            foreach (TzDataRow dr in dt.Rows)
                            {
                                // Accounts whose IsNetLogin flag is false are skipped entirely.
                                if (!dr[TzUserAccountFrnFilter.IsNetLogin].BooleanValue)
                                {
                                    continue;
                                }

                                TzRow row = gridUsers.NewRow();

                                // The kick and message handlers read NetClientFID and LoginName
                                // from this source row, so every grid row must carry its TzDataRow
                                // here.
                                row.Tag = dr;

                                row["login"].Value = dr[TzUserAccountFilter.LoginName].StringValue;
                                row["name"].Value = dr[TzUserAccountFilter.Name].StringValue;
                                row["uul"].Value = dr[TzUserAccountFilter.UserUnderControl].BooleanValue;
                                row["ip"].Value = dr[TzUserAccountFrnFilter.LastKnownIP].StringValue;
                                row["lastLogin"].Value = new LoginValue(dr[TzUserAccountFilter.LastKnownTime].DateTimeValue);
                                row["SSL"].Value = dr[TzUserAccountFrnFilter.PevCmdSSLThumbprint].StringTrimValue;

                                // The stored integer is narrowed to ushort and then cast to the
                                // enum. TzCommand.Error is shown as an empty cell. Any other value
                                // shows its enum name, or its number if no name matches it.
                                TzCommand currCmd = (TzCommand)(ushort)dr[TzUserAccountFrnFilter.CurrentCommand].IntValue;
                                row["currCmd"].Value = currCmd == TzCommand.Error ? "" : currCmd.ToString();

                                TzCommand prevCmd = (TzCommand)(ushort)dr[TzUserAccountFrnFilter.PreviousCommand].IntValue;
                                row["prevCmd"].Value = prevCmd == TzCommand.Error ? "" : prevCmd.ToString();

                                // The web-account flag takes precedence: such a row is labelled
                                // SYS whatever its login specification says.
                                if (dr[TzUserAccountFrnFilter.IsWebAccount].BooleanValue)
                                {
                                    row["type"].Value = TzLocalization.CreateText(284196, "SYS");
                                }
                                else
                                {
                                    // The specification strings are compared without regard to
                                    // case. Any value that matches none of them falls through to
                                    // OBBENIX.
                                    string clientSpecification = dr[TzUserAccountFrnFilter.LoginSpecification].StringTrimValue;
                                    // The web-application test runs before the fixed-name
                                    // comparisons, so it wins if a specification would match both.
                                    if (TzTypesSettings.IsObbenixWebApplication(clientSpecification))
                                    {
                                        row["type"].Value = TzLocalization.CreateText(284356, "WEB");
                                    }
                                    else if (TzIxtaVikHelper.EqualNoCase(clientSpecification, "OBBENIX API", false))
                                    {
                                        row["type"].Value = TzLocalization.CreateText(284195, "API");
                                    }
                                    else if (TzIxtaVikHelper.EqualNoCase(clientSpecification, "obbenix-rest-api", false))
                                    {
                                        row["type"].Value = TzLocalization.CreateText(284392, "REST");
                                    }
                                    else if (TzIxtaVikHelper.EqualNoCase(clientSpecification, "OBBENIX Excel Addin", false))
                                    {
                                        row["type"].Value = TzLocalization.CreateText(284393, "EXCEL");
                                    }
                                    else
                                    {
                                        row["type"].Value = TzLocalization.CreateText(284197, "OBBENIX");
                                    }
                                }

                                // The row is placed in the list before its cells are locked, but
                                // it is the same object, so the locks still apply when AddRange
                                // runs.
                                tRows.Add(row);

                                // These columns allow editing at column level, so each cell is
                                // locked here one by one. Only the check cell stays editable.
                                row["login"].Editable = false;
                                row["name"].Editable = false;
                                row["ip"].Editable = false;
                            }

                            // All rows are added in one call instead of one at a time.
                            gridUsers.Rows.AddRange(tRows);
                        }
                    }
                }
            }
            finally
            {
                gridUsers.EndUpdate();
            }
        }


        private void btn_RefreshUsers_Click(object sender, EventArgs e)
        {
            RefreshData(_manager);
        }


        /// <summary>
        /// Collects the ticked rows into a "User" table, sends a KickUsers query, then reloads the
        /// grid.
        /// </summary>
        private void btn_KickUser_Click(object sender, EventArgs e)
        {
            // Each row fills exactly one of the two columns and leaves the other DBNull. For
            // example, an account with an empty NetClientFID sends its trimmed login, and an
            // account with a FID sends only the FID.
            DataTable dtKickUsers = new DataTable("User");
            dtKickUsers.Columns.Add("login", typeof(string));
            dtKickUsers.Columns.Add("netClientFID", typeof(Guid));

            foreach (TzRow row in gridUsers.Rows)
            {
                if (row["check"].BoolValue)
                {
                    DataRow drNew = dtKickUsers.NewRow();

                    // The cast relies on RefreshData having stored a TzDataRow in the Tag of every
                    // row.
                    TzDataRow tzUserAccount = (TzDataRow)row.Tag;

                    if (tzUserAccount[TzUserAccountFrnFilter.NetClientFID].GuidValue == Guid.Empty)
                    {
                        drNew["login"] = tzUserAccount[TzUserAccountFilter.LoginName].StringTrimValue;
                    }
                    else
                    {
                        drNew["netClientFID"] = tzUserAccount[TzUserAccountFrnFilter.NetClientFID].GuidValue;
                    }

                    dtKickUsers.Rows.Add(drNew);
                }
            }

            // No query is sent when nothing is ticked, but the grid is still reloaded below.
            if (dtKickUsers.Rows.Count > 0)
            {
                using (TzQuery query = new TzQuery(TzCommand.KickUsers))
                {
                    query.DS.Tables.Add(dtKickUsers);

                    // The reply is only disposed; the grid reload that follows is what shows the
                    // result.
                    using (TzQuery result = _manager.ProcessQuery(query))
                    {
                    }
                }
            }

            // Reloading rebuilds every row, which also clears all checkmarks.
            RefreshData(_manager);
        }

        /// <summary>
        /// Uses the same ticked-row selection as the kick handler, but sends a BroadcastMessage
        /// query that carries the message text as well.
        /// </summary>
        private void btn_SendMessage_Click(object sender, EventArgs e)
        {
            DataTable dtKickUsers = new DataTable("User");
            dtKickUsers.Columns.Add("login", typeof(string));
            dtKickUsers.Columns.Add("netClientFID", typeof(Guid));

            foreach (TzRow row in gridUsers.Rows)
            {
                if (row["check"].BoolValue)
                {
                    DataRow drNew = dtKickUsers.NewRow();

                    TzDataRow tzUserAccount = (TzDataRow)row.Tag;

                    if (tzUserAccount[TzUserAccountFrnFilter.NetClientFID].GuidValue == Guid.Empty)
                    {
                        drNew["login"] = tzUserAccount[TzUserAccountFilter.LoginName].StringTrimValue;
                    }
                    else
                    {
                        drNew["netClientFID"] = tzUserAccount[TzUserAccountFrnFilter.NetClientFID].GuidValue;
                    }

                    dtKickUsers.Rows.Add(drNew);
                }
            }

            if (dtKickUsers.Rows.Count > 0)
            {
                using (TzQuery query = new TzQuery(TzCommand.BroadcastMessage))
                {
                    // The query's dataset gets a "Message" table with one row holding the text box
                    // contents as typed, empty text included, and the "User" table is added after
                    // it.
                    DataTable dtMessage = query.DS.Tables.Add("Message");
                    dtMessage.Columns.Add("text", typeof(string));

                    DataRow drMessage = dtMessage.NewRow();
                    drMessage["text"] = tb_Message.Text;
                    dtMessage.Rows.Add(drMessage);

                    query.DS.Tables.Add(dtKickUsers);

                    using (TzQuery result = _manager.ProcessQuery(query))
                    {
                    }
                }
            }

            // As with kicking, the grid is reloaded even when nothing was sent.
            RefreshData(_manager);
        }


        /// <summary>
        /// Disposes the designer component container, if any, before the base control cleans up its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Layout is built by the designer. The grid is added first, so it sits at the front of the
        /// z-order and its Fill dock takes whatever space the top caption line and the bottom
        /// button panel, caption line and message box leave.
        /// </summary>
        private void InitializeComponent()
        {
            gridUsers = new PelriDor.TzGrid();
            panelUsersButtons = new System.Windows.Forms.Panel();
            btn_SendMessage = new PelriDor.TzButton();
            btn_KickUser = new PelriDor.TzButton();
            btn_RefreshUsers = new PelriDor.TzButton();
            lineObbenixUsers = new PelriDor.Line();
            lineMessage = new PelriDor.Line();
            tb_Message = new PelriDor.TzTextBox();
            panelUsersButtons.SuspendLayout();
            SuspendLayout();
            // 
            // gridUsers
            // 
            gridUsers.ActivateFirstCellOnEnter = true;
            gridUsers.AllowDelete = false;
            gridUsers.AllowDrop = true;
            gridUsers.AllowFiltering = true;
            gridUsers.AllowMultiSelect = false;
            gridUsers.BackColor = Color.White;
            gridUsers.BorderStyle = BorderStyle.FixedSingle;
            gridUsers.CanAddNewRow = false;
            gridUsers.CanSearch = true;
            gridUsers.ColumnBackColor = Color.LightGray;
            gridUsers.ConfigActive = true;
            gridUsers.ConfirmDelete = true;
            gridUsers.CopyCellVisibleWhenCreateNewRow = false;
            gridUsers.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            gridUsers.Dock = DockStyle.Fill;
            gridUsers.DoNotShowCaptionCreateNewRow = false;
            gridUsers.FirstVisibleRowNumber = 0;
            gridUsers.LineColor = Color.LightGray;
            gridUsers.Location = new Point(0, 18);
            gridUsers.Name = "gridUsers";
            gridUsers.ReadOnly = false;
            gridUsers.RowsCount = 0;
            gridUsers.RowsCountToSendRequest = 5;
            gridUsers.ShowExportExcel = true;
            gridUsers.Size = new Size(644, 288);
            gridUsers.Sortable = true;
            gridUsers.TabIndex = 11;
            gridUsers.UnFocusedSelectedColor = Color.Gray;
            gridUsers.VirtualSorting = false;
            // 
            // panelUsersButtons
            // 
            panelUsersButtons.Controls.Add(btn_SendMessage);
            panelUsersButtons.Controls.Add(btn_KickUser);
            panelUsersButtons.Controls.Add(btn_RefreshUsers);
            panelUsersButtons.Dock = DockStyle.Bottom;
            panelUsersButtons.Location = new Point(0, 306);
            panelUsersButtons.Name = "panelUsersButtons";
            panelUsersButtons.Size = new Size(644, 34);
            panelUsersButtons.TabIndex = 14;
            // 
            // btn_SendMessage
            // 
            btn_SendMessage.BackColor = SystemColors.Control;
            btn_SendMessage.Location = new Point(190, 6);
            btn_SendMessage.Name = "btn_SendMessage";
            btn_SendMessage.Size = new Size(88, 23);
            btn_SendMessage.TabIndex = 5;
            btn_SendMessage.Text = "Send Message";
            btn_SendMessage.TextID = 0;
            btn_SendMessage.TooltipText = "";
            btn_SendMessage.UseVisualStyleBackColor = false;
            btn_SendMessage.Click += btn_SendMessage_Click;
            // 
            // btn_KickUser
            // 
            btn_KickUser.BackColor = SystemColors.Control;
            btn_KickUser.Location = new Point(97, 6);
            btn_KickUser.Name = "btn_KickUser";
            btn_KickUser.Size = new Size(88, 23);
            btn_KickUser.TabIndex = 4;
            btn_KickUser.Text = "Kick Users";
            btn_KickUser.TextID = 0;
            btn_KickUser.TooltipText = "";
            btn_KickUser.UseVisualStyleBackColor = false;
            btn_KickUser.Click += btn_KickUser_Click;
            // 
            // btn_RefreshUsers
            // 
            btn_RefreshUsers.BackColor = SystemColors.Control;
            btn_RefreshUsers.Location = new Point(3, 6);
            btn_RefreshUsers.Name = "btn_RefreshUsers";
            btn_RefreshUsers.Size = new Size(88, 23);
            btn_RefreshUsers.TabIndex = 3;
            btn_RefreshUsers.Text = "Refresh";
            btn_RefreshUsers.TextID = 0;
            btn_RefreshUsers.TooltipText = "";
            btn_RefreshUsers.UseVisualStyleBackColor = false;
            btn_RefreshUsers.Click += btn_RefreshUsers_Click;
            // 
            // lineObbenixUsers
            // 
            lineObbenixUsers.Caption = "Obbenix Users";
            lineObbenixUsers.Dock = DockStyle.Top;
            lineObbenixUsers.ForeColor = Color.Blue;
            lineObbenixUsers.LineColor = Color.Gray;
            lineObbenixUsers.LineOrientation = PelriDor.LineOrientation.Right;
            lineObbenixUsers.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            lineObbenixUsers.LineWidth = 1;
            lineObbenixUsers.Location = new Point(0, 0);
            lineObbenixUsers.Name = "lineObbenixUsers";
            lineObbenixUsers.Size = new Size(644, 18);
            lineObbenixUsers.TabIndex = 10;
            lineObbenixUsers.Text = "Obbenix Users";
            lineObbenixUsers.TextID = 0;
            // 
            // lineMessage
            // 
            lineMessage.Caption = "Message";
            lineMessage.Dock = DockStyle.Bottom;
            lineMessage.ForeColor = Color.Blue;
            lineMessage.LineColor = Color.Gray;
            lineMessage.LineOrientation = PelriDor.LineOrientation.Right;
            lineMessage.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            lineMessage.LineWidth = 1;
            lineMessage.Location = new Point(0, 340);
            lineMessage.Name = "lineMessage";
            lineMessage.Size = new Size(644, 18);
            lineMessage.TabIndex = 12;
            lineMessage.Text = "Message";
            lineMessage.TextID = 0;
            // 
            // tb_Message
            // 
            tb_Message.AllowPaste = true;
            tb_Message.BorderStyle = BorderStyle.FixedSingle;
            tb_Message.Dock = DockStyle.Bottom;
            tb_Message.Location = new Point(0, 358);
            tb_Message.Multiline = true;
            tb_Message.Name = "tb_Message";
            tb_Message.ScrollBars = ScrollBars.Both;
            tb_Message.Size = new Size(644, 100);
            tb_Message.TabIndex = 13;
            // 
            // ActiveConnectionsControl
            // 
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gridUsers);
            Controls.Add(panelUsersButtons);
            Controls.Add(lineObbenixUsers);
            Controls.Add(lineMessage);
            Controls.Add(tb_Message);
            Name = "ActiveConnectionsControl";
            Size = new Size(644, 458);
            panelUsersButtons.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

/*
 * Hosts a DBManagementControl in a fixed-size dialog, in one of two modes: it can only test a
 * server connection, or it can create or select a database and collect path and option choices for
 * it. The constructor sets up the embedded control and subscribes to its events. Those handlers
 * call CheckValue and ShowSections to change the confirm caption and which groups are visible, and
 * FitHeight then resizes the window to fit them. On show, the database instances are refreshed
 * unless Shift is held or the dialog is in connection-only mode. The confirm click copies the path
 * and options into the control's Settings, creates the database if it is new, and checks it when
 * withData is set. DialogResult becomes OK only after every step it runs succeeds. dbPath and
 * defDBPath are shared by the path handlers and are reloaded from dbControl.DataPath whenever that
 * value is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using PelriDor;
using TelbeNix.Controls;

namespace IxtaVik
{
    public class TzFormCreateDB : TzForm
    {
        private TzButton btn_Create;
        private TzButton btn_ChoicePath;
        private TzTextBox tb_Location;
        private TzCheckBox chb_DefPath;
        private TzGroupBox gb_Path;
        private Panel panelButtons;
        private Panel dbControlPanel;
        private DBManagementControl dbControl;
        private TzButton btn_Cancel;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel;
        private TzGroupBox gb_Options;
        private TzCheckBox chb_TemplateClients;
        private ToolStripProgressBar toolStripProgressBar;
        private TzCheckBox chb_IsSetInactiveUsers;

        /// <summary>
        /// When true, the dialog hides both groups, captions the confirm button OK and only tests
        /// connectivity on confirm.
        /// </summary>
        private bool checkConnectionOnly;
        /// <summary>
        /// Designer height of gb_Options, captured in InitForm; CheckValue sets the group 24 pixels
        /// shorter than this, e.g. 66 becomes 42.
        /// </summary>
        private int defOptionsHeight;

        public event ObbenixDBEventHandler OnDatabaseDeleted;


        public bool DBSelected => !dbControl.IsDatabaseNew;

        public ObbenixDB DB => dbControl.Settings;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSetInactiveUsers
        {
            get => chb_IsSetInactiveUsers.Checked;
            set => chb_IsSetInactiveUsers.Checked = value;
        }

        private string defDBPath = string.Empty;
        /// <summary>
        /// Used to build the data and log file paths even when the default-path box is checked; the
        /// folder browser and the control's DataPath both overwrite it.
        /// </summary>
        private string dbPath = string.Empty;
        private bool withData = true;
        private bool showPath = true;
        private bool showOptions = true;

        /// <summary>
        /// Builds only the designer controls; dbControl is left unassigned here.
        /// </summary>
        protected TzFormCreateDB()
        {
            InitializeComponent();
        }

        public TzFormCreateDB(
            IDBQueryManager manager,
            ObbenixDB db,
            TzDBSettings dbSettings,
            bool hideSysDatabases = true,
            bool checkConnectionOnly = false,
            bool withData = true
        )
        : base(false, true)
        {
            // Must run first: it creates dbControlPanel, the status label and the progress bar
            // that the lines below hand to dbControl.
            InitForm();
            this.checkConnectionOnly = checkConnectionOnly;
            this.withData = withData;
            dbControl = new DBManagementControl();

            dbControl.OnDatabaseDeleted += dbControl_OnDatabaseDeleted;
            dbControl.dbSettings = dbSettings;
            dbControl.DatabasesVisible = !checkConnectionOnly;
            dbControl.HideSysDatabases = hideSysDatabases;
            dbControl.CanCreateDB = false;
            dbControl.Settings = db;
            dbControl.label = toolStripStatusLabel;
            dbControl.progressBar = toolStripProgressBar;
            dbControl.manager = manager;

            dbControl.OnDataBaseChanged += DbControl_OnDataBaseChanged;
            dbControl.OnLockedChanged += DbControl_OnLockedChanged;
            dbControl.OnDataBaseRestored += DbControl_OnDataBaseRestored;
            dbControl.OnErrorStateChanged += DbControl_OnErrorStateChanged;

            dbControlPanel.Controls.Add(dbControl);
            dbControl.Dock = DockStyle.Fill;
            // Sizes the panel to the control now and again whenever its credentials area is shown
            // or hidden.
            FitDbControl();
            dbControl.OnCredentialsVisibleChanged += (s, e) => FitDbControl();

            // The designer leaves this box unchecked, so checking it fires CheckedChanged, which
            // shows defDBPath and disables the browse button.
            chb_DefPath.Checked = true;
        }

        private void FitDbControl()
        {
            // The panel height must be set first because FitHeight adds it into the total.
            dbControlPanel.Height = dbControl.RequiredHeight;
            FitHeight();
        }

        private void ShowSections(bool path, bool options)
        {
            showPath = path;
            showOptions = options;
            gb_Path.Visible = path;
            gb_Options.Visible = options;
            FitHeight();
        }

        private void FitHeight()
        {
            // Client height is padding plus each visible band; with the designer sizes and both
            // groups shown this is 12+70+30+22+68+66 = 268, which matches the designer ClientSize.
            // The border height (Height minus ClientSize.Height) is then added.
            int desiredContent = Padding.Vertical
                + dbControlPanel.Height
                + panelButtons.Height
                + statusStrip1.Height
                + (showPath ? gb_Path.Height : 0)
                + (showOptions ? gb_Options.Height : 0);
            var size = new System.Drawing.Size(Width, desiredContent + (Height - ClientSize.Height));

            // Limits are cleared first so the old minimum or maximum cannot clamp the new size;
            // pinning both afterwards stops the user from resizing.
            MinimumSize = System.Drawing.Size.Empty;
            MaximumSize = System.Drawing.Size.Empty;
            Size = size;
            MinimumSize = size;
            MaximumSize = size;
        }

        protected override void InitForm()
        {
            base.InitForm();
            InitializeComponent();
            statusStrip1.SizingGrip = false;
            defOptionsHeight = gb_Options.Height;
        }

        protected override void Localization()
        {
            base.Localization();

            if (checkConnectionOnly)
            {
                Text = "Server";
                TextID = 284301;
            }
            else
            {
                Text = "Create/Select database";
                TextID = 265116;
            }

            gb_Path.TextID = 265002;
            chb_DefPath.TextID = 265003;
            btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
            gb_Options.TextID = 265118;
            chb_TemplateClients.TextID = 265119;
            chb_IsSetInactiveUsers.TextID = 265120;
        }

        protected override async void OnShown(System.EventArgs e)
        {
            // Applies the existing-database layout before the first paint; the real
            // new-or-existing state is applied once the refresh finishes.
            CheckValue(false);

            base.OnShown(e);

            // Holding Shift while the dialog opens skips the instance refresh.
            if (ModifierKeys != Keys.Shift && !checkConnectionOnly)
            {
                await dbControl.RefreshInstances(true, true);
                // The await may resume after the form has closed, so it stops before touching
                // disposed controls.
                if (IsDisposed) return;
            }

            tb_Location.Text = dbPath;
            chb_DefPath.Checked = true;
            chb_TemplateClients.Checked = dbControl.Settings.IncludeTemplateClients;
            CheckValue(dbControl.IsDatabaseNew);
        }

        /// <summary>
        /// The connection-only mode hides both groups. A new database shows the path group, and the
        /// options group only with withData. An existing database hides the path group and shows
        /// options with only the inactive-users box.
        /// </summary>
        private void CheckValue(bool isNew)
        {
            if (checkConnectionOnly)
            {
                btn_Create.Text = "OK";
                btn_Create.TextID = TzLocStrings.BTN_OK;
                ShowSections(false, false);
            }
            else if (isNew)
            {
                btn_Create.Text = "Create";
                btn_Create.TextID = 265004;
                chb_IsSetInactiveUsers.Visible = false;
                chb_TemplateClients.Visible = true;
                // Only one checkbox is visible in either branch, so the group is shrunk by one
                // row.
                gb_Options.Height = defOptionsHeight - 24;
                ShowSections(true, withData);
            }
            else
            {
                btn_Create.Text = "Select";
                btn_Create.TextID = 265117;
                chb_IsSetInactiveUsers.Visible = true;
                chb_TemplateClients.Visible = false;
                gb_Options.Height = defOptionsHeight - 24;
                ShowSections(false, true);
            }
        }

        /// <summary>
        /// Unchecking restores the custom dbPath and opens the folder browser at once through
        /// PerformClick.
        /// </summary>
        private void HandleSqlPath()
        {
            if (chb_DefPath.Checked)
            {
                tb_Location.Text = defDBPath;
                btn_ChoicePath.Enabled = false;
                return;
            }

            tb_Location.Text = dbPath;
            btn_ChoicePath.Enabled = true;
            btn_ChoicePath.PerformClick();
        }

        private void btn_ChoicePath_Click(object sender, System.EventArgs e)
        {
            using (FolderBrowserDialog f = new FolderBrowserDialog())
            {
                f.SelectedPath = dbPath;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Stores the chosen folder in dbPath and shows it; cancelling the browser
                    // leaves both unchanged.
                    tb_Location.Text = dbPath = f.SelectedPath;
                }
            }
        }

        private void chb_DefPath_CheckedChanged(object sender, System.EventArgs e)
        {
            HandleSqlPath();
        }

        private async void btn_Create_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Disabled for the length of the awaits so repeated clicks cannot start
                // overlapping operations; the finally block re-enables it unless the form is
                // disposed.
                btn_Create.Enabled = false;

                if (checkConnectionOnly)
                {
                    bool connected = await dbControl.CheckConnectionToDBAsync();
                    if (IsDisposed || !connected)
                    {
                        DialogResult = DialogResult.None; // Closing prevented
                        return;
                    }
                }
                else
                {

                    dbControl.Settings.IsDefaultPath = chb_DefPath.Checked;
                    dbControl.Settings.WithData = withData;
                    dbControl.Settings.UseScript = withData;
                    // Files are named after the database, e.g. dbPath "D:\Sql" and database "Shop"
                    // give "D:\Sql\Shop.mdf" and "D:\Sql\Shop_log.ldf".
                    dbControl.Settings.DataPath = Path.Combine(dbPath, $"{dbControl.Settings.Database}.mdf");
                    dbControl.Settings.LogPath = Path.Combine(dbPath, $"{dbControl.Settings.Database}_log.ldf");
                    // Template clients are only requested when the dialog was opened withData.
                    dbControl.Settings.IncludeTemplateClients = withData && chb_TemplateClients.Checked;
                    dbControl.Settings.IsSetInactiveUsers = chb_IsSetInactiveUsers.Checked;

                    if (dbControl.IsDatabaseNew)
                    {
                        if (!await dbControl.CreateDBAsync(true))
                        {
                            DialogResult = DialogResult.None; // Closing prevented
                            return;
                        }

                        if (IsDisposed) return;

                        // After a successful create, switches the caption and groups to the
                        // existing-database layout before the check runs.
                        CheckValue(false);
                    }

                    if (withData)
                    {
                        TzCommandError checkResult = await dbControl.CheckDBAsync(null, true);
                        // Only NoError or AutonumberCenterError let the dialog close; any other
                        // result keeps it open.
                        if (IsDisposed || checkResult is not (TzCommandError.NoError or TzCommandError.AutonumberCenterError))
                        {
                            DialogResult = DialogResult.None; // Closing prevented
                            return;
                        }
                    }
                }

                DialogResult = DialogResult.OK;
            }
            finally
            {
                if (!IsDisposed) btn_Create.Enabled = true;
            }
        }

        private void DbControl_OnDataBaseChanged(bool value)
        {
            CheckValue(value);
        }

        private void DbControl_OnLockedChanged(bool value)
        {
            // While the control is locked, both buttons and both groups are disabled; unlocking
            // re-enables all four.
            btn_Cancel.Enabled = btn_Create.Enabled = gb_Options.Enabled = gb_Path.Enabled = !value;
            // The default-path box can be changed only when dbControl reports a local server.
            chb_DefPath.Enabled = dbControl.IsLocal;

            if (!string.IsNullOrEmpty(dbControl.DataPath))
            {
                dbPath = defDBPath = dbControl.DataPath;
            }
        }

        /// <summary>
        /// Forwards the deletion to subscribers, puts the deleted name back into the control and
        /// switches to the Create layout.
        /// </summary>
        private void dbControl_OnDatabaseDeleted(ObbenixDB db)
        {
            OnDatabaseDeleted?.Invoke(db);
            dbControl.DataBase = db.Database;
            CheckValue(true);
        }

        /// <summary>
        /// The name is captured before the list reloads and is reselected only if the refresh
        /// reports success.
        /// </summary>
        private async void DbControl_OnDataBaseRestored(bool restored)
        {
            if (restored)
            {
                string dbName = dbControl.DataBase;
                if (await dbControl.RefreshDatabases(true))
                    dbControl.DataBase = dbName;
            }
        }

        /// <summary>
        /// Any error disables confirm. The path is then reset to the default, but checking an
        /// already-checked box fires no event, so tb_Location shows dbPath as set just above.
        /// </summary>
        private void DbControl_OnErrorStateChanged(object sender, bool errorExist)
        {
            btn_Create.Enabled = !errorExist;

            if (!string.IsNullOrEmpty(dbControl.DataPath))
            {
                dbPath = defDBPath = dbControl.DataPath;
            }

            tb_Location.Text = dbPath;
            chb_DefPath.Checked = true;
        }

        private void InitializeComponent()
        {
            dbControlPanel = new Panel();
            btn_Create = new TzButton();
            btn_ChoicePath = new TzButton();
            tb_Location = new TzTextBox();
            chb_DefPath = new TzCheckBox();
            btn_Cancel = new TzButton();
            gb_Path = new TzGroupBox();
            panelButtons = new Panel();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel = new ToolStripStatusLabel();
            toolStripProgressBar = new ToolStripProgressBar();
            gb_Options = new TzGroupBox();
            chb_IsSetInactiveUsers = new TzCheckBox();
            chb_TemplateClients = new TzCheckBox();
            gb_Path.SuspendLayout();
            panelButtons.SuspendLayout();
            statusStrip1.SuspendLayout();
            gb_Options.SuspendLayout();
            SuspendLayout();
            // btn_Create
            btn_Create.Anchor = AnchorStyles.Top;
            btn_Create.BackColor = SystemColors.Control;
            btn_Create.Location = new System.Drawing.Point(61, 3);
            btn_Create.Name = "btn_Create";
            btn_Create.Size = new System.Drawing.Size(128, 24);
            btn_Create.TabIndex = 0;
            btn_Create.Text = "Create";
            btn_Create.TextID = 0;
            btn_Create.TooltipText = "";
            btn_Create.UseVisualStyleBackColor = false;
            btn_Create.Click += btn_Create_Click;
            // btn_ChoicePath
            btn_ChoicePath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_ChoicePath.BackColor = SystemColors.Control;
            btn_ChoicePath.Location = new System.Drawing.Point(383, 40);
            btn_ChoicePath.Name = "btn_ChoicePath";
            btn_ChoicePath.Size = new System.Drawing.Size(26, 23);
            btn_ChoicePath.TabIndex = 2;
            btn_ChoicePath.Text = "...";
            btn_ChoicePath.TextID = 0;
            btn_ChoicePath.TooltipText = "";
            btn_ChoicePath.UseVisualStyleBackColor = false;
            btn_ChoicePath.Click += btn_ChoicePath_Click;
            // tb_Location
            tb_Location.AllowPaste = true;
            tb_Location.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tb_Location.Location = new System.Drawing.Point(19, 41);
            tb_Location.MaxLength = 4000;
            tb_Location.Name = "tb_Location";
            tb_Location.ReadOnly = true;
            tb_Location.Size = new System.Drawing.Size(358, 20);
            tb_Location.TabIndex = 1;
            tb_Location.TabStop = false;
            tb_Location.WithTooltip = true;
            // chb_DefPath
            chb_DefPath.AutoSize = true;
            chb_DefPath.Location = new System.Drawing.Point(19, 19);
            chb_DefPath.Name = "chb_DefPath";
            chb_DefPath.Size = new System.Drawing.Size(85, 17);
            chb_DefPath.TabIndex = 0;
            chb_DefPath.TabStop = false;
            chb_DefPath.Text = "Default Path";
            chb_DefPath.TextID = 0;
            chb_DefPath.UseVisualStyleBackColor = true;
            chb_DefPath.CheckedChanged += chb_DefPath_CheckedChanged;
            // btn_Cancel
            btn_Cancel.Anchor = AnchorStyles.Top;
            btn_Cancel.BackColor = SystemColors.Control;
            btn_Cancel.DialogResult = DialogResult.Cancel;
            btn_Cancel.Location = new System.Drawing.Point(230, 3);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new System.Drawing.Size(128, 24);
            btn_Cancel.TabIndex = 1;
            btn_Cancel.Text = "Cancel";
            btn_Cancel.TextID = 0;
            btn_Cancel.TooltipText = "";
            btn_Cancel.UseVisualStyleBackColor = false;
            // gb_Path
            gb_Path.Controls.Add(chb_DefPath);
            gb_Path.Controls.Add(tb_Location);
            gb_Path.Controls.Add(btn_ChoicePath);
            gb_Path.Dock = DockStyle.Top;
            gb_Path.Location = new System.Drawing.Point(4, 78);
            gb_Path.Name = "gb_Path";
            gb_Path.Size = new System.Drawing.Size(416, 68);
            gb_Path.TabIndex = 1;
            gb_Path.TabStop = false;
            gb_Path.Text = "Database Path";
            gb_Path.TextID = 0;
            // dbControlPanel
            dbControlPanel.Dock = DockStyle.Top;
            dbControlPanel.Location = new System.Drawing.Point(4, 8);
            dbControlPanel.Name = "dbControlPanel";
            dbControlPanel.Size = new System.Drawing.Size(416, 70);
            dbControlPanel.TabIndex = 0;
            dbControlPanel.Padding = Padding.Empty;
            // panelButtons
            panelButtons.Controls.Add(btn_Create);
            panelButtons.Controls.Add(btn_Cancel);
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Location = new System.Drawing.Point(4, 212);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new System.Drawing.Size(416, 30);
            panelButtons.TabIndex = 3;
            // statusStrip1
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel, toolStripProgressBar });
            statusStrip1.Location = new System.Drawing.Point(4, 242);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(416, 22);
            statusStrip1.TabIndex = 4;
            statusStrip1.Text = "statusStrip1";
            // toolStripStatusLabel
            toolStripStatusLabel.Name = "toolStripStatusLabel";
            toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // toolStripProgressBar
            toolStripProgressBar.Name = "toolStripProgressBar";
            toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            toolStripProgressBar.Style = ProgressBarStyle.Marquee;
            toolStripProgressBar.Visible = false;
            // gb_Options
            gb_Options.Controls.Add(chb_IsSetInactiveUsers);
            gb_Options.Controls.Add(chb_TemplateClients);
            gb_Options.Dock = DockStyle.Top;
            gb_Options.Location = new System.Drawing.Point(4, 146);
            gb_Options.Name = "gb_Options";
            gb_Options.Size = new System.Drawing.Size(416, 66);
            gb_Options.TabIndex = 2;
            gb_Options.TabStop = false;
            gb_Options.Text = "Options";
            gb_Options.TextID = 0;
            // chb_IsSetInactiveUsers
            chb_IsSetInactiveUsers.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chb_IsSetInactiveUsers.AutoSize = true;
            chb_IsSetInactiveUsers.Location = new System.Drawing.Point(19, 43);
            chb_IsSetInactiveUsers.Name = "chb_IsSetInactiveUsers";
            chb_IsSetInactiveUsers.Size = new System.Drawing.Size(128, 17);
            chb_IsSetInactiveUsers.TabIndex = 1;
            chb_IsSetInactiveUsers.TabStop = false;
            chb_IsSetInactiveUsers.Text = "Set new user inactive";
            chb_IsSetInactiveUsers.TextID = 0;
            chb_IsSetInactiveUsers.UseVisualStyleBackColor = true;
            // chb_TemplateClients
            chb_TemplateClients.AutoSize = true;
            chb_TemplateClients.Location = new System.Drawing.Point(19, 19);
            chb_TemplateClients.Name = "chb_TemplateClients";
            chb_TemplateClients.Size = new System.Drawing.Size(137, 17);
            chb_TemplateClients.TabIndex = 0;
            chb_TemplateClients.TabStop = false;
            chb_TemplateClients.Text = "Include template clients";
            chb_TemplateClients.TextID = 0;
            chb_TemplateClients.UseVisualStyleBackColor = true;
            // TzFormCreateDB
            AcceptButton = btn_Create;
            CancelButton = btn_Cancel;
            ClientSize = new System.Drawing.Size(424, 268);
            Controls.Add(statusStrip1);
            Controls.Add(panelButtons);
            Controls.Add(gb_Options);
            Controls.Add(gb_Path);
            Controls.Add(dbControlPanel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(440, 300);
            Name = "TzFormCreateDB";
            Padding = new Padding(4, 8, 4, 4);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Create Database";
            gb_Path.ResumeLayout(false);
            gb_Path.PerformLayout();
            panelButtons.ResumeLayout(false);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            gb_Options.ResumeLayout(false);
            gb_Options.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

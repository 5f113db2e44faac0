/*
 * Provides setup panels for three automation actions, each binding a settings object to its
 * controls. The host calls Setup first, which stores the settings, loads them into the controls
 * and returns the panel keyed by a caption. The host then calls CanSave, which returns null when
 * the settings are valid and a message when they are not. The account panel fills its combo with
 * money accounts for the task's client and refills it when the client changes. It copies control
 * values into the settings only in CanSave. The two backup panels write the path into their
 * settings on every text change and offer a save dialog filtered to .json files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;
using DradaVel;
using System.IO;
using TelbeNix;
using PelriDor;
using TelbeNix.Automation;

namespace RenvaVex
{
    public class AccountSynchronizationSetup : UserControl, IAutomationActionSetup, IClientChangedAutomationActionSetup
    {
        #region Fields

        /// <summary>
        /// Holds the object received in Setup; CanSave replaces it with the task's own Settings
        /// before writing into it.
        /// </summary>
        private AccountSynchronizationSettings _settings = null;
        /// <summary>
        /// Assigned in Setup and used by RefreshAccounts, so Setup must run before ClientChanged.
        /// </summary>
        private IQueryManager _queryManager;

        #endregion

        #region Constructor and destructor
        public AccountSynchronizationSetup()
        {
            InitializeComponent();
        }
        #endregion

        #region IAutomationActionSetup Members

        /// <summary>
        /// The manager is stored before RefreshAccounts because that method queries through it. The
        /// combo is filled before its Text is set from the settings.
        /// </summary>
        public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings, IQueryManager manager, List<DBItem> dbs, SetupHelper helper)
        {
            _queryManager = manager;

            RefreshAccounts(task.ClientName);
            _settings = settings as AccountSynchronizationSettings;
            cb_Accounts.Text = _settings.AccountCode;
            tb_FolderPath.Text = _settings.StatementsFolder;
            chb_Override.Checked = _settings.OverrideExistTransactions;


            return new Dictionary<string, Control> { { "AccountSynchronization", this } };
        }

        /// <summary>
        /// Copies the control values into the task's settings even when a check then fails. The
        /// checks run in order: more than one client, then no client, then an empty account code.
        /// The first failing check returns its message, so a task with two clients gets the first
        /// message whatever account is chosen.
        /// </summary>
        public string CanSave(AutomationTask task)
        {
            _settings = task.Settings as AccountSynchronizationSettings;
            _settings.AccountCode = cb_Accounts.Text;
            _settings.StatementsFolder = tb_FolderPath.Text;
            _settings.OverrideExistTransactions = chb_Override.Checked;

            if (task.GetClientNames().Count > 1)
                return "This task require only one client, please select one";
            if (!task.IsHaveAnyClient)
                return  TzLocalization.CreateText(307015, "This task require client, please select one");
            if (string.IsNullOrEmpty(_settings.AccountCode))
                return "This task require account code, please select one";
            return null;
        }

        #endregion
        #region Private Actions

        /// <summary>
        /// The dialog starts at the typed folder only if that folder exists. Cancel leaves the text
        /// unchanged, and the chosen path reaches the settings only in CanSave.
        /// </summary>
        private void btn_ChooseFolder_Click(object sender, EventArgs e)
        {
            using (var folderDialog = new FolderBrowserDialog())
            {
                folderDialog.ShowNewFolderButton = true;
                if (!string.IsNullOrEmpty(tb_FolderPath.Text) && System.IO.Directory.Exists(tb_FolderPath.Text))
                    folderDialog.SelectedPath = tb_FolderPath.Text;

                if (folderDialog.ShowDialog(this) != DialogResult.OK)
                    return;

                tb_FolderPath.Text = folderDialog.SelectedPath;
            };
        }
        #endregion

        #region IClientChangedAutomationActionSetup Members

        /// <summary>
        /// Refills the account list for the newly chosen client.
        /// </summary>
        public void ClientChanged(string clientName)
        {
            RefreshAccounts(clientName);
        }

        /// <summary>
        /// Sends a synchronous request whose "Account" table has one row holding the client name.
        /// The combo is cleared first, so it stays empty if the result is an error.
        /// </summary>
        private void RefreshAccounts(string clientName)
        {
            cb_Accounts.Items.Clear();
       
            using (TzQuery accountQuery = new TzQuery(TzCommand.TzCOMMAND_GET_ALLOWED_ACCOUNTS_BY_NUMBER))
            {
                var rows = accountQuery.DS.Tables.Add("Account");
                rows.Columns.Add("clientName", typeof(string));
                rows.Rows.Add(clientName);

                using (TzQuery accountResult = _queryManager.ProcessQuery(accountQuery))
                {
                    if (accountResult.Result == TzCommandError.CE_NO_ERROR)
                    {
                        var accounts = new TzDataTable(accountResult.DS.Tables["Account"]);
                        foreach (TzDataRow accountRow in accounts.Rows)
                        {
                            Account account = new Account();
                            account.Import(accountRow);
                            // Only accounts flagged as money accounts are offered, listed by code.
                            if (account.IsMoneyAcc)
                                cb_Accounts.Items.Add(account.Code);
                        }
                    }
                        
                }
            }  
        }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        private ComboBox cb_Accounts;
        private TzLabel lbl_AccountCode;
        private TextBox tb_FolderPath;
        private Button btn_ChooseFolder;
        private TzGroupBox gb_FolderPath;
        private TzCheckBox chb_Override;

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Creates and places the child controls; the folder button's click is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb_Accounts = new System.Windows.Forms.ComboBox();
            this.lbl_AccountCode = new PelriDor.TzLabel();
            this.tb_FolderPath = new System.Windows.Forms.TextBox();
            this.btn_ChooseFolder = new System.Windows.Forms.Button();
            this.gb_FolderPath = new PelriDor.TzGroupBox();
            this.chb_Override = new PelriDor.TzCheckBox();
            this.gb_FolderPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_Accounts
            // 
            this.cb_Accounts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_Accounts.FormattingEnabled = true;
            this.cb_Accounts.Location = new System.Drawing.Point(147, 7);
            this.cb_Accounts.Name = "cb_Accounts";
            this.cb_Accounts.Size = new System.Drawing.Size(312, 21);
            this.cb_Accounts.TabIndex = 0;
            // 
            // lbl_AccountCode
            // 
            this.lbl_AccountCode.AutoEllipsis = true;
            this.lbl_AccountCode.AutoSize = true;
            this.lbl_AccountCode.Location = new System.Drawing.Point(4, 10);
            this.lbl_AccountCode.Name = "lbl_AccountCode";
            this.lbl_AccountCode.Size = new System.Drawing.Size(47, 13);
            this.lbl_AccountCode.TabIndex = 1;
            this.lbl_AccountCode.Text = "Account";
            this.lbl_AccountCode.TextID = 0;
            this.lbl_AccountCode.TooltipText = "";
            // 
            // tb_FolderPath
            // 
            this.tb_FolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_FolderPath.Location = new System.Drawing.Point(6, 18);
            this.tb_FolderPath.Name = "tb_FolderPath";
            this.tb_FolderPath.Size = new System.Drawing.Size(453, 20);
            this.tb_FolderPath.TabIndex = 3;
            // 
            // btn_ChooseFolder
            // 
            this.btn_ChooseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ChooseFolder.Location = new System.Drawing.Point(465, 16);
            this.btn_ChooseFolder.Name = "btn_ChooseFolder";
            this.btn_ChooseFolder.Size = new System.Drawing.Size(26, 23);
            this.btn_ChooseFolder.TabIndex = 4;
            this.btn_ChooseFolder.Text = "...";
            this.btn_ChooseFolder.UseVisualStyleBackColor = true;
            this.btn_ChooseFolder.Click += new System.EventHandler(this.btn_ChooseFolder_Click);
            // 
            // gb_FolderPath
            // 
            this.gb_FolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_FolderPath.Controls.Add(this.tb_FolderPath);
            this.gb_FolderPath.Controls.Add(this.btn_ChooseFolder);
            this.gb_FolderPath.Location = new System.Drawing.Point(0, 34);
            this.gb_FolderPath.Name = "gb_FolderPath";
            this.gb_FolderPath.Size = new System.Drawing.Size(501, 44);
            this.gb_FolderPath.TabIndex = 5;
            this.gb_FolderPath.TabStop = false;
            this.gb_FolderPath.Text = "Account statements folder";
            this.gb_FolderPath.TextID = 0;
            // 
            // chb_Override
            // 
            this.chb_Override.AutoSize = true;
            this.chb_Override.Location = new System.Drawing.Point(4, 84);
            this.chb_Override.Name = "chb_Override";
            this.chb_Override.Size = new System.Drawing.Size(155, 17);
            this.chb_Override.TabIndex = 6;
            this.chb_Override.TabStop = false;
            this.chb_Override.Text = "Override exists transactions";
            this.chb_Override.TextID = 0;
            this.chb_Override.UseVisualStyleBackColor = true;
            // 
            // AccountSynchronizationSetup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chb_Override);
            this.Controls.Add(this.gb_FolderPath);
            this.Controls.Add(this.lbl_AccountCode);
            this.Controls.Add(this.cb_Accounts);
            this.Name = "AccountSynchronizationSetup";
            this.Size = new System.Drawing.Size(505, 110);
            this.gb_FolderPath.ResumeLayout(false);
            this.gb_FolderPath.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// Edits the target path for the attachments backup action, keeping the settings in step with
    /// the text box.
    /// </summary>
    public class BackupAttachmentsSetup : UserControl, IAutomationActionSetup
    {
        #region Fields

        private BackupAttachmentsSettings _settings = null;

        #endregion

        #region Constructor and destructor
        public BackupAttachmentsSetup()
        {
            InitializeComponent();
        }

        #endregion

        #region IAutomationActionSetup Members

        /// <summary>
        /// Refuses an empty path, since the backup writes to it.
        /// </summary>
        public string CanSave(AutomationTask task)
        {
            // A path of only spaces counts as undefined. The value is current because
            // tb_Path_TextChanged writes every edit into _settings.
            if (string.IsNullOrWhiteSpace(_settings.BackupFilePath))
                return TzLocalization.CreateText(307072, "Path is not defined");
            return null;
        }

        /// <summary>
        /// Setting tb_Path.Text fires TextChanged, which writes into _settings, so _settings must
        /// be assigned first. The panel is keyed by the localized caption.
        /// </summary>
        public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings, IQueryManager manager, List<DBItem> dbs, SetupHelper helper)
        {
            _settings = settings as BackupAttachmentsSettings;
            tb_Path.Text = _settings.BackupFilePath;

            return new Dictionary<string, Control>
            {
                { TzLocalization.Localize("ID_BACKUP_ATTACHMENTS"), this }
            };
        }

        #endregion

        #region Private Actions


        /// <summary>
        /// The dialog opens in the shared documents folder when no path is set, otherwise in the
        /// folder of the current path. OK updates the text, and through TextChanged the settings;
        /// Cancel changes nothing.
        /// </summary>
        private void btn_Path_Click(object sender, EventArgs e)
        {
            using (var jsonSaveDialog = new SaveFileDialog())
            {
                jsonSaveDialog.Filter = "json (*.json)|*.json";
                jsonSaveDialog.InitialDirectory = string.IsNullOrWhiteSpace(_settings.BackupFilePath)
                    ? Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                    : Path.GetDirectoryName(_settings.BackupFilePath);
                jsonSaveDialog.FileName = tb_Path.Text;

                if (jsonSaveDialog.ShowDialog() != DialogResult.OK)
                    return;

                tb_Path.Text = jsonSaveDialog.FileName;
            }
        }

        /// <summary>
        /// Runs on every edit, including those made by Setup and the dialog, so no copy step is
        /// needed before CanSave.
        /// </summary>
        private void tb_Path_TextChanged(object sender, EventArgs e)
        {
            _settings.BackupFilePath = tb_Path.Text;
        }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        private TzLabel lbl_Path;
        private TzTextBox tb_Path;
        private TzButton btn_Path;

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Creates and places the label, text box and button, and wires the TextChanged and Click
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Path = new PelriDor.TzLabel();
            this.tb_Path = new PelriDor.TzTextBox();
            this.btn_Path = new PelriDor.TzButton();
            this.SuspendLayout();
            // 
            // lbl_Path
            // 
            this.lbl_Path.AutoEllipsis = true;
            this.lbl_Path.AutoSize = true;
            this.lbl_Path.Location = new System.Drawing.Point(3, 6);
            this.lbl_Path.Name = "lbl_Path";
            this.lbl_Path.Size = new System.Drawing.Size(69, 13);
            this.lbl_Path.TabIndex = 0;
            this.lbl_Path.Text = "Backup Path";
            this.lbl_Path.TextID = 0;
            this.lbl_Path.TooltipText = "";
            // 
            // tb_Path
            // 
            this.tb_Path.AllowPaste = true;
            this.tb_Path.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_Path.Location = new System.Drawing.Point(148, 3);
            this.tb_Path.MaxLength = 4000;
            this.tb_Path.Name = "tb_Path";
            this.tb_Path.Size = new System.Drawing.Size(200, 20);
            this.tb_Path.TabIndex = 1;
            this.tb_Path.WithTooltip = true;
            this.tb_Path.TextChanged += new System.EventHandler(this.tb_Path_TextChanged);
            // 
            // btn_Path
            // 
            this.btn_Path.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Path.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Path.Location = new System.Drawing.Point(353, 3);
            this.btn_Path.Name = "btn_Path";
            this.btn_Path.Size = new System.Drawing.Size(27, 20);
            this.btn_Path.TabIndex = 2;
            this.btn_Path.Text = "...";
            this.btn_Path.TextID = 0;
            this.btn_Path.TooltipText = "";
            this.btn_Path.UseVisualStyleBackColor = false;
            this.btn_Path.Click += new System.EventHandler(this.btn_Path_Click);
            // 
            // BackupAttachmentsSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Path);
            this.Controls.Add(this.tb_Path);
            this.Controls.Add(this.lbl_Path);
            this.MinimumSize = new System.Drawing.Size(383, 24);
            this.Name = "BackupAttachmentsSetup";
            this.Size = new System.Drawing.Size(383, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// Works like BackupAttachmentsSetup but edits BackupCustomReportsSettings and uses its own
    /// caption key.
    /// </summary>
    public class BackupCustomReportsSetup : UserControl, IAutomationActionSetup
    {
        #region Fields

        private BackupCustomReportsSettings _settings = null;

        #endregion

        #region Constructor and destructor
        public BackupCustomReportsSetup()
        {
            InitializeComponent();
        }

        #endregion

        #region IAutomationActionSetup Members

        public string CanSave(AutomationTask task)
        {
            // Uses the same rule and message as the attachments panel: an empty or whitespace path
            // is refused.
            if (string.IsNullOrWhiteSpace(_settings.BackupFilePath))
                return TzLocalization.CreateText(307072, "Path is not defined");
            return null;
        }

        public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings, IQueryManager manager, List<DBItem> dbs, SetupHelper helper)
        {
            // As with the attachments panel, _settings must be set before the text box is, because
            // the text change writes into it.
            _settings = settings as BackupCustomReportsSettings;
            tb_Path.Text = _settings.BackupFilePath;
            return new Dictionary<string, Control>
            {
                { TzLocalization.Localize("ID_BACKUP_CUSTOM_REPORTS_PATH"), this }
            };
        }

        #endregion

        #region Private Actions


        private void btn_Path_Click(object sender, EventArgs e)
        {
            using (var jsonSaveDialog = new SaveFileDialog())
            {
                jsonSaveDialog.Filter = "json (*.json)|*.json";
                // Uses the same rule for the initial folder: shared documents when the path is
                // empty, else the folder of the current path.
                jsonSaveDialog.InitialDirectory = string.IsNullOrWhiteSpace(_settings.BackupFilePath)
                    ? Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                    : Path.GetDirectoryName(_settings.BackupFilePath);
                jsonSaveDialog.FileName = tb_Path.Text;

                if (jsonSaveDialog.ShowDialog() != DialogResult.OK)
                    return;

                tb_Path.Text = jsonSaveDialog.FileName;
            }
        }

        private void tb_Path_TextChanged(object sender, EventArgs e)
        {
            // Keeps BackupFilePath equal to the box text after every change.
            _settings.BackupFilePath = tb_Path.Text;
        }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        private TzLabel lbl_Path;
        private TzTextBox tb_Path;
        private TzButton btn_Path;

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Builds the same label, text box and button layout as the attachments panel, with the
        /// same handler wiring.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Path = new PelriDor.TzLabel();
            this.tb_Path = new PelriDor.TzTextBox();
            this.btn_Path = new PelriDor.TzButton();
            this.SuspendLayout();
            // 
            // lbl_Path
            // 
            this.lbl_Path.AutoEllipsis = true;
            this.lbl_Path.AutoSize = true;
            this.lbl_Path.Location = new System.Drawing.Point(3, 6);
            this.lbl_Path.Name = "lbl_Path";
            this.lbl_Path.Size = new System.Drawing.Size(69, 13);
            this.lbl_Path.TabIndex = 0;
            this.lbl_Path.Text = "Backup Path";
            this.lbl_Path.TextID = 0;
            this.lbl_Path.TooltipText = "";
            // 
            // tb_Path
            // 
            this.tb_Path.AllowPaste = true;
            this.tb_Path.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_Path.Location = new System.Drawing.Point(148, 3);
            this.tb_Path.MaxLength = 4000;
            this.tb_Path.Name = "tb_Path";
            this.tb_Path.Size = new System.Drawing.Size(200, 20);
            this.tb_Path.TabIndex = 1;
            this.tb_Path.WithTooltip = true;
            this.tb_Path.TextChanged += new System.EventHandler(this.tb_Path_TextChanged);
            // 
            // btn_Path
            // 
            this.btn_Path.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Path.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Path.Location = new System.Drawing.Point(353, 3);
            this.btn_Path.Name = "btn_Path";
            this.btn_Path.Size = new System.Drawing.Size(27, 20);
            this.btn_Path.TabIndex = 2;
            this.btn_Path.Text = "...";
            this.btn_Path.TextID = 0;
            this.btn_Path.TooltipText = "";
            this.btn_Path.UseVisualStyleBackColor = false;
            this.btn_Path.Click += new System.EventHandler(this.btn_Path_Click);
            // 
            // BackupCustomReportsSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Path);
            this.Controls.Add(this.tb_Path);
            this.Controls.Add(this.lbl_Path);
            this.MinimumSize = new System.Drawing.Size(383, 24);
            this.Name = "BackupAttachmentsSetup";
            this.Size = new System.Drawing.Size(383, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

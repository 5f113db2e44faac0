/*
 * Runs a modal dialog that backs up a database to a file path the user picks, optionally
 * compressed. The path text box and the compression checkbox are kept in step with each other: the
 * path's extension sets the checkbox, and ticking the checkbox rewrites the extension. lockPath
 * stops the two handlers from re-entering while code changes either control. CheckPath fills in
 * and rebuilds the path, and enables Backup only when the folder passes the directory check.
 * Backup sends a compact-database query through the manager, then moves the returned file to the
 * path, zipping or unzipping it if the extension no longer matches the requested compression.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using Microsoft.Win32;

using PelriDor;
using IxtaVik;

using Obbenix.Fa.Legacy.Types.Windows;

namespace TelbeNix
{
    #region TzFormDBBackup

    public class TzFormDBBackup : TzForm
    {
        #region [ Properties: Common ] --------------------------------------------------------------

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public string BackupPath
        {
            get { return tb_BackupPath.Text; }
            // Each assignment also stores the path in the shared settings. Unless lockPath is
            // held, the TextChanged handler fires and runs CheckPath(true, false).
            set { tb_BackupPath.Text = value; TzTypesSettings.BackupPath = value; }
        }

        #endregion

        #region [ Properties ] ----------------------------------------------------------------------

        private TzButton btn_Backup;
        private TzButton btn_Cancel;
        private TzButton btn_ChoicePath;

        private TzTextBox tb_BackupPath;

        private TzCheckBox chb_ZIP;

        private TzGroupBox gb_BackupPath;

        private IQueryManager manager = null;

        #endregion

        #region [ Properties: Settings ] ------------------------------------------------------------

        public ObbenixDB Settings = null;

        /// <summary>
        /// Read from the path's extension, not the checkbox. For example, "D:\b\db.zip" gives
        /// "zip", which is true, and "db.backup" gives false.
        /// </summary>
        public bool WithCompression
        {
            get
            {
                string ext = GetExtention();
                return TzIxtaVikHelper.EqualNoCase(ext, "zip");
            }
        }

        #endregion

        #region [ Create, Destroy ] -----------------------------------------------------------------

        /// <summary>
        /// The form is disposed as soon as the modal dialog closes. db supplies the connection
        /// details that are sent with the query, and it may be null.
        /// </summary>
        public static void Backup(IWin32Window owner, IQueryManager manager, ObbenixDB db)
        {
            using (TzFormDBBackup frm = new(manager)) {
                frm.Settings = db;
                frm.ShowDialog(owner);
            }
        }

        protected TzFormDBBackup() { }

        public TzFormDBBackup(IQueryManager manager) { this.manager = manager; }

        #endregion

        #region [ Create, Initialize, Localize ] ----------------------------------------------------

        protected override void InitForm()
        {
            base.InitForm();

            InitializeComponent();
            // minSize must be read after InitializeComponent so that it holds the designer's
            // 520x176. ResizeForm then fixes the height.
            minSize = this.MinimumSize;
            ResizeForm();
        }

        protected override void Localization()
        {
            base.Localization();

            TextID = 185000;
            btn_Backup.TextID = 185001;
            btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
            btn_ChoicePath.TextID = 185002;

            gb_BackupPath.TextID = 187001;
        }

        #endregion

        #region [ Handle: Form ] --------------------------------------------------------------------

        protected override void OnShowed(EventArgs e)
        {
            base.OnShowed(e);

            // The lock lets the stored path and the checkbox be loaded without CheckPath or
            // CheckExtention(true) rewriting them midway.
            lockPath.Lock();
            BackupPath = TzTypesSettings.GetBackupPath(Settings?.Database);
            chb_ZIP.Checked = WithCompression;
            lockPath.Unlock();

            CheckPath(false, false);

            if (btn_Backup.Enabled) btn_Backup.Focus();
            else tb_BackupPath.Focus();
            CheckPath(false, false);
        }

        #endregion

        #region [ Commands ] ------------------------------------------------------------------------

        /// <summary>
        /// fromPath is true when the call comes from typing or the post-backup reset. In that case
        /// the text is left as it is and only the Backup button state is refreshed.
        /// </summary>
        private void CheckPath(bool fromPath, bool autoCreateDir)
        {
            // The default folder supplies the fallback parts. Its last segment becomes the file
            // name and its parent becomes the folder.
            string defolder = TzTypesSettings.GetDefaultBackupDir(false);
            string defile = Path.GetFileName(defolder);
            string dirpath = Path.GetDirectoryName(defolder);

            if (!fromPath && string.IsNullOrEmpty(BackupPath)) BackupPath = defolder;

            // The literal token is swapped for the configured backup location.
            if (TzIxtaVikHelper.EqualNoCase(BackupPath, "[BACKUP]")) {
                BackupPath = TzTypesSettings.ObbenixBackupPath;
            }

            string path = BackupPath;
            // If splitting the path throws, the default parts are kept. An empty directory part,
            // as in "db.zip", also keeps the default folder. That path becomes "<default
            // parent>\db.zip".
            try { defile = Path.GetFileName(path); } catch { }
            try {
                string sub = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(sub)) dirpath = sub;
            } catch { }

            if (autoCreateDir) {
                if (!Directory.Exists(dirpath)) {
                    try { _ = Directory.CreateDirectory(dirpath); }
                    catch (Exception ex) {
                        // A failed create shows a message only in debug mode. The Backup button
                        // then stays disabled because of the directory check below.
                        if (TzTypesSettings.isDebugMode) MessageBox.Show(ex.Message);
                    }
                }
            }

            // Held so that rewriting the text does not fire TextChanged back into CheckPath.
            lockPath.Lock();
            path = Path.Combine(dirpath, defile);
            if (!fromPath) {
                if (BackupPath != path) BackupPath = path;
                CheckExtention(false);
            }
            lockPath.Unlock();

            btn_Backup.Enabled = TzWindowsUtils.CheckDirectory(dirpath);

            ResizeForm();
        }

        /// <summary>
        /// Returns false if the dialog is cancelled, which ends the retry loop in btn_Backup_Click.
        /// CheckPath runs first so the file name and folder come from a rebuilt full path.
        /// </summary>
        private bool ChoicePath()
        {
            CheckPath(false, false);
            string defile = Path.GetFileName(BackupPath);
            string dirpath = Path.GetDirectoryName(BackupPath);

            using (SaveFileDialog sfd = new()) {
                sfd.Title = TzLocalization.GetEnumText(TzLocTextEnum.LT_BACKUP_DATABASE);
                sfd.FileName = defile;
                sfd.DefaultExt = GetExtention();
                sfd.Filter = TzLocalization.CreateToolTipText(185004,
                    "All backups (*.backup;*.zip)|*.backup;*zip|Backups (*.backup)|*.backup|Compressed backups (*.zip)|*.zip");
                sfd.InitialDirectory = dirpath;
                sfd.CheckFileExists = false;
                if (sfd.ShowDialog(this) == DialogResult.OK) {
                    // Set without the lock, so TextChanged revalidates the chosen path. The
                    // checkbox is then matched to its extension.
                    BackupPath = sfd.FileName;
                    CheckExtention(false);
                    return true;
                } else return false;
            }
        }

        private string GetExtention()
        {
            string ext = Path.GetExtension(BackupPath);
            // Drops the leading dot: "a.zip" gives "zip". A path with no extension gives "".
            return (!string.IsNullOrEmpty(ext) && ext.StartsWith(".")) ? ext.Substring(1) : ext;
        }

        private void CheckExtention(bool changeExt)
        {
            // true: the extension is rewritten from the checkbox, so "C:\b\db.backup" with the box
            // ticked becomes "C:\b\db.zip". false: the checkbox is flipped to match the extension,
            // under the lock so the path is not rewritten back.
            if (changeExt) {
                string nameWithoutExt = Path.GetFileNameWithoutExtension(BackupPath);
                string dirpath = Path.GetDirectoryName(BackupPath);
                string ext = chb_ZIP.Checked ? "zip" : "backup";
                BackupPath = Path.Combine(dirpath, nameWithoutExt + "." + ext);
            } else {
                if (chb_ZIP.Checked != WithCompression) {
                    lockPath.Lock();
                    chb_ZIP.Checked = !chb_ZIP.Checked;
                    lockPath.Unlock();
                }
            }
        }

        #endregion

        #region [ Commands: Size ] ------------------------------------------------------------------

        private Size minSize = new Size(0, 0);

        private void ResizeForm()
        {
            // With the designer's minimum height of 176, this fixes the height at 152. The width
            // can range from 520 to 1600.
            int height = minSize.Height - 24;
            MaximumSize = new Size(1600, height);
            MinimumSize = new Size(minSize.Width, height);
        }

        #endregion

        #region [ Events: Buttons ] ------------------------------------------------------------

        private void btn_ChoicePath_Click(object sender, EventArgs e)
        {
            ChoicePath();
        }

        private void btn_Backup_Click(object sender, EventArgs e)
        {
            // The Settings table holds one row. The two flags are always present. The connection
            // columns are added to that same row only when Settings is set.
            using (TzQuery query = new(this, this, TzCommand.TzCMD_COMPACT_DATABASE)) {
                // Captured once, so it records the compression the server was asked for even if a
                // retry later changes the checkbox.
                bool withCompression = chb_ZIP.Checked;
                query.UseMemory = false;
                DataTable _settings = query.DS.Tables.Add("Settings");
                _settings.Columns.Add("withCompression", typeof(bool));
                _settings.Columns.Add("withDocs", typeof(bool));
                var dr = _settings.NewRow();
                dr["withCompression"] = withCompression;
                dr["withDocs"] = false;
                _settings.Rows.Add(dr);
                if (Settings != null) {
                    _settings.Columns.Add("instance", typeof(string));
                    _settings.Columns.Add("login", typeof(string));
                    _settings.Columns.Add("password", typeof(string));
                    _settings.Columns.Add("database", typeof(string));
                    _settings.Columns.Add("sspi", typeof(bool));
                    dr["instance"] = Settings.Instance;
                    dr["login"] = Settings.Login;
                    dr["password"] = Settings.Password;
                    dr["database"] = Settings.Database;
                    dr["sspi"] = Settings.SSPI;
                }
                try {
                    // Disabled while the query runs. The finally block re-enables it through
                    // CheckPath without rewriting the path.
                    btn_Backup.Enabled = false;
                    using (TzQuery result = manager.ProcessQuery(query, false)) {
                        // The button's designer DialogResult is OK, which would close the form.
                        // Resetting it to None keeps the form open on every outcome except a
                        // successful save.
                        DialogResult = DialogResult.None;
                        switch (result.Result) {
                            case TzCommandError.cmdNone: {
                                    TzQueryAttachment attachment = result.Attachments["backup"];
                                    bool saved = false;
                                    string source = attachment.filePath;
                                    // Loops until the file lands somewhere or the user gives up;
                                    // each retry moves the backup from wherever it last landed to
                                    // the path picked in ChoicePath. Cancelling the prompt or the
                                    // file dialog leaves saved false, so the form stays open.
                                    while (!saved) {
                                        try {
                                            TzUtils.MoveFile(source, BackupPath);
                                            source = BackupPath;
                                            // This happens when a retry picked a path whose
                                            // extension differs from what the server produced. For
                                            // example, a zip result saved to "D:\db.backup" is
                                            // moved to a temp file, unzipped into BackupPath, and
                                            // the temp file is deleted.
                                            if (withCompression != WithCompression) {
                                                string src = TzTypesSettings.GetTempFileName(false);
                                                TzUtils.MoveFile(BackupPath, src);
                                                // If the conversion throws, the next retry moves the
                                                // temp file rather than a path that no longer holds
                                                // it.
                                                source = src;
                                                if (WithCompression)
                                                    BackupPath = TzUtils.ZipFile(src, BackupPath);
                                                else
                                                    BackupPath = TzUtils.UnZipFile(src, BackupPath, false);
                                                TzUtils.DeleteFile(src, false);
                                            }
                                            saved = true;
                                        } catch (Exception _e) {
                                            if (MessageBox.Show(this, TzLocalization.CreateText(264023, "System message: \"{0}\"{x}Do you want to save backup to another location ?", _e.Message),
                                                    TzLocalization.CreateText(264011, "Backup Database"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                                                break;
                                            else if (!ChoicePath()) break;
                                        }
                                    }

                                    if (saved) {
                                        MessageBox.Show(this, TzLocalization.GetEnumText(TzLocTextEnum.LT_COPY_BACKUP_OK),
                                            TzLocalization.GetEnumText(TzLocTextEnum.LT_BACKUP_DATABASE), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        DialogResult = DialogResult.OK;
                                        Close();
                                        return;
                                    }
                                }
                                break;
                            // The error is shown and the method returns with DialogResult still
                            // None, so the dialog stays open.
                            case TzCommandError.cmdCanceled:
                                TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.LT_BACKUP_DATABASE, result.DS);
                                return;
                            default: TzQueryWindowsHelper.ShowMessage(result, this); break;
                        }
                    }
                } finally {
                    CheckPath(true, false);
                }
            }
        }

        private void tb_BackupPath_TextChanged(object sender, EventArgs e)
        {
            // Typing only revalidates the path. The full rewrite waits until the text box loses
            // focus.
            if (lockPath.Locked) return;
            CheckPath(true, false);
        }

        private void tb_BackupPath_Leave(object sender, EventArgs e) { CheckPath(false, false); }

        private void chb_ZIP_CheckedChanged(object sender, EventArgs e)
        {
            // Only a user toggle rewrites the extension. Toggles made by code happen under the
            // lock.
            if (lockPath.Locked) return;
            CheckExtention(true);
        }

        #endregion

        /// <summary>
        /// Shared by the text box and checkbox handlers. Code paths that change either control hold
        /// this lock so the handlers skip.
        /// </summary>
        private TzEventLocker lockPath = new(true, null);

        /// <summary>
        /// Creates the controls and wires their handlers. btn_Backup is both the AcceptButton and
        /// carries DialogResult.OK, and btn_Backup_Click overrides that value.
        /// </summary>
        private void InitializeComponent()
        {
            tb_BackupPath = new TzTextBox();
            btn_ChoicePath = new TzButton();
            btn_Backup = new TzButton();
            btn_Cancel = new TzButton();
            chb_ZIP = new TzCheckBox();
            gb_BackupPath = new TzGroupBox();
            gb_BackupPath.SuspendLayout();
            SuspendLayout();
            // 
            // tb_BackupPath
            // 
            tb_BackupPath.AllowPaste = true;
            tb_BackupPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tb_BackupPath.Location = new Point(6, 19);
            tb_BackupPath.Name = "tb_BackupPath";
            tb_BackupPath.Size = new Size(438, 20);
            tb_BackupPath.TabIndex = 0;
            tb_BackupPath.TextChanged += tb_BackupPath_TextChanged;
            tb_BackupPath.Leave += tb_BackupPath_Leave;
            // 
            // btn_ChoicePath
            // 
            btn_ChoicePath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_ChoicePath.BackColor = SystemColors.Control;
            btn_ChoicePath.Location = new Point(450, 18);
            btn_ChoicePath.Name = "btn_ChoicePath";
            btn_ChoicePath.Size = new Size(40, 24);
            btn_ChoicePath.TabIndex = 1;
            btn_ChoicePath.Text = "...";
            btn_ChoicePath.TextID = 0;
            btn_ChoicePath.TooltipText = "";
            btn_ChoicePath.UseVisualStyleBackColor = false;
            btn_ChoicePath.Click += btn_ChoicePath_Click;
            // 
            // btn_Backup
            // 
            btn_Backup.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Backup.BackColor = SystemColors.Control;
            btn_Backup.DialogResult = DialogResult.OK;
            btn_Backup.Location = new Point(302, 112);
            btn_Backup.Name = "btn_Backup";
            btn_Backup.Size = new Size(96, 24);
            btn_Backup.TabIndex = 3;
            btn_Backup.Text = "Backup";
            btn_Backup.TextID = 0;
            btn_Backup.TooltipText = "";
            btn_Backup.UseVisualStyleBackColor = false;
            btn_Backup.Click += btn_Backup_Click;
            // 
            // btn_Cancel
            // 
            btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Cancel.BackColor = SystemColors.Control;
            btn_Cancel.DialogResult = DialogResult.Cancel;
            btn_Cancel.Location = new Point(404, 112);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new Size(96, 24);
            btn_Cancel.TabIndex = 4;
            btn_Cancel.Text = "Cancel";
            btn_Cancel.TextID = 0;
            btn_Cancel.TooltipText = "";
            btn_Cancel.UseVisualStyleBackColor = false;
            // 
            // chb_ZIP
            // 
            chb_ZIP.AutoSize = true;
            chb_ZIP.Location = new Point(10, 62);
            chb_ZIP.Name = "chb_ZIP";
            chb_ZIP.Size = new Size(123, 17);
            chb_ZIP.TabIndex = 1;
            chb_ZIP.TabStop = false;
            chb_ZIP.Text = "Compressed backup";
            chb_ZIP.TextID = 0;
            chb_ZIP.UseVisualStyleBackColor = true;
            chb_ZIP.CheckedChanged += chb_ZIP_CheckedChanged;
            // 
            // gb_BackupPath
            // 
            gb_BackupPath.Controls.Add(tb_BackupPath);
            gb_BackupPath.Controls.Add(btn_ChoicePath);
            gb_BackupPath.Dock = DockStyle.Top;
            gb_BackupPath.Location = new Point(4, 4);
            gb_BackupPath.Name = "gb_BackupPath";
            gb_BackupPath.Size = new Size(496, 53);
            gb_BackupPath.TabIndex = 0;
            gb_BackupPath.TabStop = false;
            gb_BackupPath.Text = "Backup path";
            // 
            // TzFormDBBackup
            // 
            AcceptButton = btn_Backup;
            CancelButton = btn_Cancel;
            ClientSize = new Size(504, 142);
            Controls.Add(gb_BackupPath);
            Controls.Add(chb_ZIP);
            Controls.Add(btn_Cancel);
            Controls.Add(btn_Backup);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(520, 176);
            Name = "TzFormDBBackup";
            Padding = new Padding(4);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Database Backup";
            gb_BackupPath.ResumeLayout(false);
            gb_BackupPath.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    #endregion
}

/*
 * Modal dialog that lets the user pick a backup file and sends a restore command for a database
 * through an IQueryManager. The path text box drives the state: showing the form, typing in the
 * box and leaving it all run CheckPath. CheckPath resolves the path against the default backup
 * location and enables Restore only when the file exists. It shows the documents checkbox only for
 * a zip backup with more than one root entry. lockPath stops the TextChanged handler from
 * re-entering CheckPath while code rewrites the path, and the Restore click packs the options, the
 * optional connection settings and the file into one query.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using PelriDor;
using IxtaVik;
using Obbenix.Fa.Legacy.Types.Windows;
using System.Drawing;

namespace TelbeNix
{
    public class TzFormDBRestore : TzForm
    {

        private TzButton btn_Restore;
        private TzButton btn_Cancel;
        private TzButton btn_ChoicePath;
        private TzTextBox tb_BackupPath;
        private TzCheckBox chb_RestoreDocs;

        /// <summary>
        /// Shows the dialog modally and returns true when it ends with DialogResult.OK, which the
        /// restore click sets after a successful restore. db is stored in Settings before showing
        /// so OnShowed can look up that database's saved path.
        /// </summary>
        public static Boolean Restore(IWin32Window owner, IQueryManager manager, ObbenixDB db)
        {
            using(TzFormDBRestore frm = new TzFormDBRestore(manager))
            {
                frm.Settings = db;
                frm.ShowDialog(owner);
                return frm.DialogResult == DialogResult.OK;
            }
        }
        #region Properties
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public String BackupPath
        {
            get { return tb_BackupPath.Text; }
            // Writing the path also stores it in TzTypesSettings.BackupPath, so the choice is kept
            // beyond this form. Assigning Text raises TextChanged, whose handler reruns CheckPath
            // unless lockPath is locked.
            set
            {
                tb_BackupPath.Text = value;
                TzTypesSettings.BackupPath = value;
            }
        }

        /// <summary>
        /// True when the extension is zip in any letter case, e.g. db.ZIP; a .backup file gives
        /// false. Sent with the restore and used to decide whether the documents option can appear.
        /// </summary>
        public Boolean WithCompression
        {
            get
            {
                return StringComparer.OrdinalIgnoreCase.Compare(GetExtention(), "zip") == 0;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Guid ClientGuid { get; set; } = Guid.Empty;

        #endregion 

        private TzEventLocker lockPath = new TzEventLocker(true);
        private IQueryManager manager;
        private TzGroupBox gb_BackupPath;
        /// <summary>
        /// Designer MinimumSize captured in InitForm; ResizeForm derives both heights from it, so
        /// it must be set before the first ResizeForm call.
        /// </summary>
        private Size minSize = new Size(0,0);

        /// <summary>
        /// Target database connection; when null, the restore query carries no connection columns
        /// and OnShowed looks up the path with a null database.
        /// </summary>
        public ObbenixDB Settings = null;

        protected TzFormDBRestore() : base()
        {
        }

        public TzFormDBRestore(IQueryManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// InitializeComponent must run before minSize is read. ResizeForm(false) then hides the
        /// documents checkbox and shrinks the form until a suitable backup is found.
        /// </summary>
        protected override void InitForm()
        {
            base.InitForm();
            InitializeComponent();
            minSize = MinimumSize;
            ResizeForm(false);
        }

        protected override void Localization()
        {
            base.Localization();
            TextID = 186000;

            btn_Restore.TextID = 186001;
            btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
            btn_ChoicePath.TextID = 186002;

            gb_BackupPath.TextID = 187001;
        }

        /// <summary>
        /// Loads the saved path under lockPath so TextChanged does not validate it midway, then
        /// runs a full CheckPath that may rewrite it. Focus goes to Restore when the file exists,
        /// otherwise to the path box.
        /// </summary>
        protected override void OnShowed(EventArgs e)
        {
            base.OnShowed(e);
            lockPath.Lock();
            BackupPath = TzTypesSettings.GetBackupPath(Settings?.Database);
            lockPath.Unlock();
            CheckPath(false, false);
            if (btn_Restore.Enabled)
                btn_Restore.Focus();
            else 
                tb_BackupPath.Focus();
        }

        /// <summary>
        /// With fromPath false, an empty path becomes the default and the resolved path is written
        /// back. With it true, only the [BACKUP] token is replaced and typed text is otherwise left
        /// as is. autoCreateDir creates the resolved folder when it is missing.
        /// </summary>
        private void CheckPath(Boolean fromPath, Boolean autoCreateDir)
        {
            // The default backup file's name and folder serve as fallbacks for whatever the
            // current path lacks.
            string defaultPath = TzTypesSettings.GetDefaultBackupDir(false);
            string backupName = Path.GetFileName(defaultPath);
            string backupDir = Path.GetDirectoryName(defaultPath);
            
            if (!fromPath && String.IsNullOrEmpty(BackupPath))
            {
                BackupPath = defaultPath;
            }
            // The literal token [BACKUP], in any letter case, stands for
            // TzTypesSettings.ObbenixBackupPath.
            if(TzIxtaVikHelper.EqualNoCase(BackupPath, "[BACKUP]"))
            {
                BackupPath = TzTypesSettings.ObbenixBackupPath;
            }

            defaultPath = BackupPath;
            // Parsing a typed path can throw; the default name or folder is then kept instead of
            // failing.
            try
            {
                backupName = Path.GetFileName(defaultPath);
            }
            catch { }

            try
            {
                // A bare name such as db.zip has an empty folder, so the default folder is kept
                // and the result becomes that folder joined with db.zip.
                String tmp = Path.GetDirectoryName(defaultPath);
                if (!String.IsNullOrEmpty(tmp))
                    backupDir = tmp;
            }
            catch { }

            if (autoCreateDir && !Directory.Exists(backupDir))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(backupDir);
                }
                catch (Exception ex)
                {
                    if (TzTypesSettings.isDebugMode)
                        MessageBox.Show(ex.Message);
                }
            }

            lockPath.Lock();
            defaultPath = Path.Combine(backupDir, backupName);
            if (BackupPath != defaultPath)
            {
                if (!fromPath)
                    BackupPath = defaultPath;
            }
            lockPath.Unlock();

            // The documents option needs an existing zip with more than one root entry. The form
            // is resized only when that visibility changes.
            Boolean haveBackup = File.Exists(BackupPath);
            btn_Restore.Enabled = haveBackup;
            bool wizDocs = haveBackup && WithCompression && TzUtils.GetRootEntryNames(BackupPath).Length > 1;
            if (chb_RestoreDocs.Visible != wizDocs)
                ResizeForm(wizDocs);
        }

        private void ResizeForm(bool withDocs)
        {
            // Visible and Checked move together, so documents are restored by default whenever the
            // option is offered. With the designer minimum height of 152, the height is pinned at
            // 152 with documents and 128 without, so only the width can change, up to 1600.
            chb_RestoreDocs.Checked = chb_RestoreDocs.Visible = withDocs;
            int height = withDocs ? minSize.Height : minSize.Height - 24;
            MaximumSize = new Size(1600, height);
            MinimumSize = new Size(minSize.Width, height);
        }

        /// <summary>
        /// Returns the extension without its dot, e.g. zip for db.zip, or an empty string when
        /// there is none.
        /// </summary>
        private String GetExtention()
        {
            String ext = Path.GetExtension(BackupPath);
            if (!String.IsNullOrEmpty(ext) && ext.StartsWith("."))
                return ext.Substring(1);
            return ext;
        }

        private void btn_ChoicePath_Click(object sender, EventArgs e)
        {
            // Normalizes first so the dialog opens at the resolved folder and file name.
            CheckPath(false, false);
            string backupName = Path.GetFileName(BackupPath);
            string backupDir = Path.GetDirectoryName(BackupPath);
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = TzLocalization.GetEnumText(TzLocTextEnum.RestoreDB);
                ofd.FileName = backupName;
                ofd.DefaultExt = GetExtention();
                ofd.Filter = TzLocalization.CreateToolTipText(185004, "All backups (*.backup;*.zip)|*.backup;*zip|Backups (*.backup)|*.backup|Compressed backups (*.zip)|*.zip");
                ofd.InitialDirectory  = backupDir;
                // Any name is accepted here; the assignment below goes through TextChanged and
                // CheckPath, which keeps Restore disabled for a missing file.
                ofd.CheckFileExists = false;
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    BackupPath = ofd.FileName;
                }
            }
        }

        private void btn_Restore_Click(object sender, EventArgs e)
        {
            using (TzQuery q = new TzQuery(this, this, TzCommand.RestoreDB))
            {
                
                q.UseMemory = false;
                DataTable sys = q.DS.Tables.Add("Settings");
                sys.Columns.Add("withCompression", typeof(Boolean));
                sys.Columns.Add("withDocs", typeof(Boolean));
                sys.Columns.Add("clientGuid", typeof(Guid));

                DataRow n = sys.NewRow();
                n["withCompression"] = WithCompression;
                n["withDocs"] = chb_RestoreDocs.Checked;
                n["clientGuid"] = ClientGuid;
                sys.Rows.Add(n);
                // Connection columns are added after the row joined the table, so that row
                // receives them as well.
                if (Settings != null)
                {
                    sys.Columns.Add("instance", typeof(string));
                    sys.Columns.Add("login", typeof(string));
                    sys.Columns.Add("password", typeof(string));
                    sys.Columns.Add("database", typeof(string));
                    sys.Columns.Add("sspi", typeof(Boolean));
                    n["instance"] = Settings.Instance;
                    n["login"] = Settings.Login;
                    n["password"] = Settings.Password;
                    n["database"] = Settings.Database;
                    n["sspi"] = Settings.SSPI;
                }
                q.Attachments.Add(new TzQueryAttachment("backup", BackupPath, false, 0));
                try
                {
                    // Disabled while the query runs; the finally block's CheckPath re-enables it
                    // if the file still exists.
                    btn_Restore.Enabled = false;
                    using (TzQuery p = manager.ProcessQuery(q))
                    {
                        // The button's DialogResult of OK would close the form after this click.
                        // Resetting it to None keeps the dialog open on failure, and only the OK
                        // case below sets it back and closes.
                        DialogResult = DialogResult.None;
                        switch (p.Result)
                        {
                            case TzCommandError.OK:
                                MessageBox.Show(this, TzLocalization.GetEnumText(TzLocTextEnum.USReloadApplication),
                                        TzLocalization.GetEnumText(TzLocTextEnum.RestoreDB), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                DialogResult = DialogResult.OK;
                                Close();
                                break;
                            case TzCommandError.Exception:
                                TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.RestoreDB, p.DS);
                                break;
                            default:
                                TzQueryWindowsHelper.ShowMessage(p, this);
                                break;
                        }
                    }
                }
                finally
                {
                    CheckPath(true, false);
                }
            }
        }
        
        private void tb_BackupPath_TextChanged(object sender, EventArgs e)
        {
            if (lockPath.Locked)
                return;

            CheckPath(true, false);
        }

        /// <summary>
        /// Leaving the box writes back the normalized path, e.g. a bare name gains the default
        /// folder.
        /// </summary>
        private void tb_BackupPath_Leave(object sender, EventArgs e)
        {
            CheckPath(false, false);
        }

        private void InitializeComponent()
        {
            this.btn_Restore = new PelriDor.TzButton();
            this.btn_ChoicePath = new PelriDor.TzButton();
            this.tb_BackupPath = new PelriDor.TzTextBox();
            this.btn_Cancel = new PelriDor.TzButton();
            this.chb_RestoreDocs = new PelriDor.TzCheckBox();
            this.gb_BackupPath = new PelriDor.TzGroupBox();
            this.gb_BackupPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Restore
            // 
            this.btn_Restore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Restore.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Restore.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Restore.Enabled = false;
            this.btn_Restore.Location = new System.Drawing.Point(302, 88);
            this.btn_Restore.Name = "btn_Restore";
            this.btn_Restore.Size = new System.Drawing.Size(96, 24);
            this.btn_Restore.TabIndex = 2;
            this.btn_Restore.Text = "Restore";
            this.btn_Restore.UseVisualStyleBackColor = false;
            this.btn_Restore.Click += new System.EventHandler(this.btn_Restore_Click);
            // 
            // btn_ChoicePath
            // 
            this.btn_ChoicePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ChoicePath.BackColor = System.Drawing.SystemColors.Control;
            this.btn_ChoicePath.Location = new System.Drawing.Point(448, 18);
            this.btn_ChoicePath.Name = "btn_ChoicePath";
            this.btn_ChoicePath.Size = new System.Drawing.Size(40, 26);
            this.btn_ChoicePath.TabIndex = 1;
            this.btn_ChoicePath.Text = "...";
            this.btn_ChoicePath.UseVisualStyleBackColor = false;
            this.btn_ChoicePath.Click += new System.EventHandler(this.btn_ChoicePath_Click);
            // 
            // tb_BackupPath
            // 
            this.tb_BackupPath.AllowPaste = true;
            this.tb_BackupPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_BackupPath.Location = new System.Drawing.Point(6, 19);
            this.tb_BackupPath.Name = "tb_BackupPath";
            this.tb_BackupPath.Size = new System.Drawing.Size(436, 20);
            this.tb_BackupPath.TabIndex = 0;
            this.tb_BackupPath.TextChanged += new System.EventHandler(this.tb_BackupPath_TextChanged);
            this.tb_BackupPath.Leave += new System.EventHandler(this.tb_BackupPath_Leave);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(404, 88);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(96, 24);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            // 
            // chb_RestoreDocs
            // 
            this.chb_RestoreDocs.AutoSize = true;
            this.chb_RestoreDocs.Location = new System.Drawing.Point(10, 62);
            this.chb_RestoreDocs.Name = "chb_RestoreDocs";
            this.chb_RestoreDocs.Size = new System.Drawing.Size(151, 17);
            this.chb_RestoreDocs.TabIndex = 1;
            this.chb_RestoreDocs.TabStop = false;
            this.chb_RestoreDocs.Text = "Restore clients documents";
            this.chb_RestoreDocs.UseVisualStyleBackColor = true;
            // 
            // gb_BackupPath
            // 
            this.gb_BackupPath.Controls.Add(this.tb_BackupPath);
            this.gb_BackupPath.Controls.Add(this.btn_ChoicePath);
            this.gb_BackupPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.gb_BackupPath.Location = new System.Drawing.Point(4, 4);
            this.gb_BackupPath.Name = "gb_BackupPath";
            this.gb_BackupPath.Size = new System.Drawing.Size(496, 52);
            this.gb_BackupPath.TabIndex = 0;
            this.gb_BackupPath.TabStop = false;
            this.gb_BackupPath.Text = "Backup path";
            // 
            // TzFormDBRestore
            // 
            this.AcceptButton = this.btn_Restore;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(504, 118);
            this.Controls.Add(this.gb_BackupPath);
            this.Controls.Add(this.chb_RestoreDocs);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Restore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(520, 152);
            this.Name = "TzFormDBRestore";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Database Restore";
            this.gb_BackupPath.ResumeLayout(false);
            this.gb_BackupPath.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

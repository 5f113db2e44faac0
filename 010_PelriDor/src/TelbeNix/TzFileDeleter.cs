/*
 * Deletes aged files from the backup folder named in the wizard settings, then prunes empty
 * subfolders and counts what it removes. Execute resets both counters and starts ClearFolder on
 * the root. ClearFolder recurses through DeleteFolders, and every removal goes through DeleteFile
 * or DeleteFolder, which log each attempt and swallow failures. TzFileDeleterSettings holds the
 * rules, and TzSetUpDeleterForm edits one such object.
 */
using System;
using ClientManager;
using System.IO;
using System.Windows.Forms;
using IxtaVik;
using IxtaVik.Interfaces;

namespace TelbeNix
{
	public class TzFileDeleter
	{
		TzFileDeleterSettings m_settings;
		TzXMLWizard m_xmlWizard;
		/// <summary>
		/// Counts only successful deletions since the last Execute; failed ones are only logged.
		/// </summary>
		int m_deletedFilesCount;
		int m_deletedFoldersCount;

		public TzFileDeleter ( TzFileDeleterSettings settings, TzXMLWizard xmlWizard )
		{
			m_settings = settings;
			m_xmlWizard = xmlWizard;
		}

		public int DeletedFilesCount
		{
			get{ return m_deletedFilesCount; }
		}

		public int DeletedFoldersCount
		{
			get{ return m_deletedFoldersCount; }
		}

		/// <summary>
		/// The root path is read from the wizard settings at call time, not in the constructor, so
		/// later changes to BackupPath take effect.
		/// </summary>
		public void Execute ()
		{
			m_deletedFilesCount = 0;
			m_deletedFoldersCount = 0;

			ClearFolder( m_xmlWizard.Settings.BackupPath, true );
		}

		/// <summary>
		/// isFirst marks the root. Its files are always checked, subfolder files only with
		/// DeleteRecursively, and the root itself is never removed. Subfolders are still walked
		/// when DeleteRecursively is off, so empty ones can still be pruned.
		/// </summary>
		void ClearFolder ( string folderPath, bool isFirst )
		{
			if ( isFirst || m_settings.DeleteRecursively )
				DeleteFiles( folderPath );

			// Children are cleared before the emptiness test below, so a chain of empty nested
			// folders goes bottom-up in one pass: for a\b\c all empty, c goes, then b, then a.
			DeleteFolders( folderPath );

			// Both lists are re-read after the deletions above, so a file that failed to delete
			// keeps its folder.
			if ( m_settings.DeleteEmptyFolders && ( !isFirst ) &&
				( Directory.GetDirectories(folderPath).Length == 0 ) &&
				( Directory.GetFiles( folderPath ).Length == 0 ) )
				DeleteFolder( folderPath );
		}

		void DeleteFiles ( string folder )
		{
			//Get files by File Mask
			string[] filterMask = m_settings.FileMask.Split(';');

			//use default
			if ( filterMask.Length == 0 )
				filterMask = new string[] { "*.*" };

			foreach ( string filter in filterMask )
			{
				// An empty entry, such as the one a trailing ';' leaves in "*.xml;", is searched
				// as "*.*" and matches every file.
				foreach ( string file in Directory.GetFiles( folder,
					filter == string.Empty ? "*.*" : filter ) )
				{
					FileInfo fi = new FileInfo( file );

					//check file age
					DateTime dt = DateTime.Today;

					// Both sides are dates without time, so age is whole calendar days; a file
					// last written yesterday at 23:59 is 1 day old. With the default of 360, a
					// file must be at least 360 days old to be deleted.
					TimeSpan age = dt.Subtract( fi.LastWriteTime.Date );

					if ( age.TotalDays >= m_settings.DeleteFileAge )
						DeleteFile( fi );
				}
			}
		}

		void DeleteFolders ( string folder )
		{
			foreach ( string folderPath in Directory.GetDirectories( folder ) )
				ClearFolder( folderPath, false );
		}

		/// <summary>
		/// File.Delete throws on a read-only file, so without DeleteReadOnly such files fail and
		/// are reported by the catch below.
		/// </summary>
		void DeleteFile ( FileInfo file )
		{
			//get read-only attribute
			if ( ( file.IsReadOnly ) && ( m_settings.DeleteReadOnly ) )
				file.IsReadOnly = false;

			try
			{
				m_xmlWizard.LogMessage( TzLocalization.CreateText(281734, "Delete file: " ) + file.FullName );
				File.Delete( file.FullName );
				m_deletedFilesCount++;
			}
			catch ( Exception e )
			{
				m_xmlWizard.LogMessage( TzLocalization.CreateText(281735, "Can't delete file : " ) + file.FullName );
				m_xmlWizard.LogMessage( e.Message );
				m_xmlWizard.LogMessage( System.Environment.NewLine + System.Environment.NewLine );
			}
		}


		void DeleteFolder ( string dirPath )
		{
			try
			{
				m_xmlWizard.LogMessage( TzLocalization.CreateText(281736, "Delete folder: " ) + dirPath );
				// Without the recursive flag this removes only an empty folder, which ClearFolder
				// checks before calling.
				Directory.Delete( dirPath );
				m_deletedFoldersCount++;
			}
			catch ( Exception e )
			{
				m_xmlWizard.LogMessage( TzLocalization.CreateText(281737, "Can't delete folder : " ) + dirPath );
				m_xmlWizard.LogMessage( e.Message );
				m_xmlWizard.LogMessage( System.Environment.NewLine + System.Environment.NewLine );
			}
		}
	}

	[TzConfigClass]
	public class TzFileDeleterSettings : ICloneable
	{

		#region  Implementation of ICloneable

		public object Clone()
		{
			// Every field is a value type or a string, so the copy shares no mutable state with
			// the source.
			return new TzFileDeleterSettings
				{
					DeleteEmptyFolders = DeleteEmptyFolders,
					DeleteRecursively = DeleteRecursively,
					DeleteFileAge = DeleteFileAge,
					FileMask = FileMask,
					DeleteReadOnly = DeleteReadOnly
				};
		}

		#endregion

		public bool	DeleteEmptyFolders = true;
		public bool DeleteRecursively = true;
		public bool DeleteReadOnly = true;
		/// <summary>
		/// The minimum age in whole days that DeleteFiles compares against. The form limits it to 1
		/// to 36500.
		/// </summary>
		public int	DeleteFileAge = 360;
		public string FileMask = "*.xml;*.zip";
	}

	public class TzSetUpDeleterForm : PelriDor.TzForm
	{
		private System.ComponentModel.IContainer components;
		private PelriDor.TzCheckBox chb_DeleteEmptyFolders;
		private PelriDor.TzCheckBox chb_DeleteSubFolders;
		private PelriDor.TzCheckBox chb_DeleteReadonly;
		private System.Windows.Forms.NumericUpDown num_FileAge;
		private PelriDor.TzLabel lb_DeleteFileAge;
		private PelriDor.TzLabel lbl_RemoveFileMask;
		private System.Windows.Forms.TextBox tb_FileMask;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private PelriDor.TzButton btn_Cancel;
		private PelriDor.TzButton btn_Save;
		TelbeNix.TzFileDeleterSettings	m_settings = new TzFileDeleterSettings();


		public TzSetUpDeleterForm()
		{
		}

		/// <summary>
		/// Controls are filled from the given object, and the change handlers below write edits
		/// straight back into that same object. Cancel only sets DialogResult and leaves those
		/// edits in place.
		/// </summary>
		public TzSetUpDeleterForm( TzFileDeleterSettings settings )
		{
			m_settings = settings;

			chb_DeleteEmptyFolders.Checked = m_settings.DeleteEmptyFolders;
			chb_DeleteReadonly.Checked = m_settings.DeleteReadOnly;
			chb_DeleteSubFolders.Checked = m_settings.DeleteRecursively;
			num_FileAge.Value = m_settings.DeleteFileAge;
			tb_FileMask.Text = m_settings.FileMask;
		}

		protected override void InitForm()
		{
			base.InitForm();
			InitializeComponent();
		}

		protected override void Localization()
		{
			base.Localization();

			this.TextID = 150362;

			btn_Save.TextID = TzLocStrings.BTN_SAVE;
			btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;

			lbl_RemoveFileMask.TextID = 150363;
			lb_DeleteFileAge.TextID = 150364;
			chb_DeleteEmptyFolders.TextID = 150365;
			chb_DeleteSubFolders.TextID = 150366;
			chb_DeleteReadonly.TextID = 150367;
		}


		private void chb_DeleteEmptyFolders_CheckedChanged ( object sender, EventArgs e )
		{
			m_settings.DeleteEmptyFolders = chb_DeleteEmptyFolders.Checked;
		}

		private void chb_DeleteSubFolders_CheckedChanged ( object sender, EventArgs e )
		{
			m_settings.DeleteRecursively = chb_DeleteSubFolders.Checked;
		}

		private void chb_DeleteReadonly_CheckedChanged ( object sender, EventArgs e )
		{
			m_settings.DeleteReadOnly = chb_DeleteReadonly.Checked;
		}

		private void tb_FileMask_TextChanged ( object sender, EventArgs e )
		{
			m_settings.FileMask = tb_FileMask.Text;
		}

		private void num_FileAge_ValueChanged ( object sender, EventArgs e )
		{
			m_settings.DeleteFileAge = (int)num_FileAge.Value;
		}

		private void btn_Save_Click ( object sender, EventArgs e )
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btn_Cancel_Click ( object sender, EventArgs e )
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzSetUpDeleterForm));
			this.chb_DeleteEmptyFolders = new PelriDor.TzCheckBox();
			this.chb_DeleteSubFolders = new PelriDor.TzCheckBox();
			this.chb_DeleteReadonly = new PelriDor.TzCheckBox();
			this.num_FileAge = new System.Windows.Forms.NumericUpDown();
			this.lb_DeleteFileAge = new PelriDor.TzLabel();
			this.lbl_RemoveFileMask = new PelriDor.TzLabel();
			this.tb_FileMask = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btn_Cancel = new PelriDor.TzButton();
			this.btn_Save = new PelriDor.TzButton();
			((System.ComponentModel.ISupportInitialize)(this.num_FileAge)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// chb_DeleteEmptyFolders
			// 
			this.chb_DeleteEmptyFolders.AutoSize = true;
			this.chb_DeleteEmptyFolders.Location = new System.Drawing.Point(12, 12);
			this.chb_DeleteEmptyFolders.Name = "chb_DeleteEmptyFolders";
			this.chb_DeleteEmptyFolders.Size = new System.Drawing.Size(122, 17);
			this.chb_DeleteEmptyFolders.TabIndex = 0;
			this.chb_DeleteEmptyFolders.TabStop = false;
			this.chb_DeleteEmptyFolders.Text = "Delete empty folders";
			this.chb_DeleteEmptyFolders.TextID = 0;
			this.chb_DeleteEmptyFolders.UseVisualStyleBackColor = true;
			this.chb_DeleteEmptyFolders.CheckedChanged += new System.EventHandler(this.chb_DeleteEmptyFolders_CheckedChanged);
			// 
			// chb_DeleteSubFolders
			// 
			this.chb_DeleteSubFolders.AutoSize = true;
			this.chb_DeleteSubFolders.Location = new System.Drawing.Point(12, 35);
			this.chb_DeleteSubFolders.Name = "chb_DeleteSubFolders";
			this.chb_DeleteSubFolders.Size = new System.Drawing.Size(143, 17);
			this.chb_DeleteSubFolders.TabIndex = 1;
			this.chb_DeleteSubFolders.TabStop = false;
			this.chb_DeleteSubFolders.Text = "Delete files in sub folders";
			this.chb_DeleteSubFolders.TextID = 0;
			this.chb_DeleteSubFolders.UseVisualStyleBackColor = true;
			this.chb_DeleteSubFolders.CheckedChanged += new System.EventHandler(this.chb_DeleteSubFolders_CheckedChanged);
			// 
			// chb_DeleteReadonly
			// 
			this.chb_DeleteReadonly.AutoSize = true;
			this.chb_DeleteReadonly.Location = new System.Drawing.Point(12, 58);
			this.chb_DeleteReadonly.Name = "chb_DeleteReadonly";
			this.chb_DeleteReadonly.Size = new System.Drawing.Size(124, 17);
			this.chb_DeleteReadonly.TabIndex = 2;
			this.chb_DeleteReadonly.TabStop = false;
			this.chb_DeleteReadonly.Text = "Delete read-only files";
			this.chb_DeleteReadonly.TextID = 0;
			this.chb_DeleteReadonly.UseVisualStyleBackColor = true;
			this.chb_DeleteReadonly.CheckedChanged += new System.EventHandler(this.chb_DeleteReadonly_CheckedChanged);
			// 
			// num_FileAge
			// 
			this.num_FileAge.Location = new System.Drawing.Point(200, 85);
			this.num_FileAge.Maximum = new decimal(new int[] {
            36500,
            0,
            0,
            0});
			this.num_FileAge.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.num_FileAge.Name = "num_FileAge";
			this.num_FileAge.Size = new System.Drawing.Size(78, 20);
			this.num_FileAge.TabIndex = 4;
			this.num_FileAge.Value = new decimal(new int[] {
            365,
            0,
            0,
            0});
			this.num_FileAge.ValueChanged += new System.EventHandler(this.num_FileAge_ValueChanged);
			// 
			// lb_DeleteFileAge
			// 
			this.lb_DeleteFileAge.AutoEllipsis = true;
			this.lb_DeleteFileAge.AutoSize = true;
			this.lb_DeleteFileAge.Location = new System.Drawing.Point(9, 87);
			this.lb_DeleteFileAge.Name = "lb_DeleteFileAge";
			this.lb_DeleteFileAge.Size = new System.Drawing.Size(126, 13);
			this.lb_DeleteFileAge.TabIndex = 3;
			this.lb_DeleteFileAge.Text = "Days age of deleted files:";
			this.lb_DeleteFileAge.TextID = 0;
			this.lb_DeleteFileAge.TooltipText = "";
			// 
			// lbl_RemoveFileMask
			// 
			this.lbl_RemoveFileMask.AutoEllipsis = true;
			this.lbl_RemoveFileMask.AutoSize = true;
			this.lbl_RemoveFileMask.Location = new System.Drawing.Point(9, 113);
			this.lbl_RemoveFileMask.Name = "lbl_RemoveFileMask";
			this.lbl_RemoveFileMask.Size = new System.Drawing.Size(93, 13);
			this.lbl_RemoveFileMask.TabIndex = 5;
			this.lbl_RemoveFileMask.Text = "Remove files filter:";
			this.lbl_RemoveFileMask.TextID = 0;
			this.lbl_RemoveFileMask.TooltipText = "";
			// 
			// tb_FileMask
			// 
			this.tb_FileMask.Location = new System.Drawing.Point(200, 110);
			this.tb_FileMask.Name = "tb_FileMask";
			this.tb_FileMask.Size = new System.Drawing.Size(78, 20);
			this.tb_FileMask.TabIndex = 6;
			this.tb_FileMask.Text = "*.xml;*.zip";
			this.tb_FileMask.TextChanged += new System.EventHandler(this.tb_FileMask_TextChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chb_DeleteEmptyFolders);
			this.panel1.Controls.Add(this.tb_FileMask);
			this.panel1.Controls.Add(this.chb_DeleteSubFolders);
			this.panel1.Controls.Add(this.lbl_RemoveFileMask);
			this.panel1.Controls.Add(this.chb_DeleteReadonly);
			this.panel1.Controls.Add(this.lb_DeleteFileAge);
			this.panel1.Controls.Add(this.num_FileAge);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(284, 153);
			this.panel1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btn_Cancel);
			this.panel2.Controls.Add(this.btn_Save);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 153);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(284, 48);
			this.panel2.TabIndex = 1;
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(174, 13);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(100, 23);
			this.btn_Cancel.TabIndex = 1;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.TextID = 0;
			this.btn_Cancel.TooltipText = "";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
			// 
			// btn_Save
			// 
			this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Save.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_Save.Location = new System.Drawing.Point(68, 13);
			this.btn_Save.Name = "btn_Save";
			this.btn_Save.Size = new System.Drawing.Size(100, 23);
			this.btn_Save.TabIndex = 0;
			this.btn_Save.Text = "Save";
			this.btn_Save.TextID = 0;
			this.btn_Save.TooltipText = "";
			this.btn_Save.UseVisualStyleBackColor = true;
			this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
			// 
			// TzSetUpDeleterForm
			// 
			this.AcceptButton = this.btn_Save;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(284, 201);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(300, 240);
			this.MinimumSize = new System.Drawing.Size(300, 240);
			this.Name = "TzSetUpDeleterForm";
			this.Text = "Set Up File Deletion";
			((System.ComponentModel.ISupportInitialize)(this.num_FileAge)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * Edits a report-job backup action. Setup copies the stored path into a text box, each edit of
 * that box is written straight back into the BackupReportJobsSettings object, and CanSave refuses
 * an empty path. The browse button opens a save dialog limited to .json files. Setup must run
 * before any handler or CanSave, because they all read _settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using PelriDor;
using IxtaVik;
using TelbeNix.Automation;

namespace RenvaVex
{
	public class BackupReportJobsSetup : UserControl, IAutomationActionSetup
	{
		#region ctor
		//--------------------------------------------------------------------------
		public BackupReportJobsSetup()
		{
			InitializeComponent();
		}
		#endregion

		#region Fields
		//--------------------------------------------------------------------------
		private BackupReportJobsSettings _settings;
		#endregion


		#region IAutomationActionSetup Methods
		//--------------------------------------------------------------------------
		public string CanSave(AutomationTask task)
		{
			// The backup writes to the path, so an empty one is refused.
			if (string.IsNullOrWhiteSpace(_settings.BackupFilePath))
				return TzLocalization.CreateText(307072, "Path is not defined");
			return null;
		}

		public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings,
				IxtaVik.IQueryManager manager, List<DBItem> dbs, SetupHelper helper)
		{
			// A settings object of any other type makes this null, and the line below then throws.
			_settings = settings as BackupReportJobsSettings;

			tb_Path.Text = _settings.BackupFilePath;
			// The returned map holds a single entry pairing the localized caption with this
			// control.
			return new Dictionary<string, Control>() { { TzLocalization.Localize("ID_BACKUP_REPORT_JOBS_PATH"), this } };
		}
		#endregion

		#region EventHandlers
		//--------------------------------------------------------------------------
		private void btn_Path_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.Filter = "json (*.json)|*.json";
				// Starts in the shared documents folder when no path is stored, otherwise in the
				// stored path's folder, which the text handler keeps equal to the box.
				sfd.InitialDirectory = string.IsNullOrWhiteSpace(_settings.BackupFilePath) ? Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) : Path.GetDirectoryName(_settings.BackupFilePath);
				sfd.FileName = tb_Path.Text;

				// Cancelling the dialog leaves the path unchanged.
				if (sfd.ShowDialog() == DialogResult.OK)
				{
					this.tb_Path.Text = sfd.FileName;
				}
			}
		}

		private void tb_Path_TextChanged(object sender, EventArgs e)
		{
			_settings.BackupFilePath = tb_Path.Text;
		} 
		#endregion

		#region Component Designer Generated Methods
		//--------------------------------------------------------------------------
		private System.ComponentModel.IContainer components;
		private TzLabel lbl_Path;
		/// <summary>
		/// The designer caps this box at 4000 characters.
		/// </summary>
		private TzTextBox tb_Path;
		private TzButton btn_Path;

		//--------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//--------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.lbl_Path = new TzLabel();
			this.tb_Path = new TzTextBox();
			this.btn_Path = new TzButton();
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
			this.tb_Path.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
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
			this.btn_Path.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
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
			// BackupReportJobsSetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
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

/*
 * Edits an update-check action with three checkboxes. Unlike the path editors, the
 * CheckForUpdatesSettings object is written only when CanSave runs, so earlier edits live only in
 * the controls. The ask-user box is shown only while auto-update is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;
using TelbeNix.Automation;

namespace RenvaVex
{
	public class CheckForUpdatesSetup : UserControl, IAutomationActionSetup
	{
		#region ctor
		//--------------------------------------------------------------------------
		public CheckForUpdatesSetup()
		{
			InitializeComponent();

			// The handler is attached after InitializeComponent, so the designer's default Checked
			// values do not invoke it.
			chb_AutoUpdate.CheckedChanged += new System.EventHandler(this.chb_AutoUpdate_CheckedChanged);
		}

		private void chb_AutoUpdate_CheckedChanged(object sender, EventArgs e)
		{
			chb_AskUser.Visible = chb_AutoUpdate.Checked;
		}
		#endregion

		#region Fields
		//--------------------------------------------------------------------------
		private CheckForUpdatesSettings _settings;
		#endregion

		#region IAutomationActionSetup Methods
		//--------------------------------------------------------------------------
		public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings,
				IxtaVik.IQueryManager manager, List<DBItem> dbs, SetupHelper helper)
		{
			// Any other settings type makes this null, and the reads below then throw.
			_settings = settings as CheckForUpdatesSettings;

			chb_AutoUpdate.Checked = _settings.AutoUpdate;
			chb_ShowMessages.Checked = _settings.ShowMessages;
			chb_AskUser.Checked = _settings.AskUser;
			// Visibility is set directly because assigning AutoUpdate above raises the handler
			// only when the checked state changes. For example, a stored true over the designer's
			// default true raises nothing.
			chb_AskUser.Visible = chb_AutoUpdate.Checked;
			return new Dictionary<string, Control>() { { "Check for updates", this } };
		}

		/// <summary>
		/// Always returns null, so saving is never refused. The hidden ask-user box is still copied
		/// when auto-update is off.
		/// </summary>
		public string CanSave(AutomationTask task)
		{
			_settings.AutoUpdate = chb_AutoUpdate.Checked;
			_settings.ShowMessages = chb_ShowMessages.Checked;
			_settings.AskUser = chb_AskUser.Checked;
			return null;
		} 
		#endregion

		#region Component Designer Generated Methods
		//--------------------------------------------------------------------------
		private System.ComponentModel.IContainer components;
		private TzCheckBox chb_ShowMessages;
		private TzCheckBox chb_AutoUpdate;
		private TzCheckBox chb_AskUser;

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
			this.chb_ShowMessages = new TzCheckBox();
			this.chb_AutoUpdate = new TzCheckBox();
			this.chb_AskUser = new TzCheckBox();
			this.SuspendLayout();
			// 
			// chb_ShowMessages
			// 
			this.chb_ShowMessages.AutoSize = true;
			this.chb_ShowMessages.Checked = true;
			this.chb_ShowMessages.CheckState = CheckState.Checked;
			this.chb_ShowMessages.Location = new System.Drawing.Point(4, 8);
			this.chb_ShowMessages.Name = "chb_ShowMessages";
			this.chb_ShowMessages.Size = new System.Drawing.Size(157, 17);
			this.chb_ShowMessages.TabIndex = 0;
			this.chb_ShowMessages.TabStop = false;
			this.chb_ShowMessages.Text = "Show information messages";
			this.chb_ShowMessages.TextID = 0;
			this.chb_ShowMessages.UseVisualStyleBackColor = true;
			// 
			// chb_AutoUpdate
			// 
			this.chb_AutoUpdate.AutoSize = true;
			this.chb_AutoUpdate.Checked = true;
			this.chb_AutoUpdate.CheckState = CheckState.Checked;
			this.chb_AutoUpdate.Location = new System.Drawing.Point(4, 28);
			this.chb_AutoUpdate.Name = "chb_AutoUpdate";
			this.chb_AutoUpdate.Size = new System.Drawing.Size(158, 17);
			this.chb_AutoUpdate.TabIndex = 1;
			this.chb_AutoUpdate.TabStop = false;
			this.chb_AutoUpdate.Text = "Automatically install updates";
			this.chb_AutoUpdate.TextID = 0;
			this.chb_AutoUpdate.UseVisualStyleBackColor = true;
			// 
			// chb_AskUser
			// 
			this.chb_AskUser.AutoSize = true;
			this.chb_AskUser.Checked = true;
			this.chb_AskUser.CheckState = CheckState.Checked;
			this.chb_AskUser.Location = new System.Drawing.Point(4, 48);
			this.chb_AskUser.Name = "chb_AskUser";
			this.chb_AskUser.Size = new System.Drawing.Size(152, 17);
			this.chb_AskUser.TabIndex = 2;
			this.chb_AskUser.TabStop = false;
			this.chb_AskUser.Text = "Ask user before installation";
			this.chb_AskUser.TextID = 0;
			this.chb_AskUser.UseVisualStyleBackColor = true;
			// 
			// CheckForUpdatesSetup
			// 
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.chb_AskUser);
			this.Controls.Add(this.chb_AutoUpdate);
			this.Controls.Add(this.chb_ShowMessages);
			this.Name = "CheckForUpdatesSetup";
			this.Size = new System.Drawing.Size(280, 71);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

/*
 * Edits a settings-backup action. Setup binds a BackupDBSettingsSettings to the path box, the
 * encrypt checkbox and the password boxes. The change handlers then write each edit straight back
 * into that object, so CanSave only has to validate it. The path extension and the checkbox drive
 * each other: .xml means unencrypted and any other extension means encrypted. Every member reads
 * _settings, so Setup must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using PelriDor;
using IxtaVik;
using TelbeNix.Automation;

namespace RenvaVex
{
	public class BackupDBSettingsSetup : UserControl, IAutomationActionSetup
	{
		#region ctor
		//--------------------------------------------------------------------------
		public BackupDBSettingsSetup()
		{
			InitializeComponent();
		}
		#endregion

		#region Fields
		//--------------------------------------------------------------------------
		private BackupDBSettingsSettings _settings;
		#endregion


		#region IAutomationActionSetup Methods
		//--------------------------------------------------------------------------
		public string CanSave(AutomationTask task)
		{
			// A password is required only when encryption is on. The backup writes to the path
			// either way, so a path is always required.
			if (_settings.Encrypt)
			{
				if (string.IsNullOrWhiteSpace(_settings.Password))
					return TzLocalization.CreateText(307071, "Pasword is not defined");
			}
			if (string.IsNullOrWhiteSpace(_settings.BackupFilePath))
				return TzLocalization.CreateText(307072, "Path is not defined");

			// The two boxes are compared whatever the encryption setting. Only tb_Password is
			// copied into the settings; the confirmation box exists just for this check.
			if (tb_Password.Text != tb_ConfirmPassword.Text)
				return TzLocalization.CreateText(307073, "Entered passwords are not equal");

			return null;
		}

		public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings,
				IxtaVik.IQueryManager manager, List<DBItem> dbs, SetupHelper helper)
		{
			// Any settings type other than BackupDBSettingsSettings makes this null, and the reads
			// below then throw.
			_settings = settings as BackupDBSettingsSettings;

			tb_Password.Text = tb_ConfirmPassword.Text = _settings.Password;
			// Assigning the path raises tb_Path_TextChanged, which sets the checkbox from the
			// extension; if that flips it, _settings.Encrypt is overwritten before the next line
			// reads it. On a fresh control, a stored x.xml therefore always loads unencrypted, and
			// x.tds stored with Encrypt false becomes x.xml.
			tb_Path.Text = _settings.BackupFilePath;
			chb_encrypt.Checked = _settings.Encrypt;
			return new Dictionary<string, Control>() { { TzLocalization.CreateText(307074, "Backup DB Settings"), this } };
		}
		#endregion

		#region EventHandlers
		//--------------------------------------------------------------------------
		private void btn_Path_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.Filter = "tds (*.tds)|*.tds|xml (*.xml)|*.xml";
				// FilterIndex is 1-based. An empty stored path or any non-.xml extension picks tds
				// (1), and a .xml path picks xml (2).
				sfd.FilterIndex = string.IsNullOrWhiteSpace(_settings.BackupFilePath) ? 1 : Path.GetExtension(_settings.BackupFilePath).EqualNoCase(".xml", false) ? 2 : 1;
				sfd.InitialDirectory = string.IsNullOrWhiteSpace(_settings.BackupFilePath) ? Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) : Path.GetDirectoryName(_settings.BackupFilePath);
				sfd.FileName = tb_Path.Text;

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					this.tb_Path.Text = sfd.FileName;
				}
			}
		}

		private void tb_Password_TextChanged(object sender, EventArgs e)
		{
			_settings.Password = tb_Password.Text;
		}

		private void tb_Path_TextChanged(object sender, EventArgs e)
		{
			_settings.BackupFilePath = tb_Path.Text;
			chb_encrypt.Checked = !Path.GetExtension(_settings.BackupFilePath).EqualNoCase(".xml", false);
		}

		private void chb_encrypt_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking disables both password boxes but keeps their text.
			_settings.Encrypt = tb_Password.Enabled = tb_ConfirmPassword.Enabled = chb_encrypt.Checked;

			// Rewriting the extension raises tb_Path_TextChanged, which sets the checkbox to the
			// state it already has, so the two handlers do not loop. For example, set.tds becomes
			// set.xml when unchecked and set.xml becomes set.tds when checked, while an empty path
			// stays empty.
			if (!_settings.Encrypt)
			{
				tb_Path.Text = Path.ChangeExtension(tb_Path.Text, ".xml");
			}
			else if (Path.GetExtension(tb_Path.Text).EqualNoCase(".xml", false))
			{
				tb_Path.Text = Path.ChangeExtension(tb_Path.Text, ".tds");
			}
		} 
		#endregion

		#region Component Designer Generated Methods
		//--------------------------------------------------------------------------
		private System.ComponentModel.IContainer components;
		private TzLabel lbl_Path;
		private TzTextBox tb_Path;
		private TzButton btn_Path;
		private TzTextBox tb_Password;
		private TzLabel lblPassword;
		private TzTextBox tb_ConfirmPassword;
		private TzLabel btn_ConfirmPassword;
		private TzCheckBox chb_encrypt;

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
			this.tb_Password = new TzTextBox();
			this.lblPassword = new TzLabel();
			this.tb_ConfirmPassword = new TzTextBox();
			this.btn_ConfirmPassword = new TzLabel();
			this.chb_encrypt = new TzCheckBox();
			this.SuspendLayout();
			// 
			// lbl_Path
			// 
			this.lbl_Path.AutoEllipsis = true;
			this.lbl_Path.AutoSize = true;
			this.lbl_Path.Location = new System.Drawing.Point(3, 13);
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
			this.tb_Path.Location = new System.Drawing.Point(118, 10);
			this.tb_Path.Name = "tb_Path";
			this.tb_Path.Size = new System.Drawing.Size(124, 20);
			this.tb_Path.TabIndex = 1;
			this.tb_Path.TextChanged += new System.EventHandler(this.tb_Path_TextChanged);
			// 
			// btn_Path
			// 
			this.btn_Path.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.btn_Path.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Path.Location = new System.Drawing.Point(248, 10);
			this.btn_Path.Name = "btn_Path";
			this.btn_Path.Size = new System.Drawing.Size(27, 20);
			this.btn_Path.TabIndex = 2;
			this.btn_Path.Text = "...";
			this.btn_Path.TextID = 0;
			this.btn_Path.TooltipText = "";
			this.btn_Path.UseVisualStyleBackColor = false;
			this.btn_Path.Click += new System.EventHandler(this.btn_Path_Click);
			// 
			// tb_Password
			// 
			this.tb_Password.AllowPaste = true;
			this.tb_Password.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.tb_Password.Location = new System.Drawing.Point(118, 67);
			this.tb_Password.Name = "tb_Password";
			this.tb_Password.PasswordChar = '*';
			this.tb_Password.Size = new System.Drawing.Size(157, 20);
			this.tb_Password.TabIndex = 4;
			this.tb_Password.TextChanged += new System.EventHandler(this.tb_Password_TextChanged);
			// 
			// lblPassword
			// 
			this.lblPassword.AutoEllipsis = true;
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(3, 70);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(53, 13);
			this.lblPassword.TabIndex = 3;
			this.lblPassword.Text = "Password";
			this.lblPassword.TextID = 0;
			this.lblPassword.TooltipText = "";
			// 
			// tb_ConfirmPassword
			// 
			this.tb_ConfirmPassword.AllowPaste = true;
			this.tb_ConfirmPassword.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.tb_ConfirmPassword.Location = new System.Drawing.Point(118, 93);
			this.tb_ConfirmPassword.Name = "tb_ConfirmPassword";
			this.tb_ConfirmPassword.PasswordChar = '*';
			this.tb_ConfirmPassword.Size = new System.Drawing.Size(157, 20);
			this.tb_ConfirmPassword.TabIndex = 6;
			// 
			// btn_ConfirmPassword
			// 
			this.btn_ConfirmPassword.AutoEllipsis = true;
			this.btn_ConfirmPassword.AutoSize = true;
			this.btn_ConfirmPassword.Location = new System.Drawing.Point(3, 96);
			this.btn_ConfirmPassword.Name = "btn_ConfirmPassword";
			this.btn_ConfirmPassword.Size = new System.Drawing.Size(91, 13);
			this.btn_ConfirmPassword.TabIndex = 5;
			this.btn_ConfirmPassword.Text = "Confirm Password";
			this.btn_ConfirmPassword.TextID = 0;
			this.btn_ConfirmPassword.TooltipText = "";
			// 
			// chb_encrypt
			// 
			this.chb_encrypt.AutoSize = true;
			this.chb_encrypt.Checked = true;
			this.chb_encrypt.CheckState = CheckState.Checked;
			this.chb_encrypt.Location = new System.Drawing.Point(6, 38);
			this.chb_encrypt.Name = "chb_encrypt";
			this.chb_encrypt.Size = new System.Drawing.Size(103, 17);
			this.chb_encrypt.TabIndex = 7;
			this.chb_encrypt.TabStop = false;
			this.chb_encrypt.Text = "Encrypt Settings";
			this.chb_encrypt.TextID = 0;
			this.chb_encrypt.UseVisualStyleBackColor = true;
			this.chb_encrypt.CheckedChanged += new System.EventHandler(this.chb_encrypt_CheckedChanged);
			// 
			// BackupDBSettingsSetup
			// 
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.chb_encrypt);
			this.Controls.Add(this.tb_ConfirmPassword);
			this.Controls.Add(this.btn_ConfirmPassword);
			this.Controls.Add(this.tb_Password);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.btn_Path);
			this.Controls.Add(this.tb_Path);
			this.Controls.Add(this.lbl_Path);
			this.MinimumSize = new System.Drawing.Size(280, 120);
			this.Name = "BackupDBSettingsSetup";
			this.Size = new System.Drawing.Size(280, 120);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

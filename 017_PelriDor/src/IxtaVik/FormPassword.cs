/*
 * Modal dialog with one masked text box that callers read through Password after ShowDialog
 * returns OK. Its title and label come from localization IDs, and OK and Cancel close it with
 * their dialog results.
 */
using System.Windows.Forms;
using PelriDor;

namespace IxtaVik
{

	public class FormPassword : PelriDor.TzForm
	{
		public FormPassword()
		{
			InitializeComponent();
			isConfigActive = false;
		}

		protected override void Localization()
		{
 			base.Localization();
            TextID = 316379;
            lbl_Password.TextID = 316380;
			btn_OK.TextID = TzLocStrings.BTN_OK;
			btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
		}

		public string Password
		{
			get
			{
				return tb_Password.Text;
			}
		}

		/// <summary>
		/// Focus ends on the password box with its text selected, so typing replaces any existing
		/// text.
		/// </summary>
		protected override void OnShown(System.EventArgs e)
		{
			btn_OK.Focus();
			base.OnShown(e);
			tb_Password.Focus();
			tb_Password.SelectAll();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private TzLabel lbl_Password;
		private TzTextBox tb_Password;
		private TzButton btn_OK;
		private TzButton btn_Cancel;

		private void InitializeComponent()
		{
			this.lbl_Password = new TzLabel();
			this.tb_Password = new TzTextBox();
			this.btn_OK = new TzButton();
			this.btn_Cancel = new TzButton();
			this.SuspendLayout();
			// 
			// lbl_Password
			// 
			this.lbl_Password.AutoEllipsis = true;
			this.lbl_Password.AutoSize = true;
			this.lbl_Password.Location = new System.Drawing.Point(12, 16);
			this.lbl_Password.Name = "lbl_Password";
			this.lbl_Password.Size = new System.Drawing.Size(53, 13);
			this.lbl_Password.TabIndex = 0;
			this.lbl_Password.Text = "Password";
			this.lbl_Password.TextID = 0;
			this.lbl_Password.TooltipText = "";
			// 
			// tb_Password
			// 
			this.tb_Password.AllowPaste = true;
			this.tb_Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tb_Password.Location = new System.Drawing.Point(92, 16);
			this.tb_Password.Name = "tb_Password";
			this.tb_Password.PasswordChar = '*';
			this.tb_Password.Size = new System.Drawing.Size(358, 20);
			this.tb_Password.TabIndex = 1;
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(260, 51);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(88, 23);
			this.btn_OK.TabIndex = 2;
			this.btn_OK.Text = "OK";
			this.btn_OK.TextID = 0;
			this.btn_OK.TooltipText = "";
			this.btn_OK.UseVisualStyleBackColor = false;
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(360, 51);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(88, 23);
			this.btn_Cancel.TabIndex = 3;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.TextID = 0;
			this.btn_Cancel.TooltipText = "";
			this.btn_Cancel.UseVisualStyleBackColor = false;
			// 
			// FormPassword
			// 
			this.AcceptButton = this.btn_OK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(462, 77);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_OK);
			this.Controls.Add(this.tb_Password);
			this.Controls.Add(this.lbl_Password);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormPassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Enter Password";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}

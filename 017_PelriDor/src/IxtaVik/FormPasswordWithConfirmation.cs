/*
 * Password dialog with a second masked box for confirmation. Every change in either box reruns
 * Check, which marks a mismatch with an ErrorProvider icon and enables OK only when both entries
 * agree and are not blank.
 */
using System.Windows.Forms;
using PelriDor;

namespace IxtaVik
{
	public class FormPasswordWithConfirmation : PelriDor.TzForm
	{
		public FormPasswordWithConfirmation()
		{
			InitializeComponent();
			_ep.SetIconAlignment(tb_Password, ErrorIconAlignment.MiddleRight);
			_ep.SetIconAlignment(tb_PasswordConfirm, ErrorIconAlignment.MiddleRight);
			isConfigActive = false;
			// OK starts disabled because Check runs only on text changes, so an untouched dialog
			// cannot be confirmed with OK.
			btn_OK.Enabled = false;
		}

		private ErrorProvider _ep = new ErrorProvider();

		protected override void Localization()
		{
 			base.Localization();
            TextID = 316379;
            lbl_Password.TextID = 316380;
			IxtaVik.TzWindowsLocalizationHelper.Localize(lbl_Confirm, "ID_CONFIRM", null, false);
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

		protected override void OnShown(System.EventArgs e)
		{
			btn_OK.Focus();
			base.OnShown(e);
			tb_Password.Focus();
			tb_Password.SelectAll();
		}

		private void Check()
		{
			if (tb_Password.Text != tb_PasswordConfirm.Text)
			{
				_ep.SetError(tb_Password, IxtaVik.TzLocalization.CreateToolTipText(3463, "The passwords you typed do no match. Type the same password in both text boxes"));
				btn_OK.Enabled = false;
				return;
			}
			
			_ep.SetError(tb_Password, null);

			// Matching entries must still contain a non-space character. For example, "ab " in
			// both boxes trims to length 2 and enables OK, while "  " in both stays disabled; the
			// password itself is returned untrimmed.
			btn_OK.Enabled = tb_Password.Text.Trim().Length > 0;
		}

		private void tb_Password_TextChanged(object sender, System.EventArgs e)
		{
			Check();
		}

		private void tb_PasswordConfirm_TextChanged(object sender, System.EventArgs e)
		{
			Check();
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
		private TzTextBox tb_PasswordConfirm;
		private TzLabel lbl_Confirm;

		private void InitializeComponent()
		{
			this.lbl_Password = new TzLabel();
			this.tb_Password = new TzTextBox();
			this.btn_OK = new TzButton();
			this.btn_Cancel = new TzButton();
			this.tb_PasswordConfirm = new TzTextBox();
			this.lbl_Confirm = new TzLabel();
			this.SuspendLayout();
			// 
			// lbl_Password
			// 
			this.lbl_Password.AutoEllipsis = true;
			this.lbl_Password.AutoSize = true;
			this.lbl_Password.Location = new System.Drawing.Point(8, 10);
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
			this.tb_Password.Location = new System.Drawing.Point(92, 8);
			this.tb_Password.Name = "tb_Password";
			this.tb_Password.PasswordChar = '*';
			this.tb_Password.Size = new System.Drawing.Size(364, 20);
			this.tb_Password.TabIndex = 1;
			this.tb_Password.TextChanged += new System.EventHandler(this.tb_Password_TextChanged);
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(276, 57);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(88, 23);
			this.btn_OK.TabIndex = 4;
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
			this.btn_Cancel.Location = new System.Drawing.Point(369, 57);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(88, 23);
			this.btn_Cancel.TabIndex = 5;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.TextID = 0;
			this.btn_Cancel.TooltipText = "";
			this.btn_Cancel.UseVisualStyleBackColor = false;
			// 
			// tb_PasswordConfirm
			// 
			this.tb_PasswordConfirm.AllowPaste = true;
			this.tb_PasswordConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tb_PasswordConfirm.Location = new System.Drawing.Point(92, 31);
			this.tb_PasswordConfirm.Name = "tb_PasswordConfirm";
			this.tb_PasswordConfirm.PasswordChar = '*';
			this.tb_PasswordConfirm.Size = new System.Drawing.Size(364, 20);
			this.tb_PasswordConfirm.TabIndex = 3;
			this.tb_PasswordConfirm.TextChanged += new System.EventHandler(this.tb_PasswordConfirm_TextChanged);
			// 
			// lbl_Confirm
			// 
			this.lbl_Confirm.AutoEllipsis = true;
			this.lbl_Confirm.AutoSize = true;
			this.lbl_Confirm.Location = new System.Drawing.Point(8, 33);
			this.lbl_Confirm.Name = "tzLabel1";
			this.lbl_Confirm.Size = new System.Drawing.Size(42, 13);
			this.lbl_Confirm.TabIndex = 2;
			this.lbl_Confirm.Text = "Confirm";
			this.lbl_Confirm.TextID = 0;
			this.lbl_Confirm.TooltipText = "";
			// 
			// FormPasswordWithConfirmation
			// 
			this.AcceptButton = this.btn_OK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(462, 83);
			this.Controls.Add(this.tb_PasswordConfirm);
			this.Controls.Add(this.lbl_Confirm);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_OK);
			this.Controls.Add(this.tb_Password);
			this.Controls.Add(this.lbl_Password);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormPasswordWithConfirmation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Enter Password";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}

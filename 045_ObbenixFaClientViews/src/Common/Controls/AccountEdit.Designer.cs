using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Common.Controls
{
    partial class AccountEdit
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code

		private void InitializeComponent()
		{
			lblTitle = new DevExpress.XtraEditors.DescriptionLabel();
			accountLookupEditControl = new AccountLookupEditControl();
			((System.ComponentModel.ISupportInitialize)accountLookupEditControl.Properties).BeginInit();
			SuspendLayout();
			// 
			// lblTitle
			// 
			lblTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			lblTitle.Appearance.Options.UseFont = true;
			lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			lblTitle.Location = new System.Drawing.Point(0, 0);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new System.Drawing.Size(524, 24);
			lblTitle.TabIndex = 0;
			lblTitle.Text = "Title";
			// 
			// accountLookupEditControl
			// 
			accountLookupEditControl.Dock = System.Windows.Forms.DockStyle.Top;
			accountLookupEditControl.Location = new System.Drawing.Point(0, 24);
			accountLookupEditControl.Margin = new System.Windows.Forms.Padding(0);
			accountLookupEditControl.MaximumSize = new System.Drawing.Size(0, 32);
			accountLookupEditControl.MinimumSize = new System.Drawing.Size(0, 32);
			accountLookupEditControl.Name = "accountLookupEditControl";
			accountLookupEditControl.Properties.AllowMouseWheel = false;
			accountLookupEditControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			accountLookupEditControl.Properties.Appearance.Options.UseFont = true;
			accountLookupEditControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			accountLookupEditControl.Size = new System.Drawing.Size(524, 32);
			accountLookupEditControl.TabIndex = 1;
			// 
			// AccountEdit
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(accountLookupEditControl);
			Controls.Add(lblTitle);
			Margin = new System.Windows.Forms.Padding(0);
			Name = "AccountEdit";
			Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
			Size = new System.Drawing.Size(524, 68);
			((System.ComponentModel.ISupportInitialize)accountLookupEditControl.Properties).EndInit();
			ResumeLayout(false);
		}
		#endregion
		private DevExpress.XtraEditors.DescriptionLabel lblTitle;
		private AccountLookupEditControl accountLookupEditControl;
	}
}

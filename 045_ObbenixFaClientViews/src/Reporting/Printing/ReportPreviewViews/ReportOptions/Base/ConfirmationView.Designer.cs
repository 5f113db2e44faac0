namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Base;

partial class ConfirmationView
{
	private System.ComponentModel.IContainer components = null;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmationView));
		lbl_Title = new DevExpress.XtraEditors.LabelControl();
		btnClose = new DevExpress.XtraEditors.CloseButton();
		lbl_Text = new DevExpress.XtraEditors.LabelControl();
		panelControl = new DevExpress.XtraEditors.PanelControl();
		btn_Cancel = new Common.Controls.ObbenixSimpleButton();
		btn_Ok = new Common.Controls.ObbenixSimpleButton();
		panelControl1 = new DevExpress.XtraEditors.PanelControl();
		((System.ComponentModel.ISupportInitialize)panelControl).BeginInit();
		panelControl.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
		panelControl1.SuspendLayout();
		SuspendLayout();
		// 
		// lbl_Title
		// 
		lbl_Title.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_Title.Appearance.Font");
		lbl_Title.Appearance.Options.UseFont = true;
		resources.ApplyResources(lbl_Title, "lbl_Title");
		lbl_Title.Name = "lbl_Title";
		// 
		// btnClose
		// 
		resources.ApplyResources(btnClose, "btnClose");
		btnClose.Name = "btnClose";
		btnClose.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
		btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		// 
		// lbl_Text
		// 
		lbl_Text.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_Text.Appearance.Font");
		lbl_Text.Appearance.Options.UseFont = true;
		resources.ApplyResources(lbl_Text, "lbl_Text");
		lbl_Text.Name = "lbl_Text";
		// 
		// panelControl
		// 
		panelControl.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("panelControl.Appearance.BackColor");
		panelControl.Appearance.Options.UseBackColor = true;
		panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panelControl.Controls.Add(btn_Cancel);
		panelControl.Controls.Add(btn_Ok);
		resources.ApplyResources(panelControl, "panelControl");
		panelControl.Name = "panelControl";
		// 
		// btn_Cancel
		// 
		resources.ApplyResources(btn_Cancel, "btn_Cancel");
		btn_Cancel.Appearance.Font = (System.Drawing.Font)resources.GetObject("btn_Cancel.Appearance.Font");
		btn_Cancel.Appearance.Options.UseFont = true;
		btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		btn_Cancel.Name = "btn_Cancel";
		// 
		// btn_Ok
		// 
		resources.ApplyResources(btn_Ok, "btn_Ok");
		btn_Ok.Appearance.BackColor = Common.Style.AppColors.BrandBackground.Color;
		btn_Ok.Appearance.Font = (System.Drawing.Font)resources.GetObject("btn_Ok.Appearance.Font");
		btn_Ok.Appearance.Options.UseBackColor = true;
		btn_Ok.Appearance.Options.UseFont = true;
		btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
		btn_Ok.Name = "btn_Ok";
		// 
		// panelControl1
		// 
		panelControl1.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("panelControl1.Appearance.BackColor");
		panelControl1.Appearance.Options.UseBackColor = true;
		resources.ApplyResources(panelControl1, "panelControl1");
		panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panelControl1.Controls.Add(lbl_Text);
		panelControl1.Name = "panelControl1";
		// 
		// ConfirmationView
		// 
		Appearance.BackColor = (System.Drawing.Color)resources.GetObject("ConfirmationView.Appearance.BackColor");
		Appearance.Options.UseBackColor = true;
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(panelControl);
		Controls.Add(panelControl1);
		Controls.Add(btnClose);
		Controls.Add(lbl_Title);
		Name = "ConfirmationView";
		((System.ComponentModel.ISupportInitialize)panelControl).EndInit();
		panelControl.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
		panelControl1.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion

	private DevExpress.XtraEditors.LabelControl lbl_Title;
	private DevExpress.XtraEditors.SimpleButton btnClose;
	private DevExpress.XtraEditors.LabelControl lbl_Text;
	private DevExpress.XtraEditors.PanelControl panelControl;
	private Common.Controls.ObbenixSimpleButton btn_Cancel;
	private Common.Controls.ObbenixSimpleButton btn_Ok;
	private DevExpress.XtraEditors.PanelControl panelControl1;
}

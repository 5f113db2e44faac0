namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Base;

partial class RenamePresetView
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenamePresetView));
		lbl_Title = new DevExpress.XtraEditors.LabelControl();
		textEdit = new Common.Controls.LocTextEdit();
		panelButtons = new DevExpress.XtraEditors.PanelControl();
		btn_Cancel = new Common.Controls.ObbenixSimpleButton();
		btn_Ok = new Common.Controls.ObbenixSimpleButton();
		panelContent = new DevExpress.XtraEditors.PanelControl();
		btnClose = new Common.ObbenixCloseButton();
		((System.ComponentModel.ISupportInitialize)textEdit).BeginInit();
		((System.ComponentModel.ISupportInitialize)panelButtons).BeginInit();
		panelButtons.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)panelContent).BeginInit();
		panelContent.SuspendLayout();
		SuspendLayout();
		// 
		// lbl_Title
		// 
		lbl_Title.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_Title.Appearance.Font");
		lbl_Title.Appearance.Options.UseFont = true;
		resources.ApplyResources(lbl_Title, "lbl_Title");
		lbl_Title.Name = "lbl_Title";
		// 
		// textEdit
		// 
		resources.ApplyResources(textEdit, "textEdit");
		textEdit.MaxTextLength = 100;
		textEdit.Name = "textEdit";
		textEdit.NullValuePrompt = "";
		// 
		// panelButtons
		// 
		panelButtons.Appearance.BackColor = System.Drawing.Color.White;
		panelButtons.Appearance.Options.UseBackColor = true;
		panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panelButtons.Controls.Add(btn_Cancel);
		panelButtons.Controls.Add(btn_Ok);
		resources.ApplyResources(panelButtons, "panelButtons");
		panelButtons.Name = "panelButtons";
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
		// panelContent
		// 
		panelContent.Appearance.BackColor = System.Drawing.Color.White;
		panelContent.Appearance.Options.UseBackColor = true;
		resources.ApplyResources(panelContent, "panelContent");
		panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panelContent.Controls.Add(textEdit);
		panelContent.Name = "panelContent";
		// 
		// btnClose
		// 
		resources.ApplyResources(btnClose, "btnClose");
		btnClose.Name = "btnClose";
		btnClose.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
		btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		// 
		// RenamePresetView
		// 
		Appearance.BackColor = System.Drawing.Color.White;
		Appearance.Options.UseBackColor = true;
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(btnClose);
		Controls.Add(panelButtons);
		Controls.Add(panelContent);
		Controls.Add(lbl_Title);
		Name = "RenamePresetView";
		((System.ComponentModel.ISupportInitialize)textEdit).EndInit();
		((System.ComponentModel.ISupportInitialize)panelButtons).EndInit();
		panelButtons.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)panelContent).EndInit();
		panelContent.ResumeLayout(false);
		panelContent.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion

	private DevExpress.XtraEditors.LabelControl lbl_Title;
	private Common.Controls.LocTextEdit textEdit;
	private DevExpress.XtraEditors.PanelControl panelButtons;
	private Common.Controls.ObbenixSimpleButton btn_Cancel;
	private Common.Controls.ObbenixSimpleButton btn_Ok;
	private DevExpress.XtraEditors.PanelControl panelContent;
	private Common.ObbenixCloseButton btnClose;
}

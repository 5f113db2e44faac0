namespace Obbenix.Fa.Client.Views.Services.WindowsManagers
{
    partial class WindowsManagerForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsManagerForm));
            this.horizontalLine = new DevExpress.XtraEditors.LabelControl();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.btn_OK = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
            this.panelOkCancel = new System.Windows.Forms.Panel();
            this.btn_Cancel = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
            this.panelContent = new DevExpress.XtraEditors.PanelControl();
            this.lbl_Description = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelContent)).BeginInit();
            this.SuspendLayout();
            // 
            // horizontalLine
            // 
            resources.ApplyResources(this.horizontalLine, "horizontalLine");
            this.horizontalLine.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.horizontalLine.LineVisible = true;
            this.horizontalLine.Name = "horizontalLine";
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.btn_OK);
            this.panelButtons.Controls.Add(this.panelOkCancel);
            this.panelButtons.Controls.Add(this.btn_Cancel);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // btn_OK
            // 
            this.btn_OK.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btn_OK.Appearance.Font")));
            this.btn_OK.Appearance.Options.UseFont = true;
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            // 
            // panelOkCancel
            // 
            resources.ApplyResources(this.panelOkCancel, "panelOkCancel");
            this.panelOkCancel.Name = "panelOkCancel";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btn_Cancel.Appearance.Font")));
            this.btn_Cancel.Appearance.Options.UseFont = true;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            // 
            // panelContent
            // 
            resources.ApplyResources(this.panelContent, "panelContent");
            this.panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelContent.Name = "panelContent";
            // 
            // lbl_Description
            // 
            this.lbl_Description.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_Description.Appearance.Font")));
            this.lbl_Description.Appearance.Options.UseFont = true;
            this.lbl_Description.Appearance.Options.UseTextOptions = true;
            this.lbl_Description.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.lbl_Description.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lbl_Description.AutoEllipsis = true;
            resources.ApplyResources(this.lbl_Description, "lbl_Description");
            this.lbl_Description.Name = "lbl_Description";
            // 
            // WindowsManagerForm
            // 
            this.AcceptButton = this.btn_OK;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.lbl_Description);
            this.Controls.Add(this.horizontalLine);
            this.Controls.Add(this.panelButtons);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
            this.IconOptions.ShowIcon = false;
            this.Name = "WindowsManagerFormOld";
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelContent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl horizontalLine;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton btn_OK;
        private DevExpress.XtraEditors.PanelControl panelContent;
        private Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton btn_Cancel;
        private System.Windows.Forms.Panel panelOkCancel;
        private DevExpress.XtraEditors.LabelControl lbl_Description;
    }
}

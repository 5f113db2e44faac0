namespace Obbenix.Fa.Client.Views.Cockpit.Settings;

partial class DashboardSettingsView
{
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.TextEdit tb_Description;
    private DevExpress.XtraEditors.LabelControl lbl_Description;
    private DevExpress.XtraEditors.TextEdit tb_Title;
    private DevExpress.XtraEditors.LabelControl lbl_Title;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl lbl_Name;
    private DevExpress.XtraEditors.SimpleButton closeButton;
    private DevExpress.XtraEditors.LabelControl lbl_Settings;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardSettingsView));
        this.tb_Description = new DevExpress.XtraEditors.TextEdit();
        this.lbl_Description = new DevExpress.XtraEditors.LabelControl();
        this.tb_Title = new DevExpress.XtraEditors.TextEdit();
        this.lbl_Title = new DevExpress.XtraEditors.LabelControl();
        this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
        this.lbl_Name = new DevExpress.XtraEditors.LabelControl();
        this.closeButton = new DevExpress.XtraEditors.SimpleButton();
        this.lbl_Settings = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.tb_Description.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tb_Title.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // tb_Description
        // 
        this.tb_Description.Location = new System.Drawing.Point(15, 189);
        this.tb_Description.Name = "tb_Description";
        this.tb_Description.Size = new System.Drawing.Size(340, 28);
        this.tb_Description.TabIndex = 17;
        // 
        // lbl_Description
        // 
        this.lbl_Description.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        this.lbl_Description.Appearance.Options.UseFont = true;
        this.lbl_Description.Location = new System.Drawing.Point(15, 167);
        this.lbl_Description.Name = "lbl_Description";
        this.lbl_Description.Size = new System.Drawing.Size(63, 16);
        this.lbl_Description.TabIndex = 16;
        this.lbl_Description.Text = "Description";
        // 
        // tb_Title
        // 
        this.tb_Title.Location = new System.Drawing.Point(15, 137);
        this.tb_Title.Name = "tb_Title";
        this.tb_Title.Size = new System.Drawing.Size(340, 28);
        this.tb_Title.TabIndex = 15;
        // 
        // lbl_Title
        // 
        this.lbl_Title.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        this.lbl_Title.Appearance.Options.UseFont = true;
        this.lbl_Title.Location = new System.Drawing.Point(14, 115);
        this.lbl_Title.Name = "lbl_Title";
        this.lbl_Title.Size = new System.Drawing.Size(25, 16);
        this.lbl_Title.TabIndex = 14;
        this.lbl_Title.Text = "Title";
        // 
        // labelControl1
        // 
        this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 14F);
        this.labelControl1.Appearance.Options.UseFont = true;
        this.labelControl1.Location = new System.Drawing.Point(15, 86);
        this.labelControl1.Name = "labelControl1";
        this.labelControl1.Size = new System.Drawing.Size(127, 23);
        this.labelControl1.TabIndex = 13;
        this.labelControl1.Text = "Edit dashboard";
        // 
        // lbl_Name
        // 
        this.lbl_Name.Location = new System.Drawing.Point(15, 51);
        this.lbl_Name.Name = "lbl_Name";
        this.lbl_Name.Size = new System.Drawing.Size(29, 13);
        this.lbl_Name.TabIndex = 12;
        this.lbl_Name.Text = "Name";
        // 
        // closeButton
        // 
        this.closeButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        this.closeButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("closeButton.ImageOptions.SvgImage")));
        this.closeButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        this.closeButton.Location = new System.Drawing.Point(360, 19);
        this.closeButton.Name = "closeButton";
        this.closeButton.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        this.closeButton.Size = new System.Drawing.Size(34, 30);
        this.closeButton.TabIndex = 11;
        // 
        // lbl_Settings
        // 
        this.lbl_Settings.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
        this.lbl_Settings.Appearance.Options.UseFont = true;
        this.lbl_Settings.Location = new System.Drawing.Point(15, 19);
        this.lbl_Settings.Name = "lbl_Settings";
        this.lbl_Settings.Size = new System.Drawing.Size(75, 25);
        this.lbl_Settings.TabIndex = 10;
        this.lbl_Settings.Text = "Settings";
        // 
        // DashboardSettingsView
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tb_Description);
        this.Controls.Add(this.lbl_Description);
        this.Controls.Add(this.tb_Title);
        this.Controls.Add(this.lbl_Title);
        this.Controls.Add(this.labelControl1);
        this.Controls.Add(this.lbl_Name);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.lbl_Settings);
        this.Name = "DashboardSettingsView";
        this.Size = new System.Drawing.Size(409, 603);
        ((System.ComponentModel.ISupportInitialize)(this.tb_Description.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tb_Title.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}

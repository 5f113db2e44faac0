namespace Obbenix.Fa.Client.Views.Cockpit.Settings;

partial class CostCenterExportView
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"> true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCenterExportView));
        lbl_Description = new DevExpress.XtraEditors.LabelControl();
        btnZoomIn = new DevExpress.XtraBars.BarButtonItem();
        btnZoomOut = new DevExpress.XtraBars.BarButtonItem();
        checkedComboBoxEdit1 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
        lbl_Title = new DevExpress.XtraEditors.LabelControl();
        labelControl1 = new DevExpress.XtraEditors.LabelControl();
        lbl_Name = new DevExpress.XtraEditors.LabelControl();
        lbl_Export = new DevExpress.XtraEditors.LabelControl();
        btn_Ok = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
        lbl_Settings = new DevExpress.XtraEditors.LabelControl();
        labelControl3 = new DevExpress.XtraEditors.LabelControl();
        bottomPanel = new DevExpress.XtraEditors.PanelControl();
        horizontalLine = new DevExpress.XtraEditors.LabelControl();
        tb_Format = new DevExpress.XtraEditors.ComboBoxEdit();
        tb_Selection = new DevExpress.XtraEditors.ComboBoxEdit();
        btn_Close = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)checkedComboBoxEdit1.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)bottomPanel).BeginInit();
        bottomPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)tb_Format.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)tb_Selection.Properties).BeginInit();
        SuspendLayout();
        // 
        // lbl_Description
        // 
        resources.ApplyResources(lbl_Description, "lbl_Description");
        lbl_Description.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        lbl_Description.Appearance.Options.UseFont = true;
        lbl_Description.Location = new System.Drawing.Point(24, 182);
        lbl_Description.Name = "lbl_Description";
        lbl_Description.Size = new System.Drawing.Size(54, 19);
        lbl_Description.TabIndex = 16;
        // 
        // btnZoomIn
        // 
        btnZoomIn.Name = "btnZoomIn";
        // 
        // btnZoomOut
        // 
        btnZoomOut.Name = "btnZoomOut";
        // 
        // checkedComboBoxEdit1
        // 
        checkedComboBoxEdit1.EditValue = "One; 2; True";
        checkedComboBoxEdit1.Location = new System.Drawing.Point(50, 250);
        checkedComboBoxEdit1.Name = "checkedComboBoxEdit1";
        checkedComboBoxEdit1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[]
        {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("One", "Item with string value", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(2, "Item with integer value", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(true, "Item with boolean value", System.Windows.Forms.CheckState.Checked)
        });
        checkedComboBoxEdit1.Properties.SeparatorChar = ';';
        checkedComboBoxEdit1.Size = new System.Drawing.Size(25, 20);
        checkedComboBoxEdit1.TabIndex = 0;
        // 
        // lbl_Title
        // 
        lbl_Title.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        lbl_Title.Appearance.Options.UseFont = true;
        lbl_Title.Location = new System.Drawing.Point(24, 109);
        lbl_Title.Name = "lbl_Title";
        lbl_Title.Size = new System.Drawing.Size(44, 19);
        lbl_Title.TabIndex = 14;
        lbl_Title.Text = "Format";
        // 
        // labelControl1
        // 
        labelControl1.Location = new System.Drawing.Point(0, 0);
        labelControl1.Name = "labelControl1";
        labelControl1.Size = new System.Drawing.Size(0, 13);
        labelControl1.TabIndex = 18;
        // 
        // lbl_Name
        // 
        lbl_Name.Location = new System.Drawing.Point(0, 0);
        lbl_Name.Name = "lbl_Name";
        lbl_Name.Size = new System.Drawing.Size(0, 13);
        lbl_Name.TabIndex = 19;
        // 
        // lbl_Export
        // 
        resources.ApplyResources(lbl_Export, "lbl_Export");
        lbl_Export.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        lbl_Export.Appearance.Options.UseFont = true;
        lbl_Export.Location = new System.Drawing.Point(24, 56);
        lbl_Export.Name = "lbl_Export";
        lbl_Export.Size = new System.Drawing.Size(34, 15);
        lbl_Export.TabIndex = 10;
        lbl_Export.Text = "Export";
        // 
        // btn_Ok
        // 
        btn_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        btn_Ok.Appearance.BackColor = Obbenix.Fa.Client.Views.Common.Style.AppColors.BrandBackground.Color;
        btn_Ok.Appearance.Options.UseBackColor = true;
        btn_Ok.Location = new System.Drawing.Point(3, 2);
        btn_Ok.Name = "btn_Ok";
        btn_Ok.Size = new System.Drawing.Size(100, 32);
        btn_Ok.TabIndex = 27;
        btn_Ok.Text = "OK";
        // 
        // lbl_Settings
        // 
        resources.ApplyResources(lbl_Settings, "lbl_Settings");
        lbl_Settings.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        lbl_Settings.Appearance.Options.UseFont = true;
        lbl_Settings.Location = new System.Drawing.Point(24, 24);
        lbl_Settings.Name = "lbl_Settings";
        lbl_Settings.Size = new System.Drawing.Size(88, 32);
        lbl_Settings.TabIndex = 30;
        // 
        // labelControl3
        // 
        labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Top;
        labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        labelControl3.LineVisible = true;
        labelControl3.Location = new System.Drawing.Point(18, 77);
        labelControl3.Name = "labelControl3";
        labelControl3.Size = new System.Drawing.Size(522, 12);
        labelControl3.TabIndex = 33;
        // 
        // bottomPanel
        // 
        bottomPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        bottomPanel.Controls.Add(btn_Ok);
        bottomPanel.Location = new System.Drawing.Point(24, 533);
        bottomPanel.Margin = new System.Windows.Forms.Padding(0);
        bottomPanel.Name = "bottomPanel";
        bottomPanel.Size = new System.Drawing.Size(522, 35);
        bottomPanel.TabIndex = 34;
        // 
        // horizontalLine
        // 
        horizontalLine.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        horizontalLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        horizontalLine.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        horizontalLine.LineVisible = true;
        horizontalLine.Location = new System.Drawing.Point(24, 514);
        horizontalLine.Name = "horizontalLine";
        horizontalLine.Size = new System.Drawing.Size(522, 12);
        horizontalLine.TabIndex = 35;
        // 
        // tb_Format
        // 
        resources.ApplyResources(tb_Format, "tb_Format");
        tb_Format.Location = new System.Drawing.Point(24, 134);
        tb_Format.Name = "tb_Format";
        tb_Format.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        tb_Format.Properties.Appearance.Options.UseFont = true;
        tb_Format.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        tb_Format.Properties.Items.AddRange(new object[] { "CSV", "XSLX" });
        tb_Format.Properties.Sorted = true;
        tb_Format.Size = new System.Drawing.Size(522, 22);
        tb_Format.TabIndex = 36;
        // 
        // tb_Selection
        // 
        resources.ApplyResources(tb_Selection, "tb_Selection");
        tb_Selection.Location = new System.Drawing.Point(24, 206);
        tb_Selection.Name = "tb_Selection";
        tb_Selection.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        tb_Selection.Properties.Appearance.Options.UseFont = true;
        tb_Selection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        tb_Selection.Properties.Items.AddRange(new object[] { "Selected", "Filtered" });
        tb_Selection.Size = new System.Drawing.Size(522, 22);
        tb_Selection.TabIndex = 37;
        // 
        // btn_Close
        // 
        btn_Close.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btn_Close.Appearance.BorderColor = System.Drawing.Color.Transparent;
        btn_Close.Appearance.Options.UseBorderColor = true;
        btn_Close.Appearance.Options.UseTextOptions = true;
        btn_Close.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        btn_Close.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        btn_Close.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        btn_Close.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btn_Close.ImageOptions.SvgImage");
        btn_Close.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        btn_Close.Location = new System.Drawing.Point(514, 24);
        btn_Close.Margin = new System.Windows.Forms.Padding(0);
        btn_Close.Name = "btn_Close";
        btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        btn_Close.Size = new System.Drawing.Size(32, 32);
        btn_Close.TabIndex = 38;
        // 
        // CostCenterExportView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(btn_Close);
        Controls.Add(tb_Selection);
        Controls.Add(tb_Format);
        Controls.Add(horizontalLine);
        Controls.Add(bottomPanel);
        Controls.Add(labelControl3);
        Controls.Add(lbl_Description);
        Controls.Add(lbl_Title);
        Controls.Add(labelControl1);
        Controls.Add(lbl_Name);
        Controls.Add(lbl_Settings);
        Controls.Add(lbl_Export);
        Location = new System.Drawing.Point(100, 0);
        Name = "CostCenterExportView";
        Size = new System.Drawing.Size(570, 593);
        ((System.ComponentModel.ISupportInitialize)checkedComboBoxEdit1.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)bottomPanel).EndInit();
        bottomPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)tb_Format.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)tb_Selection.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraEditors.LabelControl lbl_Description;
    private DevExpress.XtraEditors.LabelControl lbl_Title;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl lbl_Name;
    private DevExpress.XtraEditors.SimpleButton closeButton;
    private DevExpress.XtraEditors.LabelControl lbl_Export;
    private DevExpress.XtraBars.BarButtonItem btnZoomIn;
    private DevExpress.XtraBars.BarButtonItem btnZoomOut;
    private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEdit1;
    private DevExpress.XtraEditors.ComboBoxEdit tb_Title;
    private DevExpress.XtraEditors.ComboBoxEdit tb_Selection;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton btn_Ok;
    private DevExpress.XtraEditors.LabelControl lbl_Settings;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.PanelControl bottomPanel;
    private DevExpress.XtraEditors.LabelControl horizontalLine;
    protected internal DevExpress.XtraEditors.ComboBoxEdit tb_Format;
    private DevExpress.XtraEditors.SimpleButton btn_Close;
}

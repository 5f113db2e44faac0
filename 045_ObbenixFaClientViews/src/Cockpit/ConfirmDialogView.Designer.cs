namespace Obbenix.Fa.Client.Views.Cockpit;

partial class ConfirmDialogView
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public System.Windows.Forms.Panel panel;
    private DevExpress.XtraEditors.SearchControl searchControl;
    private DevExpress.XtraEditors.LabelControl lbl_Message;
    private DevExpress.XtraEditors.PanelControl bottomPanel;
    private DevExpress.XtraEditors.SimpleButton btn_Ok;
    private DevExpress.XtraEditors.TextEdit tb_SubTitle;
    private DevExpress.XtraEditors.LabelControl horizontalLine;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.lbl_Message = new DevExpress.XtraEditors.LabelControl();
        this.horizontalLine = new DevExpress.XtraEditors.LabelControl();
        this.SuspendLayout();
        // 
        // lbl_Message
        // 
        this.lbl_Message.Appearance.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        this.lbl_Message.Appearance.ForeColor = System.Drawing.Color.DarkRed;
        this.lbl_Message.Appearance.Options.UseFont = true;
        this.lbl_Message.Appearance.Options.UseForeColor = true;
        this.lbl_Message.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        this.lbl_Message.LineVisible = true;
        this.lbl_Message.Location = new System.Drawing.Point(41, 44);
        this.lbl_Message.Name = "lbl_Message";
        this.lbl_Message.Size = new System.Drawing.Size(93, 32);
        this.lbl_Message.TabIndex = 38;
        this.lbl_Message.Text = "message";
        // 
        // horizontalLine
        // 
        this.horizontalLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.horizontalLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.horizontalLine.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        this.horizontalLine.LineVisible = true;
        this.horizontalLine.Location = new System.Drawing.Point(38, 84);
        this.horizontalLine.Name = "horizontalLine";
        this.horizontalLine.Size = new System.Drawing.Size(277, 10);
        this.horizontalLine.TabIndex = 40;
        // 
        // ConfirmDialogView
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.horizontalLine);
        this.Controls.Add(this.lbl_Message);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "MessageBoxView";
        this.Size = new System.Drawing.Size(350, 156);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}

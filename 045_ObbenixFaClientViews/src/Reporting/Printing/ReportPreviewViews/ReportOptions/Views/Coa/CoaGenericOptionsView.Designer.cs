namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa;
partial class CoaGenericOptionsView
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        titleOptionsControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl();
        baseOptionsControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.BaseOptionsControl();
        withFrames = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        printCurrentDate = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclInvisibleItem = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        includeInactive = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclInvisibleItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)includeInactive).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // titleOptionsControl
        // 
        titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        titleOptionsControl.Location = new System.Drawing.Point(0, 0);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 0;
        titleOptionsControl.Title = "Header and footer";
        titleOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // baseOptionsControl
        // 
        baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        baseOptionsControl.Appearance.Options.UseBackColor = true;
        baseOptionsControl.AutoSize = true;
        baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        baseOptionsControl.Location = new System.Drawing.Point(0, 200);
        baseOptionsControl.Name = "baseOptionsControl";
        baseOptionsControl.PaddingBottom = 0;
        baseOptionsControl.PaddingSpace = 12;
        baseOptionsControl.PaddingTop = 16;
        baseOptionsControl.PanelControls.Add(withFrames);
        baseOptionsControl.PanelControls.Add(printCurrentDate);
        baseOptionsControl.PanelControls.Add(inclInvisibleItem);
        baseOptionsControl.PanelControls.Add(includeInactive);
        baseOptionsControl.Size = new System.Drawing.Size(537, 120);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 1;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        withFrames.Checked = false;
        withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        withFrames.Location = new System.Drawing.Point(0, 0);
        withFrames.Name = "withFrames";
        withFrames.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
        withFrames.Size = new System.Drawing.Size(268, 32);
        withFrames.TabIndex = 0;
        // 
        // printCurrentDate
        // 
        printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        printCurrentDate.Checked = false;
        printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        printCurrentDate.Location = new System.Drawing.Point(268, 0);
        printCurrentDate.Name = "printCurrentDate";
        printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
        printCurrentDate.Size = new System.Drawing.Size(268, 32);
        printCurrentDate.TabIndex = 1;
        // 
        // inclInvisibleItem
        // 
        inclInvisibleItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclInvisibleItem.Checked = false;
        inclInvisibleItem.Dock = System.Windows.Forms.DockStyle.Top;
        inclInvisibleItem.Location = new System.Drawing.Point(0, 32);
        inclInvisibleItem.Name = "inclInvisibleItem";
        inclInvisibleItem.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclInvisibleItem;
        inclInvisibleItem.Size = new System.Drawing.Size(268, 32);
        inclInvisibleItem.TabIndex = 2;
        // 
        // includeInactive
        // 
        includeInactive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        includeInactive.Checked = false;
        includeInactive.Dock = System.Windows.Forms.DockStyle.Top;
        includeInactive.Location = new System.Drawing.Point(268, 32);
        includeInactive.Name = "includeInactive";
        includeInactive.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeInactive;
        includeInactive.Size = new System.Drawing.Size(268, 32);
        includeInactive.TabIndex = 3;
        // 
        // CoaGenericOptionsView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537, 0);
        Name = "CoaGenericOptionsView";
        Size = new System.Drawing.Size(537, 320);
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclInvisibleItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)includeInactive).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl titleOptionsControl;
    private Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.BaseOptionsControl baseOptionsControl;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclInvisibleItem;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit includeInactive;
}

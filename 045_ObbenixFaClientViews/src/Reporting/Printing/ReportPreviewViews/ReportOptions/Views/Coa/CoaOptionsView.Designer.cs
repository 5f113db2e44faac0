namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa;

partial class CoaOptionsView
{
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

    private void InitializeComponent()
    {
        coaSelectionControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.CoaSelectionControl();
        titleOptionsControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl();
        baseOptionsControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.BaseOptionsControl();
        withFrames = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        printCurrentDate = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclInvisibleItem = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        includeInactive = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        coaGroupHeaderControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.CoaGroupHeaderControl();
        ((System.ComponentModel.ISupportInitialize)coaSelectionControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclInvisibleItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)includeInactive).BeginInit();
        ((System.ComponentModel.ISupportInitialize)coaGroupHeaderControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // coaSelectionControl
        // 
        coaSelectionControl.Appearance.BackColor = System.Drawing.Color.White;
        coaSelectionControl.Appearance.Options.UseBackColor = true;
        coaSelectionControl.AutoSize = true;
        coaSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        coaSelectionControl.Dock = System.Windows.Forms.DockStyle.Top;
        coaSelectionControl.Location = new System.Drawing.Point(0, 0);
        coaSelectionControl.Name = "coaSelectionControl";
        coaSelectionControl.PaddingBottom = 20;
        coaSelectionControl.PaddingSpace = 12;
        coaSelectionControl.PaddingTop = 16;
        coaSelectionControl.SelectionStyle = Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.CoaSelectionControl.CoaSelectionStyle.CoaAndArea;
        coaSelectionControl.Size = new System.Drawing.Size(537, 204);
        coaSelectionControl.SubTitle = "Subtitle";
        coaSelectionControl.TabIndex = 0;
        coaSelectionControl.Title = "Chart of accounts settings";
        coaSelectionControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // titleOptionsControl
        // 
        titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        titleOptionsControl.Location = new System.Drawing.Point(0, 204);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 1;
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
        baseOptionsControl.Location = new System.Drawing.Point(0, 404);
        baseOptionsControl.Name = "baseOptionsControl";
        baseOptionsControl.PaddingBottom = 13;
        baseOptionsControl.PaddingSpace = 12;
        baseOptionsControl.PaddingTop = 16;
        baseOptionsControl.PanelControls.Add(withFrames);
        baseOptionsControl.PanelControls.Add(printCurrentDate);
        baseOptionsControl.PanelControls.Add(inclInvisibleItem);
        baseOptionsControl.PanelControls.Add(includeInactive);
        baseOptionsControl.Size = new System.Drawing.Size(537, 133);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 2;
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
        // coaGroupHeaderControl
        // 
        coaGroupHeaderControl.Appearance.BackColor = System.Drawing.Color.White;
        coaGroupHeaderControl.Appearance.Options.UseBackColor = true;
        coaGroupHeaderControl.AutoSize = true;
        coaGroupHeaderControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        coaGroupHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
        coaGroupHeaderControl.IncludesStyle = Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.CoaGroupHeaderControl.VisibilityStyle.OnlyBefore;
        coaGroupHeaderControl.Location = new System.Drawing.Point(0, 537);
        coaGroupHeaderControl.Name = "coaGroupHeaderControl";
        coaGroupHeaderControl.PaddingBottom = 0;
        coaGroupHeaderControl.PaddingSpace = 12;
        coaGroupHeaderControl.PaddingTop = 16;
        coaGroupHeaderControl.Size = new System.Drawing.Size(537, 240);
        coaGroupHeaderControl.SubTitle = "Subtitle";
        coaGroupHeaderControl.TabIndex = 3;
        coaGroupHeaderControl.Title = "Group Titles";
        coaGroupHeaderControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // CoaOptionsView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(coaGroupHeaderControl);
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(coaSelectionControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537, 0);
        Name = "CoaOptionsView";
        Size = new System.Drawing.Size(537, 777);
        ((System.ComponentModel.ISupportInitialize)coaSelectionControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclInvisibleItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)includeInactive).EndInit();
        ((System.ComponentModel.ISupportInitialize)coaGroupHeaderControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.CoaSelectionControl coaSelectionControl;
    private Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl titleOptionsControl;
    private Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.BaseOptionsControl baseOptionsControl;
    private Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.CoaGroupHeaderControl coaGroupHeaderControl;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclInvisibleItem;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit includeInactive;
}

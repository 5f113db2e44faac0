namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.CostCenter;

public partial class GlProjectStatementView
{
    
    /// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose( bool disposing )
    {
		if( disposing && (components != null) )
        {
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
        dateRangeControl = new Components.SectionDateRangeControl();
        projectRangeControl = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.SectionControls.ProjectButtonEditControl();
        titleOptionsControl = new Components.TitleOptionsControl();
        baseOptionsControl = new Components.BaseOptionsControl();
        withFrames = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        printCurrentDate = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        includeEmpty = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        newPagePerProject = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        suppressInvisible = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        sumUpSimilarAssignments = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        ((System.ComponentModel.ISupportInitialize)dateRangeControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)projectRangeControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)includeEmpty).BeginInit();
        ((System.ComponentModel.ISupportInitialize)newPagePerProject).BeginInit();
        ((System.ComponentModel.ISupportInitialize)suppressInvisible).BeginInit();
        ((System.ComponentModel.ISupportInitialize)sumUpSimilarAssignments).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // dateRangeControl
        // 
        dateRangeControl.Appearance.BackColor = System.Drawing.Color.White;
        dateRangeControl.Appearance.Options.UseBackColor = true;
        dateRangeControl.AutoSize = true;
        dateRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        dateRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
        dateRangeControl.Location = new System.Drawing.Point(0, 0);
        dateRangeControl.Name = "dateRangeControl";
        dateRangeControl.PaddingBottom = 20;
        dateRangeControl.PaddingSpace = 12;
        dateRangeControl.PaddingTop = 16;
        dateRangeControl.SelectionStyle = Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFY;
        dateRangeControl.Size = new System.Drawing.Size(537, 196);
        dateRangeControl.SubTitle = "Subtitle";
        dateRangeControl.TabIndex = 0;
        dateRangeControl.Title = "Period";
        dateRangeControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // projectRangeControl
        // 
        projectRangeControl.Appearance.BackColor = System.Drawing.Color.White;
        projectRangeControl.Appearance.Options.UseBackColor = true;
        projectRangeControl.AutoSize = true;
        projectRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        projectRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
        projectRangeControl.Location = new System.Drawing.Point(0, 196);
        projectRangeControl.Name = "projectRangeControl";
        projectRangeControl.PaddingBottom = 20;
        projectRangeControl.PaddingSpace = 12;
        projectRangeControl.PaddingTop = 16;
        projectRangeControl.Size = new System.Drawing.Size(537, 132);
        projectRangeControl.SubTitle = "Subtitle";
        projectRangeControl.TabIndex = 1;
        projectRangeControl.Title = "Project";
        projectRangeControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // titleOptionsControl
        // 
        titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        titleOptionsControl.Location = new System.Drawing.Point(0, 328);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 2;
        titleOptionsControl.Title = "Header and footer";
        titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // baseOptionsControl
        // 
        baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        baseOptionsControl.Appearance.Options.UseBackColor = true;
        baseOptionsControl.AutoSize = true;
        baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        baseOptionsControl.Location = new System.Drawing.Point(0, 528);
        baseOptionsControl.Name = "baseOptionsControl";
        baseOptionsControl.PaddingBottom = 0;
        baseOptionsControl.PaddingSpace = 12;
        baseOptionsControl.PaddingTop = 16;
        baseOptionsControl.PanelControls.Add(withFrames);
        baseOptionsControl.PanelControls.Add(printCurrentDate);
        baseOptionsControl.PanelControls.Add(includeEmpty);
        baseOptionsControl.PanelControls.Add(newPagePerProject);
        baseOptionsControl.PanelControls.Add(suppressInvisible);
        baseOptionsControl.PanelControls.Add(sumUpSimilarAssignments);
        baseOptionsControl.Size = new System.Drawing.Size(537, 152);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 3;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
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
        // includeEmpty
        // 
        includeEmpty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        includeEmpty.Checked = false;
        includeEmpty.Dock = System.Windows.Forms.DockStyle.Top;
        includeEmpty.Location = new System.Drawing.Point(0, 32);
        includeEmpty.Name = "includeEmpty";
        includeEmpty.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeEmpty;
        includeEmpty.Size = new System.Drawing.Size(268, 32);
        includeEmpty.TabIndex = 2;
        // 
        // newPagePerProject
        // 
        newPagePerProject.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        newPagePerProject.Checked = false;
        newPagePerProject.Dock = System.Windows.Forms.DockStyle.Top;
        newPagePerProject.Location = new System.Drawing.Point(268, 32);
        newPagePerProject.Name = "newPagePerProject";
        newPagePerProject.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.newPagePerProject;
        newPagePerProject.Size = new System.Drawing.Size(268, 32);
        newPagePerProject.TabIndex = 3;
        // 
        // suppressInvisible
        // 
        suppressInvisible.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        suppressInvisible.Checked = false;
        suppressInvisible.Dock = System.Windows.Forms.DockStyle.Top;
        suppressInvisible.Location = new System.Drawing.Point(0, 64);
        suppressInvisible.Name = "suppressInvisible";
        suppressInvisible.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.suppressInvisible;
        suppressInvisible.Size = new System.Drawing.Size(268, 32);
        suppressInvisible.TabIndex = 4;
        // 
        // sumUpSimilarAssignments
        // 
        sumUpSimilarAssignments.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        sumUpSimilarAssignments.Checked = false;
        sumUpSimilarAssignments.Dock = System.Windows.Forms.DockStyle.Top;
        sumUpSimilarAssignments.Location = new System.Drawing.Point(268, 64);
        sumUpSimilarAssignments.Name = "sumUpSimilarAssignments";
        sumUpSimilarAssignments.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.sumUpSimilarAssignments;
        sumUpSimilarAssignments.Size = new System.Drawing.Size(268, 32);
        sumUpSimilarAssignments.TabIndex = 5;
        // 
        // GlProjectStatementView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(projectRangeControl);
        Controls.Add(dateRangeControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537, 0);
        Name = "GlProjectStatementView";
        Size = new System.Drawing.Size(537, 680);
        ((System.ComponentModel.ISupportInitialize)dateRangeControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)projectRangeControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)includeEmpty).EndInit();
        ((System.ComponentModel.ISupportInitialize)newPagePerProject).EndInit();
        ((System.ComponentModel.ISupportInitialize)suppressInvisible).EndInit();
        ((System.ComponentModel.ISupportInitialize)sumUpSimilarAssignments).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private Components.SectionDateRangeControl dateRangeControl;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.SectionControls.ProjectButtonEditControl projectRangeControl;
    private Components.TitleOptionsControl titleOptionsControl;
    private Components.BaseOptionsControl baseOptionsControl;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit includeEmpty;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit newPagePerProject;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit suppressInvisible;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit sumUpSimilarAssignments;
}

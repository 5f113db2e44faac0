namespace Obbenix.Fa.Client.Views.Reporting.ReportJob;

partial class ReportJobPropertiesView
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
        if (disposing)
        {
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged;
        }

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
        this.xtraScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
        this.cb_Category = new Obbenix.Fa.Client.Views.Common.Controls.CategoryEdit();
        this.editDescription = new Obbenix.Fa.Client.Views.Common.Controls.LocTextEdit();
        this.editSubtitle = new Obbenix.Fa.Client.Views.Common.Controls.LocTextEdit();
        this.editTitle = new Obbenix.Fa.Client.Views.Common.Controls.LocTextEdit();
        this.sectionControlEditReport = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.SectionControl();
        this.xtraScrollableControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cb_Category)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.editDescription)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.editSubtitle)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.editTitle)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sectionControlEditReport)).BeginInit();
        this.SuspendLayout();
        // 
        // xtraScrollableControl
        // 
        this.xtraScrollableControl.Appearance.BackColor = System.Drawing.Color.White;
        this.xtraScrollableControl.Appearance.Options.UseBackColor = true;
        this.xtraScrollableControl.Controls.Add(this.cb_Category);
        this.xtraScrollableControl.Controls.Add(this.editDescription);
        this.xtraScrollableControl.Controls.Add(this.editSubtitle);
        this.xtraScrollableControl.Controls.Add(this.editTitle);
        this.xtraScrollableControl.Controls.Add(this.sectionControlEditReport);
        this.xtraScrollableControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.xtraScrollableControl.Location = new System.Drawing.Point(0, 0);
        this.xtraScrollableControl.Margin = new System.Windows.Forms.Padding(0);
        this.xtraScrollableControl.Name = "xtraScrollableControl";
        this.xtraScrollableControl.Size = new System.Drawing.Size(500, 600);
        this.xtraScrollableControl.TabIndex = 10;
        // 
        // cb_Category
        // 
        this.cb_Category.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.cb_Category.Dock = System.Windows.Forms.DockStyle.Top;
        this.cb_Category.Location = new System.Drawing.Point(0, 244);
        this.cb_Category.MaxTextLength = 100;
        this.cb_Category.MinimumSize = new System.Drawing.Size(265, 68);
        this.cb_Category.Name = "cb_Category";
        this.cb_Category.NullValuePrompt = "";
        this.cb_Category.Size = new System.Drawing.Size(500, 68);
        this.cb_Category.TabIndex = 4;
        this.cb_Category.Title = "";
        // 
        // editDescription
        // 
        this.editDescription.AutoSize = true;
        this.editDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.editDescription.Dock = System.Windows.Forms.DockStyle.Top;
        this.editDescription.Location = new System.Drawing.Point(0, 176);
        this.editDescription.Margin = new System.Windows.Forms.Padding(0);
        this.editDescription.MaxTextLength = 100;
        this.editDescription.MinimumSize = new System.Drawing.Size(265, 0);
        this.editDescription.Name = "editDescription";
        this.editDescription.NullValuePrompt = "Description";
        this.editDescription.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
        this.editDescription.Size = new System.Drawing.Size(500, 68);
        this.editDescription.TabIndex = 3;
        this.editDescription.Title = "Description";
        // 
        // editSubtitle
        // 
        this.editSubtitle.AutoSize = true;
        this.editSubtitle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.editSubtitle.Dock = System.Windows.Forms.DockStyle.Top;
        this.editSubtitle.Location = new System.Drawing.Point(0, 108);
        this.editSubtitle.Margin = new System.Windows.Forms.Padding(0);
        this.editSubtitle.MaxTextLength = 100;
        this.editSubtitle.MinimumSize = new System.Drawing.Size(265, 0);
        this.editSubtitle.Name = "editSubtitle";
        this.editSubtitle.NullValuePrompt = "Subtitle";
        this.editSubtitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
        this.editSubtitle.Size = new System.Drawing.Size(500, 68);
        this.editSubtitle.TabIndex = 2;
        this.editSubtitle.Title = "Subtitle";
        // 
        // editTitle
        // 
        this.editTitle.AccessibleDescription = "";
        this.editTitle.AccessibleName = "";
        this.editTitle.AutoSize = true;
        this.editTitle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.editTitle.Dock = System.Windows.Forms.DockStyle.Top;
        this.editTitle.Location = new System.Drawing.Point(0, 40);
        this.editTitle.Margin = new System.Windows.Forms.Padding(0);
        this.editTitle.MaxTextLength = 100;
        this.editTitle.MinimumSize = new System.Drawing.Size(265, 0);
        this.editTitle.Name = "editTitle";
        this.editTitle.NullValuePrompt = "Title";
        this.editTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
        this.editTitle.Size = new System.Drawing.Size(500, 68);
        this.editTitle.TabIndex = 1;
        this.editTitle.Title = "Title";
        // 
        // sectionControlEditReport
        // 
        this.sectionControlEditReport.Appearance.BackColor = System.Drawing.Color.White;
        this.sectionControlEditReport.Appearance.Options.UseBackColor = true;
        this.sectionControlEditReport.AutoSize = true;
        this.sectionControlEditReport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.sectionControlEditReport.Dock = System.Windows.Forms.DockStyle.Top;
        this.sectionControlEditReport.Location = new System.Drawing.Point(0, 0);
        this.sectionControlEditReport.MaximumSize = new System.Drawing.Size(537, 0);
        this.sectionControlEditReport.MinimumSize = new System.Drawing.Size(537, 0);
        this.sectionControlEditReport.Name = "sectionControlEditReport";
        this.sectionControlEditReport.PaddingBottom = 12;
        this.sectionControlEditReport.PaddingSpace = 0;
        this.sectionControlEditReport.PaddingTop = 0;
        this.sectionControlEditReport.Size = new System.Drawing.Size(537, 40);
        this.sectionControlEditReport.SubTitle = "Subtitle";
        this.sectionControlEditReport.TabIndex = 0;
        this.sectionControlEditReport.TabStop = false;
        this.sectionControlEditReport.Title = "Edit report job";
        this.sectionControlEditReport.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // ReportJobPropertiesView
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Controls.Add(this.xtraScrollableControl);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "ReportJobPropertiesView";
        this.Size = new System.Drawing.Size(500, 600);
        this.xtraScrollableControl.ResumeLayout(false);
        this.xtraScrollableControl.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cb_Category)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editDescription)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editSubtitle)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.editTitle)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sectionControlEditReport)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl;
    private Obbenix.Fa.Client.Views.Common.Controls.CategoryEdit cb_Category;
    private Obbenix.Fa.Client.Views.Common.Controls.LocTextEdit editDescription;
    private Obbenix.Fa.Client.Views.Common.Controls.LocTextEdit editSubtitle;
    private Obbenix.Fa.Client.Views.Common.Controls.LocTextEdit editTitle;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.SectionControl sectionControlEditReport;
}

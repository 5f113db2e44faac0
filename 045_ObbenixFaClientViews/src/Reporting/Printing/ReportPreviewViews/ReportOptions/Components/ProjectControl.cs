/*
 * Shows a project picker section in the report options. The constructor builds a lookup editor
 * that displays DisplayText and uses Id as its value. AssignProject then fills the editor with
 * projects and binds its selection to a report option. AssignProject has to run after construction
 * because it uses the editor that InitializeComponent creates.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Properties;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public class ProjectControl : SectionControl
{
    private ProjectLookupEditControl lookUpProject;
    private DescriptionLabel descriptionLabel;

    public ProjectControl()
    {
        InitializeComponent();
    }

    public void AssignProject(IReadOnlyList<Project> projects, BaseReportOptionsViewModel vm, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, vm);
        lookUpProject.Properties.DataSource = projects;
        // The selected project's Id, which is the editor's value member, is written to the option
        // key "costCenter1".
        lookUpProject.BindDynamicOptions("EditValue", vm.Options, "costCenter1", disposables);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectControl));
            lookUpProject = new ProjectLookupEditControl();
            descriptionLabel = new DescriptionLabel();
            ((System.ComponentModel.ISupportInitialize)lookUpProject.Properties).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // lookUpProject
            // 
            resources.ApplyResources(lookUpProject, "lookUpProject");
            lookUpProject.Name = "lookUpProject";
            lookUpProject.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lookUpProject.Properties.Appearance.Font");
            lookUpProject.Properties.Appearance.Options.UseFont = true;
            lookUpProject.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpProject.Properties.Buttons")) });
            lookUpProject.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpProject.Properties.Columns"), resources.GetString("lookUpProject.Properties.Columns1")), new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpProject.Properties.Columns2"), resources.GetString("lookUpProject.Properties.Columns3")) });
            lookUpProject.Properties.DisplayMember = "DisplayText";
            lookUpProject.Properties.NullText = resources.GetString("lookUpProject.Properties.NullText");
            lookUpProject.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lookUpProject.Properties.ValueMember = "Id";
            // 
            // descriptionLabel
            // 
            descriptionLabel.AllowHtmlString = true;
            descriptionLabel.Appearance.Font = (System.Drawing.Font)resources.GetObject("descriptionLabel.Appearance.Font");
            descriptionLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(descriptionLabel, "descriptionLabel");
            descriptionLabel.Name = "descriptionLabel";
            // 
            // ProjectControl
            // 
            Appearance.BackColor = Color.White;
            Appearance.Font = (System.Drawing.Font)resources.GetObject("ProjectControl.Appearance.Font");
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Controls.Add(lookUpProject);
            Controls.Add(descriptionLabel);
            Name = "ProjectControl";
            resources.ApplyResources(this, "$this");
            SubTitle = "Project";
            Title = "Project";
            Controls.SetChildIndex(descriptionLabel, 0);
            Controls.SetChildIndex(lookUpProject, 0);
            ((System.ComponentModel.ISupportInitialize)lookUpProject.Properties).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
    }

    #endregion
}

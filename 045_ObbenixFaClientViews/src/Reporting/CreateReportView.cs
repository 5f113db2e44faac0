/*
 * Lets the user enter a report's title, subtitle, description, category and report type. Outside
 * the designer, each activation binds these editors to the view model, and the activation's
 * disposable container releases the bindings.
 */
using System.ComponentModel;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.CreateReport;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.CreateReportType;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportSetting;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using ObneZa.Images;
using MessageBoxOptions = Obbenix.Fa.Client.Framework.Helpers.MessageBoxOptions;
using Resources = Obbenix.Fa.Client.Views.Properties.Resources;

namespace Obbenix.Fa.Client.Views.Reporting;

public class CreateReportView : XtraUserControl, IViewFor<CreateReportViewModel>
{
    private IContainer components;
    private CategoryEdit cb_Category;
    private LocTextEdit editDescription;
    private LocTextEdit editSubtitle;
    private LocTextEdit editTitle;
    private SectionControl sectionControlEditReport;
    private XtraScrollableControl xtraScrollableControl1;
    private ReportTypeEdit reportTypeEdit;

    #region IViewFor


    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CreateReportViewModel ViewModel
    {
        // The view model is stored in the untyped interface property, and this getter casts with
        // as, so an object of another type set through IViewFor reads back as null.
        get => ((IViewFor)this).ViewModel as CreateReportViewModel;
        set => ((IViewFor)this).ViewModel = value;
    }

    object IViewFor.ViewModel { get; set; }

    #endregion

    #region Init

    public CreateReportView()
    {
        InitializeComponent();

        // The designer has no view model, so activation bindings are not registered there.
        if (this.IsInDesignMode()) return;

        this.WhenActivated(OnWhenActivated);
    }

    #endregion

    /// <summary>
    /// ViewModel related bindings.
    /// </summary>
    /// <param name="disposables">Existing disposable container.</param>
    private void OnWhenActivated(CompositeDisposable disposables)
    {
        // Every binding below dereferences the view model, so activating without one fails here
        // rather than deeper in.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        // Text edits use the sanitizing helper, and the pickers use two-way Bind. Each binding is
        // tied to the container so nothing stays subscribed after deactivation.
        editTitle.BindStringSanitized(ViewModel.Title, disposables);
        editSubtitle.BindStringSanitized(ViewModel.SubTitle, disposables);
        editDescription.BindStringSanitized(ViewModel.Description, disposables);
        this.Bind(ViewModel, v => v.Categories, v => v.cb_Category.DataSource)
            .DisposeWith(disposables);
        this.Bind(ViewModel, v => v.CategoryInfo, v => v.cb_Category.Category)
            .DisposeWith(disposables);
        this.Bind(ViewModel, v => v.ReportTypes, v => v.reportTypeEdit.DataSource)
            .DisposeWith(disposables);
        this.Bind(ViewModel, v => v.ReportType, v => v.reportTypeEdit.EditValue)
            .DisposeWith(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns the container, so it can be null here.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Properties are set between BeginInit/SuspendLayout and EndInit/ResumeLayout, so the editors
    /// apply values and layout once. Positions and sizes come from the resource file through
    /// ApplyResources.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(CreateReportView));
        cb_Category = new CategoryEdit();
        editDescription = new LocTextEdit();
        editSubtitle = new LocTextEdit();
        editTitle = new LocTextEdit();
        sectionControlEditReport = new SectionControl();
        xtraScrollableControl1 = new XtraScrollableControl();
        reportTypeEdit = new ReportTypeEdit();
        ((ISupportInitialize)cb_Category).BeginInit();
        ((ISupportInitialize)editDescription).BeginInit();
        ((ISupportInitialize)editSubtitle).BeginInit();
        ((ISupportInitialize)editTitle).BeginInit();
        ((ISupportInitialize)sectionControlEditReport).BeginInit();
        ((System.Windows.Forms.Control)xtraScrollableControl1).SuspendLayout();
        ((ISupportInitialize)reportTypeEdit).BeginInit();
        ((System.Windows.Forms.Control)this).SuspendLayout();
        resources.ApplyResources(cb_Category, "cb_Category");
        cb_Category.MaxTextLength = 100;
        ((System.Windows.Forms.Control)cb_Category).Name = "cb_Category";
        cb_Category.NullValuePrompt = "";
        resources.ApplyResources(editDescription, "editDescription");
        editDescription.MaxTextLength = 100;
        ((System.Windows.Forms.Control)editDescription).Name = "editDescription";
        editDescription.NullValuePrompt = "Description";
        resources.ApplyResources(editSubtitle, "editSubtitle");
        editSubtitle.MaxTextLength = 100;
        ((System.Windows.Forms.Control)editSubtitle).Name = "editSubtitle";
        editSubtitle.NullValuePrompt = "Subtitle";
        resources.ApplyResources(editTitle, "editTitle");
        editTitle.MaxTextLength = 100;
        ((System.Windows.Forms.Control)editTitle).Name = "editTitle";
        editTitle.NullValuePrompt = "Title";
        sectionControlEditReport.Appearance.BackColor = Color.White;
        sectionControlEditReport.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(sectionControlEditReport, "sectionControlEditReport");
        ((System.Windows.Forms.Control)sectionControlEditReport).Name = "sectionControlEditReport";
        sectionControlEditReport.PaddingBottom = 12;
        sectionControlEditReport.PaddingSpace = 0;
        sectionControlEditReport.PaddingTop = 0;
        sectionControlEditReport.SubTitle = "Subtitle";
        ((System.Windows.Forms.Control)sectionControlEditReport).TabStop = false;
        sectionControlEditReport.Title = "Properties";
        sectionControlEditReport.ViewStyle = TitleControl.Style.WithoutSubTitle;
        ((System.Windows.Forms.Control)xtraScrollableControl1).Controls.Add((System.Windows.Forms.Control)(object)reportTypeEdit);
        ((System.Windows.Forms.Control)xtraScrollableControl1).Controls.Add((System.Windows.Forms.Control)(object)cb_Category);
        ((System.Windows.Forms.Control)xtraScrollableControl1).Controls.Add((System.Windows.Forms.Control)(object)editDescription);
        ((System.Windows.Forms.Control)xtraScrollableControl1).Controls.Add((System.Windows.Forms.Control)(object)editSubtitle);
        ((System.Windows.Forms.Control)xtraScrollableControl1).Controls.Add((System.Windows.Forms.Control)(object)editTitle);
        ((System.Windows.Forms.Control)xtraScrollableControl1).Controls.Add((System.Windows.Forms.Control)(object)sectionControlEditReport);
        resources.ApplyResources(xtraScrollableControl1, "xtraScrollableControl1");
        ((System.Windows.Forms.Control)xtraScrollableControl1).Name = "xtraScrollableControl1";
        resources.ApplyResources(reportTypeEdit, "reportTypeEdit");
        reportTypeEdit.MaxTextLength = 0;
        ((System.Windows.Forms.Control)reportTypeEdit).Name = "reportTypeEdit";
        reportTypeEdit.NullValuePrompt = "";
        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)xtraScrollableControl1);
        ((System.Windows.Forms.Control)this).Name = "CreateReportView";
        ((ISupportInitialize)cb_Category).EndInit();
        ((ISupportInitialize)editDescription).EndInit();
        ((ISupportInitialize)editSubtitle).EndInit();
        ((ISupportInitialize)editTitle).EndInit();
        ((ISupportInitialize)sectionControlEditReport).EndInit();
        ((System.Windows.Forms.Control)xtraScrollableControl1).ResumeLayout(false);
        ((System.Windows.Forms.Control)xtraScrollableControl1).PerformLayout();
        ((ISupportInitialize)reportTypeEdit).EndInit();
        ((System.Windows.Forms.Control)this).ResumeLayout(false);
    }
}

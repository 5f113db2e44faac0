/*
 * A report-options section that pairs a budget lookup with a date range selector. Bind applies
 * resources and ties the lookup's EditValue to the "budgetFID" dynamic option. It keeps the
 * lookup's data source in step with the budget list chosen by the expression, then hands the date
 * range view model to the embedded control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public class BudgetControl : SectionControl
{
    private Panel pn_Budget;
    private ObbenixLookUpEdit lookUpEditBudget;
    private DescriptionLabel lbl_BudgetSubTitle;
    private DateRangeControl dateRangeControl;

    public BudgetControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The method is generic so the caller picks which budget-list property to observe; the
    /// expression must be a property path that WhenAnyValue can follow.
    /// </summary>
    public void Bind<TSender>(
        TSender vm,
        DateRangeViewModel dateRangeViewModel,
        Expression<Func<TSender, IReadOnlyList<Budget>>> budgetProperty,
        CompositeDisposable disposables)
        where TSender : BaseReportOptionsViewModel
    {
        ControlHelper.ApplyResources(this, vm);
        lookUpEditBudget.BindDynamicOptions("EditValue", vm.Options, "budgetFID", disposables);

        // Each new list replaces the DataSource; rows display Name and yield Id as the value, and
        // the subscription ends when disposables is disposed.
        vm.WhenAnyValue(budgetProperty).Subscribe(x => lookUpEditBudget.Properties.DataSource = x).DisposeWith(disposables);

        dateRangeControl.AssignDateRange(dateRangeViewModel, disposables);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(BudgetControl));
        pn_Budget = new Panel();
        lookUpEditBudget = new ObbenixLookUpEdit();
        lbl_BudgetSubTitle = new DescriptionLabel();
        dateRangeControl = new DateRangeControl();
        pn_Budget.SuspendLayout();
        ((ISupportInitialize)lookUpEditBudget.Properties).BeginInit();
        ((ISupportInitialize)dateRangeControl).BeginInit();
        ((ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // pn_Budget
        // 
        pn_Budget.Controls.Add(lookUpEditBudget);
        pn_Budget.Controls.Add(lbl_BudgetSubTitle);
        resources.ApplyResources(pn_Budget, "pn_Budget");
        pn_Budget.Name = "pn_Budget";
        // 
        // lookUpEditBudget
        // 
        resources.ApplyResources(lookUpEditBudget, "lookUpEditBudget");
        lookUpEditBudget.Name = "lookUpEditBudget";
        lookUpEditBudget.Properties.Appearance.Font = (Font)resources.GetObject("lookUpEditBudget.Properties.Appearance.Font");
        lookUpEditBudget.Properties.Appearance.Options.UseFont = true;
        lookUpEditBudget.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditBudget.Properties.Buttons"))
        });
        lookUpEditBudget.Properties.Columns.AddRange(new LookUpColumnInfo[]
        {
            new LookUpColumnInfo(
                resources.GetString("lookUpEditBudget.Properties.Columns"),
                resources.GetString("lookUpEditBudget.Properties.Columns1"),
                (int)resources.GetObject("lookUpEditBudget.Properties.Columns2"),
                (FormatType)resources.GetObject("lookUpEditBudget.Properties.Columns3"),
                resources.GetString("lookUpEditBudget.Properties.Columns4"),
                (bool)resources.GetObject("lookUpEditBudget.Properties.Columns5"),
                (HorzAlignment)resources.GetObject("lookUpEditBudget.Properties.Columns6"),
                (ColumnSortOrder)resources.GetObject("lookUpEditBudget.Properties.Columns7"),
                (DefaultBoolean)resources.GetObject("lookUpEditBudget.Properties.Columns8"))
        });
        lookUpEditBudget.Properties.DisplayMember = "Name";
        lookUpEditBudget.Properties.ShowHeader = false;
        lookUpEditBudget.Properties.ValueMember = "Id";
        // 
        // lbl_BudgetSubTitle
        // 
        lbl_BudgetSubTitle.Appearance.Font = (Font)resources.GetObject("lbl_BudgetSubTitle.Appearance.Font");
        lbl_BudgetSubTitle.Appearance.Options.UseFont = true;
        resources.ApplyResources(lbl_BudgetSubTitle, "lbl_BudgetSubTitle");
        lbl_BudgetSubTitle.Name = "lbl_BudgetSubTitle";
        // 
        // dateRangeControl
        // 
        dateRangeControl.Appearance.BackColor = (Color)resources.GetObject("dateRangeControl.Appearance.BackColor");
        dateRangeControl.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(dateRangeControl, "dateRangeControl");
        dateRangeControl.Name = "dateRangeControl";
        dateRangeControl.SelectionStyle = DateRangeControl.DateRangeSelectionStyle.WithFY;
        // 
        // BudgetControl
        // 
        Appearance.BackColor = (Color)resources.GetObject("BudgetControl.Appearance.BackColor");
        Appearance.Options.UseBackColor = true;
        Controls.Add(dateRangeControl);
        Controls.Add(pn_Budget);
        Name = "BudgetControl";
        resources.ApplyResources(this, "$this");
        Title = "Budget";
        Controls.SetChildIndex(pn_Budget, 0);
        Controls.SetChildIndex(dateRangeControl, 0);
        pn_Budget.ResumeLayout(false);
        ((ISupportInitialize)lookUpEditBudget.Properties).EndInit();
        ((ISupportInitialize)dateRangeControl).EndInit();
        ((ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}

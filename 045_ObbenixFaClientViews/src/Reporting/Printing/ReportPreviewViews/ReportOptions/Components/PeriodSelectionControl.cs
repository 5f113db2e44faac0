/*
 * Drives one period section of a report-options form. Bind titles the section with the period
 * number and attaches the PeriodViewModel. It binds the budget and fiscal-year lookups to
 * caller-named option entries and fills all three lookups from the view model's collections as
 * they change. The balance/budget lookup is two-way bound to CurrentPeriodType and enables the
 * budget lookup only for the Budget type. Every subscription goes into the caller's
 * CompositeDisposable, so disposing it ends them all.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.Reporting.DevEx.ReportOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public partial class PeriodSelectionControl : SectionControl, IViewFor<PeriodViewModel>
{
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new PeriodViewModel ViewModel
    {
        // Yields null when the base holds a view model of another type.
        get => base.ViewModel as PeriodViewModel;
        set => base.ViewModel = value;
    }

    public PeriodSelectionControl()
    {
        InitializeComponent();
    }

    public void Bind(BaseReportOptionsViewModel vm, PeriodViewModel periodViewModel, string budgetFID, string fiscalYearFID, string dateFromPropertyName, string dateUntilPropertyName, int period, CompositeDisposable disposables)
    {
        // For period 2 the title is the resource text followed by " 2".
        this.ApplyResources(vm, resources => Title = $"{resources.GetString("lbl_PeriodTitle.Text")} {period}");

        // Must come before the two-way binding below, which reads ViewModel.
        ViewModel = periodViewModel;

        lookUpBudget.BindDynamicOptions(nameof(lookUpBudget.EditValue), vm.Options, budgetFID, disposables);
        periodViewModel.WhenAnyValue(x => x.Budgets)
            .Subscribe(x => lookUpBudget.Properties.DataSource = x)
            .DisposeWith(disposables);

        lookUpFiscalYear.BindDynamicOptions(nameof(lookUpFiscalYear.EditValue), vm.Options, fiscalYearFID, disposables);
        periodViewModel.WhenAnyValue(x => x.BalanceBudgetTypes).Subscribe(x => lookUpBalanceBudget.Properties.DataSource = x).DisposeWith(disposables);

        this.Bind(ViewModel, x => x.CurrentPeriodType, x => x.lookUpBalanceBudget.EditValue)
            .DisposeWith(disposables);

        // Null values are skipped, so clearing the selection leaves the budget lookup's enabled
        // state as it was.
        lookUpBalanceBudget.WhenAnyValue(x => x.EditValue)
            .WhereNotNull()
            .Subscribe(x =>
            {
                periodViewModel.CurrentPeriodType = (int)x;
                if ((int)x == (int)PeriodType.Budget)
                    lookUpBudget.Enabled = true;
                else
                    lookUpBudget.Enabled = false;
            }).DisposeWith(disposables);

        periodViewModel.WhenAnyValue(x => x.FiscalYears).Subscribe(x => lookUpFiscalYear.Properties.DataSource = x).DisposeWith(disposables);
        // The date range shares the same disposables, so it is released together with the bindings
        // above.
        dateRangeControl.AssignDateRange(periodViewModel.DateRange, disposables);
    }
}

/*
 * A section control with three labelled date-range pickers that AssignPeriod connects to the three
 * date ranges of a TurnoverViewModel.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;

public partial class ThreePeriodControl : SectionControl
{
    public ThreePeriodControl()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Applies the view model's resources first, then gives each picker its matching range in
    /// order; all subscriptions go into the caller's disposables, which detach the three pickers
    /// when disposed.
    /// </summary>
    public void AssignPeriod(TurnoverViewModel vm, CompositeDisposable disposables)
    {
        this.ApplyResources(vm);
        
        this.dateRangeControl1.AssignDateRange(vm.DateRange1, disposables);
        this.dateRangeControl2.AssignDateRange(vm.DateRange2, disposables);
        this.dateRangeControl3.AssignDateRange(vm.DateRange3, disposables);
    }
}

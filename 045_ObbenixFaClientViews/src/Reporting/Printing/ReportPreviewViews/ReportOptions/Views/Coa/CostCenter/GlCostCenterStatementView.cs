/*
 * Binds the designer-built option panels (period, cost centers, header/footer and other options)
 * to the view model when the view activates, handing each the same disposables collection.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.CostCenter
{
    public partial class GlCostCenterStatementView : Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views.GlCostCenterStatementViewBase
    {
        public GlCostCenterStatementView()
        {
            // Creates the controls that OnWhenActivated binds; they are null until this runs.
            InitializeComponent();
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Throws before any binding, since every step below reads ViewModel.
            ArgumentNullException.ThrowIfNull(ViewModel);

            dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
            baseOptionsControl.Bind(ViewModel, disposables);
            titleOptionsControl.Bind(ViewModel, disposables);

            costCenterRangeControl.Assign(ViewModel.CostCenterSelectionViewModel, disposables);

            base.OnWhenActivated(disposables);
        }
    }
}

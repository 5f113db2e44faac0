/*
 * Wires the designer-built option panels to the view model on activation: the date range, header
 * and footer, and party selection panels each receive their part of the view model plus the
 * activation's disposables, so their bindings are released with them.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Payables
{
    public partial class CreditorStatementView : CreditorStatementViewBase
    {
        public CreditorStatementView()
        {
            InitializeComponent();
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Every binding below reads from ViewModel, so activation stops here with
            // ArgumentNullException instead of leaving panels partly bound.
            ArgumentNullException.ThrowIfNull(ViewModel);

            dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);

            baseOptionsControl.Bind(vm, disposables);

            titleOptionsControl.Bind(ViewModel, disposables);

            partyRangeControl.Assign(ViewModel.PartiesSelectionViewModel, disposables);

            base.OnWhenActivated(disposables);
        }
    }
}

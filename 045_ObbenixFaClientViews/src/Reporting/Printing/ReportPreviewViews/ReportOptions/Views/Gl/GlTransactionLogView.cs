/*
 * Code-behind for the transaction log options panel: activation checks the view model, then wires
 * the period, other options and header/footer sections, all on the same disposables, before base
 * activation runs.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Gl
{
    public partial class GlTransactionLogView : GlTransactionLogViewBase
    {
        public GlTransactionLogView()
            => InitializeComponent();

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Throws ArgumentNullException if activation comes before a view model is set, because
            // every binding below reads it.
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));
            dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);

            baseOptionsControl.Bind(vm, disposables);
            titleOptionsControl.Bind(ViewModel, disposables);
            base.OnWhenActivated(disposables);
        }
    }
}

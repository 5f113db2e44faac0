/*
 * Code-behind for the valuation options panel: activation checks the view model, then binds the
 * other options, header/footer and valuation date sections on one set of disposables, then calls
 * the base.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Gl
{
    public partial class GlValuationView : GlValuationViewBase
    {
        public GlValuationView()
            => InitializeComponent();

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

            baseOptionsControl.Bind(vm, disposables);
            titleOptionsControl.Bind(ViewModel, disposables);
            // The date section binds to the whole view model, not to a date range taken from it.
            valuationDateControl.Bind(ViewModel, disposables);
            base.OnWhenActivated(disposables);
        }
    }
}

/*
 * Options panel for the reminder run report, with a header-and-footer section above a section of
 * four check options; on each activation both sections are bound to the view model before the base
 * activation runs.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.Invoices;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables
{
    public partial class ReceivablesReminderRunView
        : Reporting.ReportOptions.Views.ReceivablesReminderRunViewBase
    {
        public ReceivablesReminderRunView()
        {
            InitializeComponent();
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Throws before any binding if no view model is set.
            ArgumentNullException.ThrowIfNull(ViewModel);

            baseOptionsControl.Bind(vm, disposables);
            titleOptionsControl.Bind(ViewModel, disposables);

            base.OnWhenActivated(disposables);
        }
    }
}

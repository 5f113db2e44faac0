/*
 * Binds the creditor turnover report options to its view model once the view is activated. The
 * designer lays out four docked sections: period, settings, header and footer, and a panel of
 * check options. On activation the child controls are bound in turn, the settings section is
 * reassigned each time the ordering values change, and the base activation runs last. Every
 * subscription is tied to the disposables passed in, so it ends when the view deactivates.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Payables
{
    public partial class CreditorTurnoverView : CreditorTurnoverViewBase, IViewFor<CreditorTurnoverViewModel>
    {
        public CreditorTurnoverView()
        {
            InitializeComponent();
        }

        /// <inheritdoc />
        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Fails early when no view model is set, because every binding below uses it.
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

            baseOptionsControl.Bind(vm, disposables);
            titleOptionsControl.Bind(ViewModel, disposables);
            threePeriodControl.AssignPeriod(ViewModel, disposables);

            // WhenAnyValue emits the current OrderingValues at once and again on each change. Each
            // emission passes the new values to the settings control.
            ViewModel.WhenAnyValue(x => x.OrderingValues)
                .Subscribe(x => settingsControl.AssignSettings(ViewModel, x, disposables))
                .DisposeWith(disposables);

            base.OnWhenActivated(disposables);
        }
    }
}

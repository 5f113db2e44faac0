/*
 * Binds the payables open-invoices options panels to the view model on each activation. Base
 * options, title options, value date and party range are wired at once, while the settings panel
 * waits until Initialized turns true, because it needs the order values and accounts. Every
 * binding and subscription goes into the activation's disposables.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;

using Microsoft.Extensions.Logging;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Payables
{
    public partial class PayablesOpenInvoicesView : PayablesOpenInvoicesViewBase
    {
        /// <summary>
        /// Resolved anew on each access, as the property has no backing field.
        /// </summary>
        private ILogger LogService => this.GetRequiredService<ILogger>();

        public PayablesOpenInvoicesView()
        {
            // Must run first, because OnWhenActivated uses the child controls created here.
            InitializeComponent();
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Throws before any binding is made.
            ArgumentNullException.ThrowIfNull(this.ViewModel, nameof(this.ViewModel));

            // individual setup for BaseReportOptionsControl
            this.baseOptionsControl.Bind(this.vm, disposables);

            // individual setup for TitleOptionsControl
            this.titleOptionsControl.Bind(this.ViewModel, disposables);

            // individual setup for ValueDateControl
            valueDateControl.AssignValueDate(ViewModel, "reportDate", disposables);

            // settingsControl setup
            this.ViewModel.WhenAnyValue(x => x.Initialized).Where(x => x)
                .Subscribe(_ =>
                {
                    this.LogService.LogInformation("ViewModel.Initialized {0}", this.GetType().Name);
                    // Runs again each time Initialized turns true.
                    this.settingsControl.AssignSettings(this.ViewModel, this.ViewModel.AllInvoiceReportOrderValues, this.ViewModel.Accounts, () => ReportingLocalization.All_payables_accounts, disposables);
                }).DisposeWith(disposables);

            // partyRangeControl setup
            this.partyRangeControl.Assign(this.ViewModel.PartiesSelectionViewModel, disposables);

            // Runs after this view's own bindings are set up.
            base.OnWhenActivated(disposables);
        }
    }
}

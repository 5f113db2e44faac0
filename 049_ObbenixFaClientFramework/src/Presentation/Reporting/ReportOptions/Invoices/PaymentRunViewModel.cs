/*
 * Sets up options for a payment-run report: the date range defaults to the current fiscal year,
 * and a payment-run selection view model is created for the subclass's PersonRole. Recap and
 * page-per-payment-run common options follow the base ones.
 */
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices
{
    public abstract class PaymentRunViewModel : BaseReportOptionsViewModel
    {
        public PaymentRunViewModel()
        {
            Options["dateFrom"] = Context.CurrentFiscalYear.DateFrom;
            Options["dateUntil"] = Context.CurrentFiscalYear.DateUntil;

            PaymentRunWindowViewModel = CreateViewModel(() => new PaymentRunSelectionViewModel(this, PersonRole));
        }

        /// <summary>
        /// Read by the constructor when it builds the selection view model, before a derived
        /// constructor body has run.
        /// </summary>
        public abstract PersonRole PersonRole { get; }

        public PaymentRunSelectionViewModel PaymentRunWindowViewModel { get; }

        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions()
                .Concat([
                    SetCommonOption(CommonOption.showRecap, false),
                    SetCommonOption(CommonOption.newPagePerPaymentRun, false)
                ]);
        }
    }
}

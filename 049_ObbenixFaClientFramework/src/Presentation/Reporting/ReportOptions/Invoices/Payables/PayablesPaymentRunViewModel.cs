/*
 * Payment-run report options for payables, reusing PaymentRunViewModel with the creditor role and
 * the payables payment-run data view.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;

public class PayablesPaymentRunViewModel : PaymentRunViewModel
{
    /// <summary>
    /// Fixes the person role for this report to Creditor.
    /// </summary>
    public override PersonRole PersonRole => ReportOptions.Invoices.PersonRole.Creditor;

    public override DataViewTypes.DataViewType DataViewType => DataViewTypes.DataViewType.PayablesPaymentRun;
}

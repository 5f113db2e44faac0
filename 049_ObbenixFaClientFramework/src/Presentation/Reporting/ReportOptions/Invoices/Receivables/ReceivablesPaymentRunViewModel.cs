/*
 * Sets up payment-run report options for receivables, with the person role fixed to debtor and the
 * receivables payment-run data view.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;

public class ReceivablesPaymentRunViewModel : PaymentRunViewModel
{
    public override PersonRole PersonRole => PersonRole.Debtor;
    public override DataViewType DataViewType => DataViewType.ReceivablesPaymentRun;
}

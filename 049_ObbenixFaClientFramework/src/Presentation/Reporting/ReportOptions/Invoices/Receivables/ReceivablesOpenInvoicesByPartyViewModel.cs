/*
 * Reuses the receivables open-invoices options unchanged, except that ordering by invoice date is
 * switched off.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables
{
    public class ReceivablesOpenInvoicesByPartyViewModel : ReceivablesOpenInvoicesViewModel
    {
        protected override bool OrderByInvoiceDate => false;

        public ReceivablesOpenInvoicesByPartyViewModel()
        {
        }
    }
}

/*
 * Specialises the open-invoices report options for debtors: it supplies the debtor role and the
 * receivables invoice data view, and loads parties from the party service's debtor query.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables
{
    public class ReceivablesOpenInvoicesViewModel : OpenInvoicesViewModel
    {
        protected override PersonRole PersonRole => PersonRole.Debtor;

        public override DataViewType DataViewType => DataViewType.ReceivablesInvoice;

        public ReceivablesOpenInvoicesViewModel()
        {
        }

        public async override Task<IReadOnlyList<FCA.Party>> RefreshPartiesAsync()
        {
            return await _partyService.GetDebtorParties(CancellationToken);
        }
    }
}

/*
 * Ties the turnover report options, with the three date ranges and ordering rules they inherit, to
 * the receivables invoice data view instead of a party-specific one.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables
{
    public class DebtorTurnoverViewModel : TurnoverViewModel
    {
        public override DataViewType DataViewType => DataViewType.ReceivablesInvoice;

        public DebtorTurnoverViewModel()
        {
        }
    }
}

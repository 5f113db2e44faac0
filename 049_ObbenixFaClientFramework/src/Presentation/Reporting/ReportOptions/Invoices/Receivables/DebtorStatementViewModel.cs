/*
 * Sets up the shared statement report options for debtors by giving the base class the debtor
 * person role and choosing the debtor data view.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables
{
    public class DebtorStatementViewModel : StatementViewModel
    {
        protected override PersonRole PersonRole => PersonRole.Debtor;
        public override DataViewType DataViewType => DataViewType.Debtor;

        public DebtorStatementViewModel()
        {
        }
    }
}

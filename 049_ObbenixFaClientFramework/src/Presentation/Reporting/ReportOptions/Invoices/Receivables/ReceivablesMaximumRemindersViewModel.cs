/*
 * Report options for receivables maximum reminders on the receivables invoice data view. The
 * additional title starts empty and the inherited report language option is switched off.
 */
using Obbenix.Fa.Client.Framework.Framework.Strings;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables
{
    public class ReceivablesMaximumRemindersViewModel : BaseReportOptionsViewModel
    {
        public override DataViewType DataViewType => DataViewType.ReceivablesInvoice;
        protected override bool HasReportLanguageOption => false;

        public ReceivablesMaximumRemindersViewModel()
        {
            Options[ReportOptionName.additionalTitle] = string.Empty;
        }
    }
}

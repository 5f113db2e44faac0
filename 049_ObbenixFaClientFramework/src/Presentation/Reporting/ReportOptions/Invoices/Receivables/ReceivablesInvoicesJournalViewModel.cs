/*
 * Report options for the receivables invoice journal. It reads from the receivables invoice data
 * view, starts with an empty additional title, and adds two journal-specific common options after
 * the inherited set.
 */
using Obbenix.Fa.Client.Framework.Framework.Strings;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables
{
    public class ReceivablesInvoicesJournalViewModel : BaseReportOptionsViewModel
    {
        public override DataViewType DataViewType => DataViewType.ReceivablesInvoice;

        public ReceivablesInvoicesJournalViewModel()
        {
            Options[ReportOptionName.additionalTitle] = string.Empty;
        }

        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            // Appends to the base list rather than replacing it, so every inherited common option
            // stays; invoice details are passed true and the recap false.
            return base.BuildCommonOptions().Concat([
                SetCommonOption(CommonOption.showInvoicesWithDetails, true),
                SetCommonOption(CommonOption.showRecap, false),
            ]);
        }
    }
}

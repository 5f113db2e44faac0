/*
 * Declares report options for a financial statement that keep all inherited behaviour and only
 * choose the posting data view.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;

public class FinancialStatementViewModel : BaseReportOptionsViewModel
{
    /// <summary>
    /// This is the only override. Everything else comes from BaseReportOptionsViewModel.
    /// </summary>
    public override DataViewType DataViewType => DataViewType.Posting;
}

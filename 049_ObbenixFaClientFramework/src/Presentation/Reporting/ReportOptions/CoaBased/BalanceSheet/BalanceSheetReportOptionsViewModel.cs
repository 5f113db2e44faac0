/*
 * Balance sheet options with a plain date range read from the "dateFrom" and "dateUntil" options.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.BalanceSheet;

public class BalanceSheetReportOptionsViewModel : BalanceSheetOptionsBaseViewModel
{
    public BalanceSheetReportOptionsViewModel()
    {
    }

    protected override DateRangeViewModel OnCreateDateRange()
    {
        // Plain range with no previous-year pair, unlike the profit-and-loss variant.
        return new DateRangeViewModel(this, "dateFrom", "dateUntil");
    }
}

/*
 * Profit-and-loss options that switch on the previous-year comparison and use a date range with a
 * second, previous-year pair of dates.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.BalanceSheet;

public class ProfitLossOptionsViewModel : BalanceSheetOptionsBaseViewModel
{
    public ProfitLossOptionsViewModel()
    {
        // Runs after the base constructor has already created the range through OnCreateDateRange.
        Options["useForPreviousYear"] = true;
    }

    protected override DateRangeViewModel OnCreateDateRange()
    {
        return new DateRangeWithPreviousYearViewModel(this, "dateFrom", "dateUntil", "prevDateFrom", "prevDateUntil");
    }
}

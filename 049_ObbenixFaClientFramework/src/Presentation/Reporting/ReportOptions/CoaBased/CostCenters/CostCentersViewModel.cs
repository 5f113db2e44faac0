/*
 * Cost center report options with a plain date range, no previous-year comparison, and seven cost
 * center slots that all start at -1.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;

public class CostCentersViewModel : BaseCostCentersViewModel
{
    public CostCentersViewModel()
    {
        Options["useForPreviousYear"] = false;
        // Creates the keys costCenter1 through costCenter7 inclusive.
        for (var i = 1; i <= 7; i++)
            Options[$"costCenter{i}"] = -1;
    }

    protected override DateRangeViewModel OnCreateDateRange()
    {
        return new DateRangeViewModel(this, "dateFrom", "dateUntil");
    }
}

/*
 * Starts with useForPreviousYear off and the first cost center option (key costCenter plus 1) at
 * -1. That id matches the no-cost-center entry at the head of CostCenters, and the date range is a
 * plain DateRangeViewModel.
 */
using Obbenix.Fa.Client.Framework.Framework.Strings;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;

public class CostCenterSingleViewModel : BaseCostCentersViewModel
{
    // Constructor
    public CostCenterSingleViewModel()
    {
        Options[ReportOptionName.useForPreviousYear] = false;
        Options[$"{ReportOptionName.costCenter}{1}"] = -1;
    }

    protected override DateRangeViewModel OnCreateDateRange() => new DateRangeViewModel(this);
}

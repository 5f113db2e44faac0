/*
 * Defaults for this report: useForPreviousYear is off and the option named costCenter followed by
 * 1 is -1. That is the id of the no-cost-center entry the base puts first, and the date range is a
 * plain DateRangeViewModel.
 */
using Obbenix.Fa.Client.Framework.Framework.Strings;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;

public class CostCenterSingleOnlyCcViewModel : BaseCostCentersViewModel
{
    // Constructor
    public CostCenterSingleOnlyCcViewModel()
    {
        Options[ReportOptionName.useForPreviousYear] = false;
        Options[$"{ReportOptionName.costCenter}{1}"] = -1;
    }

    protected override DateRangeViewModel OnCreateDateRange() => new DateRangeViewModel(this);
}

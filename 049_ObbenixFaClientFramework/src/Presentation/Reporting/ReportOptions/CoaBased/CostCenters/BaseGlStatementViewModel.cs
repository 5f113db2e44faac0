/*
 * Report options for a GL statement that read the posting data view. It starts with an empty
 * additionalTitle option and adds a period hot option bound to its own DateRangeViewModel, which
 * it creates directly instead of through a factory method.
 */
using System.Collections.Generic;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;

public abstract class BaseGlStatementViewModel : BaseReportOptionsViewModel
{
    public override DataViewType DataViewType => DataViewType.Posting;

    // Controls
    public DateRangeViewModel DateRange { get; }

    // Constructor
    public BaseGlStatementViewModel()
    {
        Options["additionalTitle"] = string.Empty;

        DateRange = DateRange = new DateRangeViewModel(this);
    }

    // HotOptions
    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions() =>
    [
        .. base.OnCreateStaticHotOptions(),
        new HotOptions.Options.Periods.PeriodHotOptionViewModel(this, DateRange)
    ];
}

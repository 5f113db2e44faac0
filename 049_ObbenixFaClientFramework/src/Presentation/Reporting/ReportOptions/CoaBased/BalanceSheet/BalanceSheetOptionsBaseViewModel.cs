/*
 * Sets up the options shared by the balance sheet and profit-and-loss reports. A subclass supplies
 * the date range; the base keeps it, adds five common option defaults and a period hot option
 * bound to that range, and lists the range's title in the filtering preview under "Period".
 * Because the base constructor creates the range, it exists before any subclass constructor body
 * runs.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.OptionsOverivew;
using System.Collections.Generic;
using System.Linq;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.BalanceSheet;

public abstract class BalanceSheetOptionsBaseViewModel : CoaReportOptionsViewModel
{
    /// <summary>
    /// Called from the base constructor before the subclass constructor body runs, so overrides
    /// must not read state that the subclass constructor sets.
    /// </summary>
    protected abstract DateRangeViewModel OnCreateDateRange();

    public DateRangeViewModel DateRange { get; }

    public BalanceSheetOptionsBaseViewModel()
    {
        DateRange = OnCreateDateRange();
    }

    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        // Appends this report family's defaults after the inherited ones. Zero groups and counter
        // results start included; zero accounts, empty items and account codes start excluded.
        return base.BuildCommonOptions()
            .Concat(
            [
                SetCommonOption(CommonOption.inclZeroGroup, true),
                SetCommonOption(CommonOption.inclZeroCounterResult, true),
                SetCommonOption(CommonOption.inclZeroAccount, false),
                SetCommonOption(CommonOption.inclEmptyItem, false),
                SetCommonOption(CommonOption.showAccountCode, false)
            ]);
    }

    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
    {
        // Keeps the inherited static hot options in order and adds the period option last, editing
        // the same DateRange shown in the preview.
        return [..base.OnCreateStaticHotOptions(), new PeriodHotOptionViewModel(this, DateRange)];
    }

    public override IEnumerable<ReportOptionPreviewItem> GetReportOptionFilteringPreviewItems()
    {
        var items = new List<ReportOptionPreviewItem>();
        items.AddRange(base.GetReportOptionFilteringPreviewItems());

        // Added after the inherited entries, so the period always appears last in the preview.
        items.Add(new ReportOptionPreviewItem("Period", DateRange.Title));

        return items;
    }
}

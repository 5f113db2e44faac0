/*
 * Sets up the options for a liquidity planning report. It builds six numbered day-window options,
 * a value date and an additional title. It also turns on inclNotAuthorized among the common
 * options and exposes the value date as a date hot option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Dates;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;

public class LiquidityPlaningViewModel : BaseReportOptionsViewModel
{
    private const int DayColumnsCount = 6;
    private const string DayColumnsName = "dueWithnDays";

    public LiquidityPlaningViewModel()
    {
        Options["additionalTitle"]   = string.Empty;
        
        // Creates keys dueWithnDays0 to dueWithnDays5 with the values 10, 20, 30, 40, 50 and 60 (i
        // * 10 + 10).
        for (var i = 0; i < DayColumnsCount; i++)
        {
            Options[DayColumnsName + i] = i * 10 + 10;
        }
        
        // Taken when the instance is built. The date hot option below edits this key.
        Options["valueDate"] = DateTime.Today;
    }

    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        return base.BuildCommonOptions()
            .Append(SetCommonOption(CommonOption.inclNotAuthorized, true));
    }

    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
    {
        var options = base.OnCreateStaticHotOptions();

        return
        [
            ..options,

            new DateHotOptionViewModel(this, dateOptionName: "valueDate")
        ];
    }
}

/*
 * Starting-balance options built on the chart-of-accounts options, with no data view.
 * "useForPreviousYear" defaults to true. Five common options are appended: inclZeroGroup and
 * inclZeroCounterResult set to true, and inclZeroAccount, inclEmptyItem and showAccountCode set to
 * false.
 */
using System.Collections.Generic;
using System.Linq;

using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl
{
    public class StartingBalanceViewModel : CoaReportOptionsViewModel
    {
        public override DataViewType DataViewType => DataViewType.NONE;

        public StartingBalanceViewModel()
        {
            Options["useForPreviousYear"] = true;
        }

        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions().Concat([
                SetCommonOption(CommonOption.inclZeroGroup, true),
                SetCommonOption(CommonOption.inclZeroCounterResult, true),
                SetCommonOption(CommonOption.inclZeroAccount, false),
                SetCommonOption(CommonOption.inclEmptyItem, false),
                SetCommonOption(CommonOption.showAccountCode, false),
            ]);
        }
    }
}

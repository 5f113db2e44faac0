/*
 * Options for a ledger transaction log. A date range bound to "dateFrom" and "dateUntil" is shown
 * as a period hot option after the base hot options. The showOnlyModified common option is added
 * with true. Unlike most of the ledger options here, the data view type is left to the base class.
 */
using System.Collections.Generic;
using System.Linq;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl
{
    public class GlTransactionLogViewModel : BaseReportOptionsViewModel
    {
        public DateRangeViewModel DateRange { get; }

        public GlTransactionLogViewModel()
        {
            DateRange = new DateRangeViewModel(this, "dateFrom", "dateUntil", null, null);
        }

        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions().Append(SetCommonOption(CommonOption.showOnlyModified, true));
        }

        protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
        {
            return [.. base.OnCreateStaticHotOptions(), new PeriodHotOptionViewModel(this, DateRange),
            ];
        }
    }
}

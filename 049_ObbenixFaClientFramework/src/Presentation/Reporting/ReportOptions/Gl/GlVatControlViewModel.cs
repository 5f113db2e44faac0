/*
 * Options for a VAT control report. A date range bound to "dateFrom" and "dateUntil" is shown as a
 * period hot option, and an empty "additionalTitle" is seeded. includePostings and
 * withDifferencePostings are added as common options, both with false. The data view type comes
 * from the base class.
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
    public class GlVatControlViewModel : BaseReportOptionsViewModel
    {
        public DateRangeViewModel DateRange { get; }

        public GlVatControlViewModel()
        {
            Options["additionalTitle"] = string.Empty;
            DateRange = new DateRangeViewModel(this, "dateFrom", "dateUntil", null, null);
        }

        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            // Concat keeps the base common options first and appends these two after them.
            return base.BuildCommonOptions().Concat([
                SetCommonOption(CommonOption.includePostings, false),
                SetCommonOption(CommonOption.withDifferencePostings, false),
            ]);
        }

        protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
        {
            return [.. base.OnCreateStaticHotOptions(),
                new PeriodHotOptionViewModel(this, DateRange),
            ];
        }
    }
}

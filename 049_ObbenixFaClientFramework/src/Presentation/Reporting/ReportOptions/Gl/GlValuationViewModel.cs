/*
 * Options for a ledger valuation report on the valuation data view. "valuationDate" starts at the
 * current fiscal year's DateFrom and is edited through a date hot option bound to that key. An
 * empty "additionalTitle" is seeded, and usedailyRates is added as a common option with false.
 */
using System.Collections.Generic;
using System.Linq;

using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Dates;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl
{
    public class GlValuationViewModel : BaseReportOptionsViewModel
    {
        public override DataViewType DataViewType => DataViewType.Valuation;

        public GlValuationViewModel()
        {
            // Context must already hold a current fiscal year when the constructor runs, because
            // its start date is read here.
            Options["valuationDate"] = Context.CurrentFiscalYear.DateFrom;
            Options["additionalTitle"] = string.Empty;
        }

        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions().Append(SetCommonOption(CommonOption.usedailyRates, false));
        }

        protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
        {
            return [.. base.OnCreateStaticHotOptions(),
                new DateHotOptionViewModel(this, "valuationDate"),
            ];
        }
    }
}

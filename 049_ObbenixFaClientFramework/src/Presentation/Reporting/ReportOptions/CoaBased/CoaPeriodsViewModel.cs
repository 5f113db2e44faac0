/*
 * Sets up chart-of-accounts report options with three comparison periods. Each period is a
 * PeriodViewModel tied to its own group of option keys, numbered 1, 2 and 3. Five fixed zero and
 * empty-item defaults are appended after those from the base class.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased
{
    public class CoaPeriodsViewModel : CoaReportOptionsViewModel
    {
        public PeriodViewModel FirstPeriod { get; }
        public PeriodViewModel SecondPeriod { get; }
        public PeriodViewModel ThirdPeriod { get; }

        public override DataViewType DataViewType => DataViewType.NONE;

        public CoaPeriodsViewModel()
        {
            // The key names differ per period, so all three sets of fiscal year, balance flags,
            // budget id and date values sit side by side in one Options store without overwriting
            // each other.
            FirstPeriod = this.CreateViewModel<PeriodViewModel>(() => new PeriodViewModel(this, "firstFiscalYearFID", "isBalance1", "isBalanceCF1", "firstBudgetFID", "dateFrom1", "dateUntil1"));
            SecondPeriod = this.CreateViewModel<PeriodViewModel>(() => new PeriodViewModel(this, "secondFiscalYearFID", "isBalance2", "isBalanceCF2", "secondBudgetFID", "dateFrom2", "dateUntil2"));
            ThirdPeriod = this.CreateViewModel<PeriodViewModel>(() => new PeriodViewModel(this, "thirdFiscalYearFID", "isBalance3", "isBalanceCF3", "thirdBudgetFID", "dateFrom3", "dateUntil3"));
        }

        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions()
                .Concat(new[]
                {
                    SetCommonOption(CommonOption.inclZeroGroup, true),
                    SetCommonOption(CommonOption.inclZeroCounterResult, true),
                    SetCommonOption(CommonOption.inclZeroAccount,false),
                    SetCommonOption(CommonOption.inclEmptyItem,false),
                    SetCommonOption(CommonOption.showAccountCode,false)
                });
        }
    }
}

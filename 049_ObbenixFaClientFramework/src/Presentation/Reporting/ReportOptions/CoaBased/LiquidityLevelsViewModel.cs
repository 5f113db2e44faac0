/*
 * Builds the liquidity levels report options from one date range with previous-year keys, defaults
 * that switch off zero values and accounts without postings, and a period hot option.
 * Configuration ties the empty-item control to the includeZero option.
 */
using DynamicData.Binding;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased
{
    public class LiquidityLevelsViewModel : CoaReportOptionsViewModel
    {
        public override DataViewType DataViewType => DataViewType.NONE;

        public DateRangeViewModel DateRange { get; }

        public LiquidityLevelsViewModel()
        {
            DateRange = new DateRangeWithPreviousYearViewModel(this, "dateFrom", "dateUntil", "prevDateFrom", "prevDateUntil");
        }

        /// <summary>
        /// Overrides the base empty-item option, so showAccountsWithoutPostings takes that role on
        /// this screen.
        /// </summary>
        public override CommonOption GetEmptyItemOption => CommonOption.showAccountsWithoutPostings;

        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions()
                .Concat(new[]
                {
                    SetCommonOption(CommonOption.includeZero,false),
                    SetCommonOption(CommonOption.showAccountsWithoutPostings,false)
                });
        }

        protected override void OnCofigure()
        {
            base.OnCofigure();
            // The check is there because not every configuration carries includeZero. When it
            // does, EnableEmptyItem follows its value, so includeZero false sets EnableEmptyItem
            // to false. The subscription is disposed with Disposables.
            if (Options.ContainsOption("includeZero"))
                this.WhenAnyValue<bool>("includeZero", true)
                    .Subscribe(x => EnableEmptyItem = x)
                    .DisposeWith(Disposables);
        }

        protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
        {
            // The period hot option is appended after the base hot options and works on the same
            // DateRange shown by this view model.
            return [.. base.OnCreateStaticHotOptions(), new PeriodHotOptionViewModel(this, DateRange)];
        }
    }
}

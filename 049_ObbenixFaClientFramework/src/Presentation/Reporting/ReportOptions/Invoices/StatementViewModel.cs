/*
 * Sets up options for a party statement report over a date range. The constructor creates the
 * party selection for the subclass's PersonRole and sets dateFrom and dateUntil to the current
 * fiscal year. It then wraps those two option keys in a DateRangeViewModel limited to the tenant's
 * fiscal years. The static hot options expose that range as a period option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices
{
    public abstract class StatementViewModel : BaseReportOptionsViewModel
    {
        protected abstract PersonRole PersonRole { get; }

        internal IPartyService _partyService => this.GetRequiredService<IPartyService>();
        public PartiesSelectionViewModel PartiesSelectionViewModel { get; }
        
        public DateRangeViewModel DateRange { get; }

        public StatementViewModel()
        {
            PartiesSelectionViewModel = CreateViewModel(() => new PartiesSelectionViewModel(this, PersonRole));

            Options["dateFrom"] = Context.CurrentFiscalYear.DateFrom;
            Options["dateUntil"] = Context.CurrentFiscalYear.DateUntil;

            Options["additionalTitle"] = string.Empty;

            // The bounds are the start of the first entry and the end of the last entry in the
            // tenant's FiscalYears; with no fiscal years the range runs from DateTime.MinValue to
            // DateTime.MaxValue.
            var minDate = Context.CurrentTenant.FiscalYears.FirstOrDefault()?.DateFrom ?? DateTime.MinValue;
            var maxDate = Context.CurrentTenant.FiscalYears.LastOrDefault()?.DateUntil ?? DateTime.MaxValue;

            DateRange = new DateRangeViewModel(this, "dateFrom", "dateUntil", minDate, maxDate);
        }

        /// <summary>
        /// Unlike the open-invoices options, newPagePerParty is passed true here.
        /// </summary>
        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions()
                .Concat([
                    SetCommonOption(CommonOption.newPagePerParty, true),
                    SetCommonOption(CommonOption.showInactiveParty, false)
                ]);
        }

        /// <summary>
        /// Appends a period hot option over the DateRange built in the constructor, after the
        /// inherited hot options.
        /// </summary>
        protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
        {
            var parentHotOptions = base.OnCreateStaticHotOptions();

            var hotOptions = new BaseHotOptionViewModel[1 + parentHotOptions.Count];

            var index = 0;

            foreach (var baseHotOptionViewModel in parentHotOptions)
            {
                hotOptions[index] = baseHotOptionViewModel;

                index++;
            }

            hotOptions[index] = new PeriodHotOptionViewModel(this, DateRange);

            return [.. hotOptions];
        }
    }
}

/*
 * Shared report options for turnover reports: three date ranges, an ordering choice and a set of
 * common options. The constructor builds one date window from the tenant's fiscal years and gives
 * it to all three date range view models. It then sets defaults and subscribes to the ordering
 * option so that an unknown ordering id falls back to party name. Subclasses supply the data view.
 */
using Obbenix.Fa.Client.Framework.Framework.Strings;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices
{
    public abstract class TurnoverViewModel : BaseReportOptionsViewModel
    {
        public DateRangeViewModel DateRange1 { get; }
        public DateRangeViewModel DateRange2 { get; }
        public DateRangeViewModel DateRange3 { get; }

        /// <summary>
        /// Id and caption pairs for three orderings, held as an array of anonymous objects and
        /// exposed only as a public field of type object.
        /// </summary>
        public object OrderingValues = new[]
        {
            new { Id = TurnoverReportOrder.Balance.Id, Caption = TurnoverReportOrder.Balance.Name },
            new { Id = TurnoverReportOrder.Revenue.Id, Caption = TurnoverReportOrder.Revenue.Name },
            new { Id = TurnoverReportOrder.PartyName.Id, Caption = TurnoverReportOrder.PartyName.Name },
        };

        public TurnoverViewModel()
        {
            var fiscalYear = Context.CurrentFiscalYear;
            // Takes the earliest start among fiscal years that begin no later than the current
            // one. With years A, B and C and B current, the window runs from A's start to B's end,
            // and C is ignored.
            var dateFrom = Context.CurrentTenant.FiscalYears
                .Where(x => x.DateFrom <= fiscalYear.DateFrom)
                .Select(x => x.DateFrom)
                .Min();
            var dateUntil = fiscalYear.DateUntil;

            // All three ranges share the same bounds and fiscal year, but each writes to its own
            // pair of from and until options.
            DateRange1 = new DateRangeViewModel(this, ReportOptionName.dateFrom1, ReportOptionName.dateUntil1,
                dateFrom, dateUntil)
            {
                FiscalYear = fiscalYear
            };
            DateRange2 = new DateRangeViewModel(this, ReportOptionName.dateFrom2, ReportOptionName.dateUntil2,
                dateFrom, dateUntil)
            {
                FiscalYear = fiscalYear
            };
            DateRange3 = new DateRangeViewModel(this, ReportOptionName.dateFrom3, ReportOptionName.dateUntil3,
                dateFrom, dateUntil)
            {
                FiscalYear = fiscalYear
            };

            Options[ReportOptionName.orderBy] = TurnoverReportOrder.PartyName.Id;
            Options[ReportOptionName.additionalTitle] = string.Empty;
            // Guards orderBy: any id not found in TurnoverReportOrder.All is overwritten with
            // party name, the same value set as the default above.
            Options.WhenAnyValue<int>(ReportOptionName.orderBy)
                .Subscribe(x =>
                {
                    if (!TurnoverReportOrder.All.Select(a => a.Id).Contains(x))
                    {
                        Options[ReportOptionName.orderBy] = TurnoverReportOrder.PartyName.Id;
                    }
                }).DisposeWith(_disposables);
        }

        /// <summary>
        /// Adds four turnover-specific options, each passed false, after the inherited common
        /// options.
        /// </summary>
        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions().Concat(
            [
                SetCommonOption(CommonOption.showPartiesWithDetails, false),
                SetCommonOption(CommonOption.turnoverIncludeVAT, false),
                SetCommonOption(CommonOption.includeZeroTurnoverParties, false),
                SetCommonOption(CommonOption.showRecap, false),
            ]);
        }
    }
}

/*
 * Sets up the options for the receivables payment journal report. The constructor stores an empty
 * additional title and a date range that starts as the current fiscal year. It also adds two
 * common options to the inherited ones and exposes the range as a period hot option. DateRange
 * reads and writes the same "dateFrom" and "dateUntil" keys that the constructor fills.
 */
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;

public class ReceivablesPaymentJournalViewModel : BaseReportOptionsViewModel
{
    public override DataViewType DataViewType => DataViewType.ReceivablesInvoice;
    public DateRangeViewModel DateRange { get; }

    public ReceivablesPaymentJournalViewModel()
    {
        DateRange = new DateRangeViewModel(this, "dateFrom", "dateUntil");

        Options["additionalTitle"] = string.Empty;

        // The range defaults to the first and last day of the current fiscal year. These keys must
        // match the ones given to DateRangeViewModel above, or the range view would edit different
        // entries.
        Options["dateFrom"] = Context.CurrentFiscalYear.DateFrom;
        Options["dateUntil"] = Context.CurrentFiscalYear.DateUntil;
    }

    /// <summary>
    /// Adds to the inherited common options instead of replacing them. Invoice details are shown by
    /// default and the recap is hidden.
    /// </summary>
    protected override IEnumerable<CommonOption> BuildCommonOptions() =>
        base.BuildCommonOptions().Concat(
        [
            SetCommonOption(CommonOption.showInvoicesWithDetails, true),
            SetCommonOption(CommonOption.showRecap                 , false),
        ]);

    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions() =>
    [
        .. base.OnCreateStaticHotOptions(),

        new PeriodHotOptionViewModel(this, DateRange),
    ];
}

/*
 * Report options for the payables payment journal. The constructor seeds Options with an empty
 * additional title and the current fiscal year's bounds as dateFrom and dateUntil, then binds a
 * DateRangeViewModel to those two keys. It adds two common options to the base set and appends a
 * period hot option after the base hot options.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;

public class PayablesPaymentJournalViewModel : BaseReportOptionsViewModel
{
    //---------------------------------------------------------------------
    public override DataViewTypes.DataViewType DataViewType => DataViewTypes.DataViewType.PayablesManualPayment;

    //---------------------------------------------------------------------
    public DateRangeViewModel DateRange { get; }

    //---------------------------------------------------------------------
    public PayablesPaymentJournalViewModel()
        : base()
    {
        Options["additionalTitle"] = string.Empty;

        // Seeded before DateRange is bound to these two keys.
        Options["dateFrom"] = Context.CurrentFiscalYear.DateFrom;
        Options["dateUntil"] = Context.CurrentFiscalYear.DateUntil;

        DateRange = new DateRangeViewModel(this, "dateFrom", "dateUntil");
    }

    //---------------------------------------------------------------------
    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        // For this report, invoice details are shown and the recap is hidden.
        return base.BuildCommonOptions().Concat(
        [
            SetCommonOption(CommonOption.showInvoicesWithDetails, true),
            SetCommonOption(CommonOption.showRecap, false),
        ]);
    }

    //---------------------------------------------------------------------
    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
    {
        IReadOnlyList<BaseHotOptionViewModel> hotOptions = base.OnCreateStaticHotOptions();
        int i = 0;
        // One slot more than the base list; for example, two base options give a three-slot array
        // with the period option at index 2.
        BaseHotOptionViewModel[] res = new BaseHotOptionViewModel[1 + hotOptions.Count];
        foreach (var t in hotOptions)
            res[i++] = t;

        // The period option shares this view model's DateRange, so it edits the same dateFrom and
        // dateUntil values.
        res[i] = new PeriodHotOptionViewModel(this, DateRange);
        
        // Spreads the array into a new collection for the return.
        return [.. res];
    }
}

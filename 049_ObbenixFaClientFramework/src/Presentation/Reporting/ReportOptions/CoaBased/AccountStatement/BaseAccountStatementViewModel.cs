/*
 * Shared base for account statement report options. The constructor links an account-and-groups
 * selection to the coaTreeViewCodes option in both directions. It bounds a date range by the
 * tenant's fiscal years and passes the CurrentCoa id into the selection. The overrides add two
 * common options, append a period hot option built on that date range, and add Period and Accounts
 * lines to the filtering preview.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;
using Obbenix.Fa.Rest.Client.Services.Coas;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.AccountStatement;

public abstract class BaseAccountStatementViewModel : BaseCoaReportOptionsViewModel
{
    /// <summary>
    /// Options key holding the selected account and group ids as a string array.
    /// </summary>
    public const string TREE_ITEM_IDS = "coaTreeViewCodes";

    public DateRangeViewModel DateRange { get; }

    public AccountSelectionViewModel AccountSelectionViewModel { get; }

    public BaseAccountStatementViewModel()
    {
        AccountSelectionViewModel = this.CreateViewModel(() => new AccountSelectionViewModel(this, AccountSelectionType.AccountAndGroups));

        // The selection is copied into the options only when OkCommand fires, so unconfirmed
        // changes in the selection never reach the option.
        AccountSelectionViewModel.OkCommand.Subscribe(x => Options[TREE_ITEM_IDS] = AccountSelectionViewModel.SelectedIds.ToArray())
            .DisposeWith(Disposables);

        // Reverse direction: a changed option replaces the selection's ids, and a null value
        // becomes an empty set rather than a null.
        this.WhenAnyValue<string[]>(TREE_ITEM_IDS, true)
            .Subscribe(x => AccountSelectionViewModel.SelectedIds = x?.ToHashSet() ?? new HashSet<string>())
            .DisposeWith(Disposables);

        // With no fiscal years the range is unbounded, running from DateTime.MinValue to
        // DateTime.MaxValue.
        DateTime minFrom = Context.CurrentTenant.FiscalYears.FirstOrDefault()?.DateFrom ?? DateTime.MinValue;
        DateTime maxUntil = Context.CurrentTenant.FiscalYears.LastOrDefault()?.DateUntil ?? DateTime.MaxValue;

        DateRange = new DateRangeViewModel(this,
           dateFromKey: "dateFrom",
           dateUntilKey: "dateUntil",
           minDate: minFrom,
           maxDate: maxUntil);

        // WhereNotNull skips null CurrentCoa values, so the selection keeps its last CoaFID until
        // another chart is set.
        this.WhenAnyValue(x => x.CurrentCoa)
            .WhereNotNull()
            .Subscribe((Coa coa) => AccountSelectionViewModel.CoaFID = coa.Id)
            .DisposeWith(Disposables);
    }

    protected override IEnumerable<CommonOption> BuildCommonOptions()
        => base.BuildCommonOptions()
        .Concat([
            SetCommonOption(CommonOption.suppressInvisible, true),
            SetCommonOption(CommonOption.includeInactive, false),
        ]);

    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
    {
        var items = base.OnCreateStaticHotOptions();

        int i = 0;
        // One extra slot for the period option, which goes last. With two base items the array has
        // three entries and the period sits at index 2.
        var array = new BaseHotOptionViewModel[1 + items.Count];

        foreach (var item in items)
        {
            array[i] = item;
            i++;
        }

        array[i] = new PeriodHotOptionViewModel(this, DateRange);
        return array;
    }

    public override IEnumerable<OptionsOverivew.ReportOptionPreviewItem> GetReportOptionFilteringPreviewItems()
    {
        var items = new List<OptionsOverivew.ReportOptionPreviewItem>();
        items.AddRange(base.GetReportOptionFilteringPreviewItems());
        // Both lines are appended after the base items, Period before Accounts.
        items.Add(new OptionsOverivew.ReportOptionPreviewItem("Period", DateRange.Title));
        items.Add(new OptionsOverivew.ReportOptionPreviewItem("Accounts", AccountSelectionViewModel.ValuesText));

        return items;
    }
}

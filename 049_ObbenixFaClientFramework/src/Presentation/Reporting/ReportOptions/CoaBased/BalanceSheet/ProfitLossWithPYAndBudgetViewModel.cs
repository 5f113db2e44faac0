/*
 * Profit and loss options with previous-year and budget comparison. Budgets starts empty and
 * budgetFID starts at -1. A refresh command loads the current fiscal year's budgets through
 * IBudgetsService and puts Budget.NONE in front of them. Once the view model is initialized, a
 * subscription resolves each new budgetFID to an existing entry. The date range override adds
 * previous-year keys, and the preview gains a Budget Period line.
 */
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.OptionsOverivew;
using Obbenix.Fa.Rest.Client.Services.Budgets;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.BalanceSheet;

public class ProfitLossWithPYAndBudgetViewModel : BalanceSheetOptionsBaseViewModel
{
    [Reactive]
    public Budget[] Budgets { get; private set; }

    private ReactiveCommand<Unit, Unit> RefreshBudgetsCommand { get; }

    public DateRangeViewModel BudgetDateRange { get; }

    public ProfitLossWithPYAndBudgetViewModel()
    {
        Budgets = [];

        // Seeded before any budgets load; the subscription below replaces any id that matches no
        // entry.
        Options["budgetFID"] = -1;

        BudgetDateRange = new DateRangeViewModel(this,
            "budgetDateFrom",
            "budgetDateUntil");

        RefreshBudgetsCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            int fiscalYearId = Context.CurrentFiscalYear.Id;

            IReadOnlyList<BudgetDto> budgets = await this
                .GetRequiredService<IBudgetsService>()
                .GetByFiscalYearId(fiscalYearId, CancellationToken);

            // NONE is always first, so the FirstOrDefault fallback below picks it whenever an id
            // is unknown.
            Budgets = budgets.Select(x => new Budget(x.BudgetId, x.Name, x.Comment, x.IsDefault))
                .Prepend(Budget.NONE)
                .ToArray();

        })
        .HandleExceptions(this);

        // Changes before Initialized are ignored. An unknown id falls back to the first budget,
        // and an empty list writes Budget.NONE.Id. For example, id 7 with Budgets of NONE and 3
        // becomes NONE's id. SingleOrDefault throws if two budgets share the id.
        this.WhenAnyValue<int>("budgetFID", false)
            .Where(_ => Initialized)
            .Select(id => Budgets.SingleOrDefault(x => x.Id == id) ?? Budgets.FirstOrDefault())
            .Subscribe(x => Options["budgetFID"] = x?.Id ?? Budget.NONE.Id)
            .DisposeWith(Disposables);
        
        this.ExecInitCommand(RefreshBudgetsCommand)
            .DisposeWith(_disposables);
    }

    /// <summary>
    /// Replaces the base date range with one that also writes prevDateFrom and prevDateUntil.
    /// </summary>
    protected override DateRangeViewModel OnCreateDateRange()
        => new DateRangeWithPreviousYearViewModel(this,
            dateFromKey: "dateFrom",
            dateUntilKey: "dateUntil",
            previousDateFromKey: "prevDateFrom",
            previousDateUntilKey: "prevDateUntil");

    public override IEnumerable<ReportOptionPreviewItem> GetReportOptionFilteringPreviewItems()
    {
        List<ReportOptionPreviewItem> items = new(base.GetReportOptionFilteringPreviewItems());
        items.Add(new ReportOptionPreviewItem("Budget Period", BudgetDateRange.Title));
        return items;
    }
}

/*
 * Adds budget selection to an amount column. It loads the budgets of the period's current fiscal
 * year through the budgets service, puts the no-budget entry first and keeps the chosen id in
 * CurrentBudgetFID. Each change of the current year reloads the list. Each new list resets the
 * selection to the no-budget entry when the stored id is missing from it, and any change of list
 * or id refreshes the description. The id is read from and written to the shared options under
 * "columnItemFID" plus the column index.
 */
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Rest.Client.Services.Budgets;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

public abstract class BaseAmountWithBudgetViewModel : BaseAmountViewModel
{
    /// <summary>
    /// Holds the latest converted budget list. It is created with deferSubscription, so it only
    /// subscribes to the command's results once Budgets is first read.
    /// </summary>
    private readonly ObservableAsPropertyHelper<IReadOnlyList<Budget>> _budgets;

    /// <summary>
    /// ReactiveCommand, hiermit wird die Liste der Budgets aus der DB eingelesen
    /// </summary>
    private ReactiveCommand<Unit, IReadOnlyList<BudgetDto>?> RefreshBudgetsCommand { get; }

    public IReadOnlyList<Budget> Budgets => _budgets.Value;

    [Reactive]
    public int CurrentBudgetFID { get; set; }


    public BaseAmountWithBudgetViewModel(DynamicOptionsViewModel options, int amountNumber) : base(options, amountNumber)
    {
        // Starts on the no-budget entry so the description and the reset check have a valid id
        // before any list has loaded.
        CurrentBudgetFID = Budget.NONE.Id;

        // The service is resolved and Period.CurrentYear.Id is read each time the command runs, so
        // a reload always uses the year current at that moment; failures go through
        // HandleExceptions.
        RefreshBudgetsCommand = ReactiveCommand.CreateFromTask(() => this.GetRequiredService<IBudgetsService>().GetByFiscalYearId(Period.CurrentYear.Id, CancellationToken)).HandleExceptions(this);
        // Each result becomes a fresh list with Budget.NONE prepended. For example, two DTOs give
        // three entries, with NONE at index 0.
        _budgets = RefreshBudgetsCommand.Select(budgets => budgets.Select(x => new Budget(x.BudgetId, x.Name, x.Comment, x.IsDefault)).Prepend(Budget.NONE).ToList()).ToProperty(this, x => x.Budgets, deferSubscription: true)
                                                   .DisposeWith(Disposables);

        this.WhenAnyValue(x => x.Budgets, x => x.CurrentBudgetFID)
            .Subscribe(x =>
            {
                RefreshDescription();
            })
            .DisposeWith(Disposables);

        this.WhenAnyValue(x => x.Budgets)
            .WhereNotNull()
            .Subscribe(x =>
            {
                // For example, if id 7 is selected and the new year's list has no budget 7, the id
                // falls back to NONE.Id, which in turn refreshes the description through the
                // subscription above.
                if (x.FirstOrDefault(b => b.Id == CurrentBudgetFID) == null)
                {
                    CurrentBudgetFID = Budget.NONE.Id;
                }
            })
            .DisposeWith(Disposables);

        // WhenAnyValue emits the current year at once, so the first load starts during
        // construction and each later year change starts another.
        this.WhenAnyValue(x => x.Period.CurrentYear)
            .Select(x => Unit.Default)
            .Subscribe(x =>
            {
                _ = this.ExecInitCommand(RefreshBudgetsCommand);
            }).DisposeWith(Disposables);
    }

    protected override string GetDescription()
    {
        // SingleOrDefault throws if two loaded budgets share the id. When the id matches the
        // prepended no-budget entry, that entry's name is shown; the localized text is used only
        // when nothing is loaded or nothing matches.
        return _budgets?.Value?.SingleOrDefault(x => x.Id == CurrentBudgetFID)?.Name ?? ReportingLocalization.Budget_No_budget;
    }

    protected override void OnAssignOptions(DynamicOptionsViewModel options, int index)
    {
        // A direct cast, so it throws if the stored value is not a boxed int.
        CurrentBudgetFID = (int)options[$"columnItemFID{index}"];
    }

    protected override void OnApply(DynamicOptionsViewModel options, int index)
    {
        options[$"columnItemFID{index}"] = CurrentBudgetFID;
    }

    protected override void OnAddOptionNamePrefixes(List<string> namePrefixes)
    {
        // Matches the key prefix used by OnAssignOptions and OnApply.
        namePrefixes.Add("columnItemFID");
    }
}

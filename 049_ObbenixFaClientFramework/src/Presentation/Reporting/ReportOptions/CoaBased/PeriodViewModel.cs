/*
 * Maps one reporting period onto named entries of a shared report Options store and keeps a
 * combined period type selector in step with them. The constructor seeds defaults and then
 * subscribes in both directions. Option changes recompute CurrentPeriodType, and a
 * CurrentPeriodType change writes the flags back, with a lock field blocking the echo. Fiscal year
 * changes set the date range and reload that year's budgets from the budgets service. The tenant's
 * fiscal year list feeds FiscalYears and resets a stored year id that no longer exists.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Rest.Client.Services.Budgets;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased
{
    /// <summary>
    /// The selector entry's Id is what CurrentPeriodType stores. The implicit int conversion makes
    /// comparisons such as value == PeriodType.Balance compare Ids.
    /// </summary>
    public class PeriodType
    {
        public static implicit operator int(PeriodType periodType) => periodType.Id;

        private PeriodType(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }
        public string Name { get; }

        /// <summary>
        /// Each access builds a new instance and reads the localized name at that moment, so
        /// equality has to go through Id.
        /// </summary>
        public static PeriodType Balance => new PeriodType(0, ReportingLocalization.PeriodType_Balance);
        public static PeriodType BalanceCF => new PeriodType(1, ReportingLocalization.PeriodType_BalanceCF);
        public static PeriodType Budget => new PeriodType(2, ReportingLocalization.PeriodType_Budget);
    }

    public class PeriodViewModel : ValidationViewModel
    {
        private readonly ObservableAsPropertyHelper<FiscalYear[]> _fiscalYears;

        public FiscalYear[] FiscalYears => _fiscalYears.Value;

        /// <summary>
        /// Set while the CurrentPeriodType handler writes options, so the option subscriptions it
        /// triggers skip refreshPeriodType and do not overwrite the choice midway.
        /// </summary>
        private bool _valueChangeLock;
        private readonly ObservableAsPropertyHelper<IReadOnlyList<Budget>> _budgets;

        public IReadOnlyList<Budget> Budgets => _budgets.Value;

        [Reactive] public IReadOnlyList<PeriodType> BalanceBudgetTypes { get; private set; }

        /// <summary>
        /// Rebuilds the list so the names are read again in the current language.
        /// </summary>
        protected override void OnLocalize()
        {
            BalanceBudgetTypes = GetBalanceBudgetTypes();
        }

        List<PeriodType> GetBalanceBudgetTypes()
        {
            return new List<PeriodType>
            {
                PeriodType.Balance,
                PeriodType.BalanceCF, 
                PeriodType.Budget
            };
        }

        [Reactive] public int CurrentPeriodType { get; set; }

        private ReactiveCommand<Unit, IReadOnlyList<BudgetDto>> RefreshBudgetsCommand { get; }
        public DateRangeViewModel DateRange { get; }

        public PeriodViewModel(BaseReportOptionsViewModel baseReportOptions, string fiscalYearFidPropertyName, string isBalancePropertyName, string balanceCFPropertyName, string budgetFidPropertyName, string dateFromPropertyName, string dateUntilPropertyName)
        {
            BalanceBudgetTypes = GetBalanceBudgetTypes();

            // Defaults are plain balance with balanceCF off, the current fiscal year, and -1 as
            // the no-budget marker.
            baseReportOptions.Options[isBalancePropertyName] = true;
            baseReportOptions.Options[balanceCFPropertyName] = false;
            baseReportOptions.Options[fiscalYearFidPropertyName] = Context.CurrentFiscalYear.Id;
            baseReportOptions.Options[budgetFidPropertyName] = -1;

            DateRange = new DateRangeViewModel(baseReportOptions, dateFromPropertyName, dateUntilPropertyName);

            void refreshPeriodType()
            {
                if (_valueChangeLock) return;

                // Precedence works as follows: a budget id other than -1 wins, balanceCF counts
                // only when isBalance is also true, and anything else is Balance. For example,
                // budget -1 with balanceCF true and isBalance false gives Balance.
                if ((int)baseReportOptions.Options[budgetFidPropertyName] != -1)
                    CurrentPeriodType = PeriodType.Budget;
                else if ((bool)baseReportOptions.Options[balanceCFPropertyName] && (bool)baseReportOptions.Options[isBalancePropertyName])
                    CurrentPeriodType = PeriodType.BalanceCF;
                else
                    CurrentPeriodType = PeriodType.Balance;
            }

            baseReportOptions.Options.WhenAnyValue<int>(budgetFidPropertyName)
                .Subscribe(x =>
                {
                    refreshPeriodType();
                })
                .DisposeWith(_disposables);

            baseReportOptions.Options.WhenAnyValue<bool>(balanceCFPropertyName)
                .Subscribe(x =>
                {
                    refreshPeriodType();
                })
                .DisposeWith(_disposables);

            baseReportOptions.Options.WhenAnyValue<bool>(isBalancePropertyName)
                .Subscribe(x =>
                {
                    refreshPeriodType();
                })
                .DisposeWith(_disposables);

            // Reads the fiscal year id stored at execution time, not at construction. Failures go
            // to HandleExceptions.
            RefreshBudgetsCommand = ReactiveCommand.CreateFromTask(() => DI.ServiceProviderExtentions.GetRequiredService<IBudgetsService>(this).GetByFiscalYearId((int)baseReportOptions.Options[fiscalYearFidPropertyName], CancellationToken)).HandleExceptions(this);

            _budgets = RefreshBudgetsCommand
                .Select(budgets => budgets.Select(x => new Budget(x.BudgetId, x.Name, x.Comment, x.IsDefault)).Prepend(Budget.NONE).ToList())
                .ToProperty(this, x => x.Budgets)
                .DisposeWith(_disposables);

            baseReportOptions.Options.WhenAnyValue<int>(fiscalYearFidPropertyName)
                .Where(_ => FiscalYears != null)
                .Select(id => FiscalYears.SingleOrDefault(x => x.Id == id) ?? FiscalYears.First())
                .Subscribe(x =>
                {
                    DateRange.FiscalYear = x;
                    // Budgets belong to a fiscal year, so each year change reloads them.
                    RefreshBudgetsCommand.Execute().Subscribe().DisposeWith(_disposables);
                })
                .DisposeWith(_disposables);

            this.WhenAnyValue(x => x.CurrentPeriodType)
                .WhereNotNull()
                .Subscribe(value =>
                {
                    _valueChangeLock = true;

                    // Both flags are cleared first, so choosing Budget (Id 2) leaves isBalance and
                    // balanceCF false and keeps the current budget id.
                    baseReportOptions.Options[isBalancePropertyName] = false;
                    baseReportOptions.Options[balanceCFPropertyName] = false;

                    if (value == PeriodType.Balance)
                    {
                        baseReportOptions.Options[isBalancePropertyName] = true;
                        baseReportOptions.Options[budgetFidPropertyName] = -1;
                    }
                    else if (value == PeriodType.BalanceCF)
                    {
                        baseReportOptions.Options[isBalancePropertyName] = true;
                        baseReportOptions.Options[balanceCFPropertyName] = true;
                        baseReportOptions.Options[budgetFidPropertyName] = -1;
                    }
                    _valueChangeLock = false;


                })
                .DisposeWith(_disposables);

            // Follows the current tenant's fiscal years and copies each change into an array.
            _fiscalYears = Context.CurrentTenant.WhenAnyValue(x => x.FiscalYears)
          .Select(x => x.ToArray())
          .ToProperty(this, x => x.FiscalYears)
          .DisposeWith(_disposables);


            this.WhenAnyValue(x => x.FiscalYears)
                .WhereNotNull()
                .Where(x => x.Any())
                .Subscribe(x =>
                {
                    var fiscalYearFid = (int)baseReportOptions.Options[fiscalYearFidPropertyName];
                    // An id of -1 is left alone. Any other id missing from the new list, such as 7
                    // when only 5 and 6 exist, becomes the current fiscal year id.
                    if (fiscalYearFid != -1 && !FiscalYears.Any(a => a.Id == fiscalYearFid))
                        baseReportOptions.Options[fiscalYearFidPropertyName] = Context.CurrentFiscalYear.Id;
                })
                .DisposeWith(_disposables);

            // The first budget load happens only when IsRuntimeMode is true. Otherwise budgets
            // load on the next fiscal year change.
            if (ServiceProviderSettings.IsRuntimeMode)
                RefreshBudgetsCommand.Execute().Subscribe().DisposeWith(_disposables);
        }
    }
}

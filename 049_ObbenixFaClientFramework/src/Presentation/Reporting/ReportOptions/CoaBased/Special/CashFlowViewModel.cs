/*
 * Options for the cash-flow report, where the user picks a cash-flow formula tree and a date range
 * with a previous-year comparison. An initial command loads the formulas, and Formulas exposes the
 * loaded list. Formulas stays null until the command produces a value. The cfTreeFID option and
 * CurrentFormula are kept in step by two subscriptions. Unlike the partner filter, the -1 default
 * has no matching entry, so it is replaced by the first formula's id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;

public class CashFlowViewModel : BaseCoaReportOptionsViewModel
{
    IFormulaService _formulaService => this.GetRequiredService<IFormulaService>();
    /// <summary>
    /// This holds the last list returned by RefreshFormulasCommand.
    /// </summary>
    private readonly ObservableAsPropertyHelper<IReadOnlyList<Formula>> _formulas;
    public IReadOnlyList<Formula> Formulas => _formulas.Value;
    [Reactive] private Formula CurrentFormula { get; set; }

    private ReactiveCommand<Unit, IReadOnlyList<Formula>> RefreshFormulasCommand { get; }
    public override DataViewType DataViewType => DataViewType.CashFlow;

    public DateRangeViewModel DateRange { get; }

    public CashFlowViewModel()
    {
        Options["additionalTitle"] = string.Empty;
        // The -1 means no tree has been chosen yet, and it is overwritten once the formulas
        // arrive.
        Options["cfTreeFID"] = -1;
        
        DateRange = new DateRangeWithPreviousYearViewModel(this, dateFromKey: "dateFrom", dateUntilKey: "dateUntil",
            previousDateFromKey: "prevDateFrom", previousDateUntilKey: "prevDateUntil");

        RefreshFormulasCommand = ReactiveCommand.CreateFromTask(RefreshCashFlowFormulas)
            .HandleExceptions(this);
        
        _formulas = RefreshFormulasCommand.ToProperty(this, x => x.Formulas)
            .DisposeWith(_disposables);

        Options.WhenAnyValue<int>("cfTreeFID")
            .Where(_ => Formulas != null && Formulas.Any())
            .Select(id => Formulas.SingleOrDefault(x => x.Id == id) ?? Formulas.FirstOrDefault())
            .Subscribe(x => CurrentFormula = x).DisposeWith(_disposables);
        
        this.WhenAnyValue(x => x.Formulas)
            .WhereNotNull()
            .Where(x => x.Any()).Subscribe(x =>
            {
                // Example: if the loaded formulas are [F(7), F(9)] and cfTreeFID is still -1, the
                // option becomes 7 and CurrentFormula becomes F(7). If the user had already set
                // the option, it is kept.
                if ((int)Options["cfTreeFID"] == -1)
                    Options["cfTreeFID"] = x.FirstOrDefault()?.Id  ?? -1;

                // Writing cfTreeFID above also passes through the option stream. This line only
                // fills CurrentFormula if it is still null at this point.
                CurrentFormula ??= Formulas.SingleOrDefault(a => a.Id == (int)Options["cfTreeFID"]) ?? Formulas.FirstOrDefault();
                
            }).DisposeWith(_disposables);
        
        this.ExecInitCommand(RefreshFormulasCommand).DisposeWith(_disposables);
    }
    
    private async Task<IReadOnlyList<Formula>> RefreshCashFlowFormulas()
    {
        // The view model's CancellationToken is passed through so that the load can be cancelled.
        return await _formulaService.GetCashFlowFormulas(CancellationToken);
    }
    
    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
    {
        var options = base.OnCreateStaticHotOptions();
        return [.. options, new PeriodHotOptionViewModel(this, DateRange)];
    }
}

/*
 * Builds the options for a financial ratio report. On creation it loads the financial ratio
 * formulas from the formula service, exposes them as Formulas and keeps the chosen formula id in
 * Options under "frTreeFID". One observer maps changes of that id to CurrentFormula. Another runs
 * when the list arrives: it replaces the -1 placeholder id with the first formula's id and fills
 * an empty selection. A date range that includes the previous year is created first and later
 * shared with the period hot option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;

public class FinancialRatioViewModel : BaseCoaReportOptionsViewModel
{
    private readonly ObservableAsPropertyHelper<IReadOnlyList<Formula>> _formulas;

    [Reactive] private Formula? CurrentFormula { get; set; }
    private IFormulaService _formulaService => this.GetRequiredService<IFormulaService>();

    private ReactiveCommand<Unit, IReadOnlyList<Formula>> RefreshFormulasCommand { get; }

    public IReadOnlyList<Formula>? Formulas => _formulas.Value;

    public override DataViewType DataViewType => DataViewType.FRTreeView;

    public DateRangeViewModel DateRange { get; }

    public FinancialRatioViewModel()
    {
        DateRange = new DateRangeWithPreviousYearViewModel(this);

        // -1 means no formula is chosen yet. Unlike the depreciation list, no -1 entry is added to
        // the loaded formulas, so the id is replaced once they load.
        Options["frTreeFID"] = -1;

        RefreshFormulasCommand = ReactiveCommand.CreateFromTask(async () => await _formulaService.GetFinancialRatioFormulas(CancellationToken))
            .HandleExceptions(this, true, true);

        _formulas = RefreshFormulasCommand
            .ToProperty(this, x => x.Formulas, false)
            .DisposeWith(_disposables);

        // Waits until formulas are loaded. An unknown id falls back to the first formula, and
        // duplicate ids make SingleOrDefault throw.
        Options.WhenAnyValue<int>("frTreeFID", false)
            .Where(_ => Formulas?.Any() == true)
            .Select(id => Formulas!.SingleOrDefault(x => x.Id == id) ?? Formulas!.FirstOrDefault())
            .Subscribe(x => CurrentFormula = x)
            .DisposeWith(_disposables);

        this.WhenAnyValue(x => x.Formulas)
            .WhereNotNull()
            .Where(x => x.Any())
            .Subscribe(x =>
            {
                // Example: with formulas 12 and 15 loaded and the id still -1, the option becomes
                // 12. An id other than -1, even one not in the list, is left unchanged.
                if ((int)Options["frTreeFID"] == -1)
                    Options["frTreeFID"] = x.FirstOrDefault()?.Id ?? -1;

                // Keeps an existing selection across later refreshes.
                if (CurrentFormula is null)
                    CurrentFormula = Formulas!.SingleOrDefault(a => a.Id == (int)Options["frTreeFID"])
                                  ?? Formulas!.FirstOrDefault();
            })
            .DisposeWith(_disposables);

        this.ExecInitCommand(RefreshFormulasCommand).DisposeWith(_disposables);
    }

    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
    {
        var baseOptions = base.OnCreateStaticHotOptions();
        // The period option comes after all inherited static hot options and edits the same
        // DateRange instance created in the constructor.
        return [..baseOptions, new PeriodHotOptionViewModel(this, DateRange)];
    }
}

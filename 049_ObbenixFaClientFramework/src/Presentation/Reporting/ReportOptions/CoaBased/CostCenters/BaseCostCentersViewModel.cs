/*
 * Base for cost-center report options. It builds the date range from the subclass and, unless a
 * subclass turns LoadCostCenters off, runs a command that fetches cost centers from
 * ICostCenterService. The result is exposed as CostCenters with a leading "no cost center" entry.
 * It also adds fixed common option defaults and a period hot option bound to DateRange.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;

public abstract class BaseCostCentersViewModel : CoaReportOptionsViewModel, IBaseCostCentersViewModel
{
    /// <summary>
    /// Backs CostCenters, which keeps its default value until the refresh command first yields a
    /// list.
    /// </summary>
    private readonly ReactiveUI.ObservableAsPropertyHelper<IReadOnlyList<CostCenter>> _costCenters;

    protected abstract DateRangeViewModel OnCreateDateRange();

    // Commands
    private ReactiveCommand<Unit, IReadOnlyList<CostCenter>> RefreshCostCentersCommand { get; }

    // Properties
    public IReadOnlyList<CostCenter> CostCenters => _costCenters.Value;
    protected virtual bool LoadCostCenters => true;

    // Controls
    public DateRangeViewModel DateRange { get; }

    ViewModelBase IBaseCostCentersViewModel.ViewModel => this;

    // Constructor
    public BaseCostCentersViewModel()
    {
        // OnCreateDateRange and LoadCostCenters are virtual calls made from this constructor, so
        // an override runs before the subclass constructor body and must not rely on state that
        // body sets.
        DateRange = OnCreateDateRange();

        RefreshCostCentersCommand = ReactiveCommand.CreateFromTask(() =>
        {
            return this.GetRequiredService<ICostCenterService>().GetWithoutMethod(true, CancellationToken);
        })
        .HandleExceptions(this);

        // Each fetched list gets a CostCenter with id -1 and the localized no-cost-center label
        // put first, so three fetched centers become four entries with -1 at index 0.
        _costCenters = RefreshCostCentersCommand
            .Select(x => x.Prepend(new CostCenter(-1, string.Empty, ReportingLocalization.No_costcenter, "", false)).ToList().AsReadOnly())
            .ToProperty(this, x => x.CostCenters)
            .DisposeWith(_disposables);

        // When a subclass returns false, nothing is fetched at startup and CostCenters stays at
        // its default.
        if (LoadCostCenters)
        {
            ExecInitCommand(RefreshCostCentersCommand)
                .DisposeWith(_disposables);
        }
    }

    // Options
    protected override IEnumerable<CommonOption> BuildCommonOptions() => base.BuildCommonOptions().Concat(new[]
    {
        SetCommonOption(CommonOption.inclZeroGroup, true),
        SetCommonOption(CommonOption.inclZeroCounterResult, true),
        SetCommonOption(CommonOption.inclZeroAccount, false),
        SetCommonOption(CommonOption.inclEmptyItem, false),
        SetCommonOption(CommonOption.showAccountCode, false),
    });

    // HotOptions
    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions() =>
    [
        .. base.OnCreateStaticHotOptions(),
        new HotOptions.Options.Periods.PeriodHotOptionViewModel(this, DateRange)
    ];
}

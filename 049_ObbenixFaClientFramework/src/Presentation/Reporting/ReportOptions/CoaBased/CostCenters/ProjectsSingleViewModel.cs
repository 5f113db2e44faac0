/*
 * Options for a report on one project, stored in "costCenter1", over a plain date range. At
 * initialization it loads all projects into Projects. Two subscriptions make sure that, once
 * projects exist, a costCenter1 value of -1 is replaced by the first project's id. It adds the
 * same zero and empty defaults and period hot option as the balance sheet options.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;
using ReactiveUI;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;

public class ProjectsSingleViewModel : CoaReportOptionsViewModel
{
    /// <summary>
    /// Stays null until the refresh command first produces a result.
    /// </summary>
    private readonly ObservableAsPropertyHelper<IReadOnlyList<Project>?> _projects;
    public IReadOnlyList<Project>? Projects => _projects.Value;

    #region commands

    private ReactiveCommand<Unit, IReadOnlyList<Project>?> RefreshProjectsCommand { get; }

    #endregion


    public DateRangeViewModel DateRange { get; }

    public ProjectsSingleViewModel()
    {
        DateRange = new DateRangeViewModel(this, "dateFrom", "dateUntil");
        // -1 marks "no project chosen" and is replaced automatically once projects are loaded.
        Options["costCenter1"] = -1;

        RefreshProjectsCommand = ReactiveCommand
            .CreateFromTask(() => this.GetRequiredService<IProjectService>().GetAll(CancellationToken))
            .HandleExceptions(this);

        // Each command result is copied into a list and published as Projects.
        _projects = RefreshProjectsCommand
            .Select(x => x.ToList())
            .ToProperty(this, x => x.Projects)
            .DisposeWith(_disposables);

        // Handles projects arriving after the option was already -1. Example: loaded ids [5, 8]
        // with costCenter1 at -1 set it to 5. A prior choice other than -1 is left alone.
        this.WhenAnyValue(x => x.Projects)
            .WhereNotNull()
            .Where(x => x.Count > 0 && (int)Options["costCenter1"] == -1)
            .Subscribe(x => Options["costCenter1"] = x[0].Id)
            .DisposeWith(_disposables);

        // Handles the option being reset to -1 after projects are loaded, so -1 does not stay
        // while a project is available.
        this.WhenAnyValue<int>("costCenter1")
            .Where(id => id == -1)
            .Where(_ => Projects?.Count > 0)
            .Subscribe(_ => Options["costCenter1"] = Projects![0].Id)
            .DisposeWith(_disposables);

        // Runs the project load as part of initialization. Its result feeds Projects, which
        // triggers the default selection above.
        ExecInitCommand(RefreshProjectsCommand)
            .DisposeWith(_disposables);
    }

    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        // These are the same defaults as the balance sheet options: zero groups and counter
        // results included, zero accounts, empty items and account codes excluded.
        return base.BuildCommonOptions()
            .Concat(
            [
                SetCommonOption(CommonOption.inclZeroGroup, true),
                SetCommonOption(CommonOption.inclZeroCounterResult, true),
                SetCommonOption(CommonOption.inclZeroAccount, false),
                SetCommonOption(CommonOption.inclEmptyItem, false),
                SetCommonOption(CommonOption.showAccountCode, false)
            ]);
    }

    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
    {
        // The period hot option edits DateRange, which is created here and not through a subclass
        // hook.
        return [..base.OnCreateStaticHotOptions(), new PeriodHotOptionViewModel(this, DateRange)];
    }
}

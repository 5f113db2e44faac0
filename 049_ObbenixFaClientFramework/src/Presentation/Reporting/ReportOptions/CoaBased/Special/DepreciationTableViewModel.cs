/*
 * Builds the options for a depreciation table report. On creation it loads all depreciations from
 * the depreciation service, puts an extra entry with id -1 at the front and exposes the result as
 * Depreciations. The selected id is kept in Options under "depreciationFID". Two observers keep
 * CurrentDepreciation in step with that id: one reacts when the id changes and the other when the
 * list arrives. Common options also get isPlaned set to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;

public class DepreciationTableViewModel : BaseReportOptionsViewModel
{
    private readonly ObservableAsPropertyHelper<IReadOnlyList<Depreciation>> _depreciations;

    [Reactive] private Depreciation? CurrentDepreciation { get; set; }

    private IDepreciationService _depreciationService => this.GetRequiredService<IDepreciationService>();

    public IReadOnlyList<Depreciation>? Depreciations => _depreciations.Value;

    private ReactiveCommand<Unit, IReadOnlyList<Depreciation>> RefreshDepreciationsCommand { get; }

    public DepreciationTableViewModel()
    {
        // -1 is the id of the entry placed at the front of the loaded list, so by default that
        // entry is selected.
        Options["depreciationFID"] = -1;
        Options["additionalTitle"] = string.Empty;

        RefreshDepreciationsCommand = ReactiveCommand.CreateFromTask(RefreshDepreciations)
            .HandleExceptions(this, true, true);

        // Each successful refresh yields a new list with the -1 entry first, so a loaded list is
        // never empty even when the service returns nothing.
        _depreciations = RefreshDepreciationsCommand
            .Select(x => x.Prepend(new Depreciation(-1, ReportingLocalization.All_depreciation, 0)).ToList())
            .ToProperty(this, x => x.Depreciations, false)
            .DisposeWith(_disposables);

        // Skipped until the list has items. An id not in the list, say 7 when only -1 and 3 exist,
        // falls back to the first entry, the -1 one. SingleOrDefault throws if two entries share
        // the id.
        Options.WhenAnyValue<int>("depreciationFID", false)
            .Where(_ => Depreciations?.Any() == true)
            .Select(id => Depreciations!.SingleOrDefault(x => x.Id == id) ?? Depreciations!.FirstOrDefault())
            .Subscribe(x => CurrentDepreciation = x!)
            .DisposeWith(_disposables);

        this.WhenAnyValue(x => x.Depreciations)
            .WhereNotNull()
            .Where(x => x.Any())
            .Subscribe(x =>
            {
                // Only fills an empty selection, so a later refresh keeps the current choice.
                if (CurrentDepreciation is null)
                    CurrentDepreciation = Depreciations!.SingleOrDefault(a => a.Id == (int)Options["depreciationFID"])
                                       ?? Depreciations!.FirstOrDefault();
            })
            .DisposeWith(_disposables);

        // Runs the load once at start so the list and the selection get filled.
        this.ExecInitCommand(RefreshDepreciationsCommand).DisposeWith(_disposables);
    }

    protected override IEnumerable<Base.Common.CommonOption> BuildCommonOptions()
    {
        // Appends isPlaned with the value true after the inherited common options.
        return base.BuildCommonOptions().Append(SetCommonOption(Base.Common.CommonOption.isPlaned, true));
    }

    private async Task<IReadOnlyList<Depreciation>> RefreshDepreciations()
    {
        return await _depreciationService.GetAll(CancellationToken);
    }
}

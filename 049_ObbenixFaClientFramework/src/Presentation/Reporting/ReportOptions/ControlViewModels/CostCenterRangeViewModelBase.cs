/*
 * Holds a from/to cost-center code range for report options and checks that the range is in order.
 * The selectable cost centers are loaded through ICostCenterService as one of the parent view
 * model's init commands. They are then shown with an extra "all" entry at the top. Once the parent
 * is activated, picking a From code also fills an empty To code.
 */
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

public class CostCenterRangeViewModelBase : ValidationViewModel
{
    private readonly ObservableAsPropertyHelper<IReadOnlyList<CostCenter>> _costCenters;
    public IReadOnlyList<CostCenter> CostCenters => _costCenters.Value;
    public ReactiveCommand<Unit, Unit> ResetView { get; }
    public ValidationViewModel Validation { get; }

    [Reactive]
    public string CostCenterCodeFrom { get; set; }

    [Reactive]
    public string CostCenterCodeTo { get; set; }

    public CostCenterRangeViewModelBase(InitializedViewModel parentModel)
    {
        CostCenterCodeFrom = string.Empty;
        CostCenterCodeTo = string.Empty;

        Validation = new(ReportingLocalization.CostCenterToShouldBeMoreThanFrom,
            this.WhenAnyValue(x => x.CostCenterCodeFrom, x => x.CostCenterCodeTo)
                .Select(x => CostCenterCodeTo == string.Empty || string.CompareOrdinal(CostCenterCodeFrom, CostCenterCodeTo) <= 0));

        ResetView = ReactiveCommand.Create(() =>
        {
            CostCenterCodeFrom = string.Empty;
            CostCenterCodeTo = string.Empty;
        });

        var CostCenterCommand = ReactiveCommand.CreateFromTask(() => this.GetRequiredService<ICostCenterService>().GetWithoutMethod(false, CancellationToken)).HandleExceptions(this);

        _costCenters = CostCenterCommand.Select(x =>
        {
            // The leading entry has id -1 and an empty code, which matches the empty default of
            // both range properties.
            return x.Prepend(new CostCenter(-1, string.Empty, ReportingLocalization.All_cost_centers, ReportingLocalization.All_cost_centers, false)).ToList().AsReadOnly();
        })
        .ToProperty(this, x => x.CostCenters);

        // The fetch runs as part of the parent's initialization, not in this constructor.
        parentModel.ExecInitCommand(CostCenterCommand).DisposeWith(Disposables);

        parentModel.WhenAnyValue(x => x.IsModelActivated).Subscribe(isActivated =>
        {
            if (isActivated)
            {
                this.WhenAnyValue(x => x.CostCenterCodeFrom).Subscribe(x =>
                {
                    // Only a non-blank From is copied, and only while To is null or empty, so a To
                    // value the user has already set is kept.
                    if (string.IsNullOrEmpty(CostCenterCodeTo) && !string.IsNullOrWhiteSpace(x))
                    {
                        CostCenterCodeTo = x;
                    }
                })
                .DisposeWith(Disposables);
            }
        })
        .DisposeWith(Disposables);
    }
}

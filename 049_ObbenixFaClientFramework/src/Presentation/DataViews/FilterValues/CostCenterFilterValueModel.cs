/*
 * Range filter over cost centers. When the view activates it fetches the list from
 * ICostCenterService and exposes it as CostCenters for the editor to choose from.
 */
using System.Reactive;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

public class CostCenterFilterValueModel : RangeFilterValueViewModel
{
    private readonly ObservableAsPropertyHelper<IReadOnlyList<CostCenter>> _costCenters;

    public CostCenterFilterValueModel(DataViewField field)
        : base(field)
    {
        GetCostCenters = ReactiveCommand.CreateFromTask(
            (CancellationToken ct) =>
                {
                    return CostCenterService.GetAll(false, ct);
                });

        // No initial value is given, so CostCenters holds null until the first fetch completes.
        // Unlike the account filter, nothing here sets Initialized.
        _costCenters = GetCostCenters.ToProperty(this, x => x.CostCenters);
    }

    /// <summary>
    /// Resolved from the service provider on each access rather than cached.
    /// </summary>
    private ICostCenterService CostCenterService => this.GetRequiredService<ICostCenterService>();

    public IReadOnlyList<CostCenter> CostCenters => _costCenters.Value;

    private ReactiveCommand<Unit, IReadOnlyList<CostCenter>> GetCostCenters { get; }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        this.ExecInitCommand(GetCostCenters)
            .DisposeWith(disposables);

        base.OnWhenActivated(disposables);
    }
}

/*
 * Supplies the cost-center picker to the generic selection view model. It names the option keys
 * for the chosen ids and the "all" flag, and a loader that fetches cost centers and maps each to a
 * selectable item. CostCenterItem raises SelectedChanged only on a real change, and the base view
 * model listens to that event.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Common.ItemsSelection;

public class CostCenterSelectionViewModel : ItemsSelectionBaseViewModel<CostCenterItem, int>
{
    protected override string ItemsIdPropertyName => "costCenterFIDs";
    protected override string AllItemsPropertyName => "allCostCenters";

    public CostCenterSelectionViewModel(BaseReportOptionsViewModel parentModel) : base(parentModel, GetItems)
    {
    }

    private static async Task<System.Collections.Generic.IEnumerable<CostCenterItem>> GetItems(CancellationToken cancellationToken)
    {
        // The service is resolved from the provider on every load. ToArray materializes the mapped
        // items once, so the base view model attaches handlers to the same instances it stores.
        return (await DI.ServiceProviderExtentions.GetRequiredService<ICostCenterService>().GetWithoutMethod(true, cancellationToken)).Select(CostCenterItem.Map).ToArray();
    }
}


public class CostCenterItem : ISelectableItem<int>
{
    private bool? _selected;

    public static CostCenterItem Map(FCA.CostCenter cc)
    {
        return new CostCenterItem(cc.Id, cc.Code, cc.Name);
    }

    public CostCenterItem(int costCenterId, string code, string name)
    {
        ItemId = costCenterId;
        Code = code;
        Name = name;
    }

    public string Code { get; }
    public string Name { get; }

    public int ItemId { get; }

    public bool? Selected
    {
        get => _selected;
        set
        {
            // Setting an equal value returns early, so no SelectedChanged fires and no selection
            // recompute is queued.
            if (_selected == value)
                return;

            _selected = value;
            SelectedChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }
    /// <summary>
    /// Example: code "100" and name "Sales" display as "100 - Sales".
    /// </summary>
    public string DisplayName => $"{Code} - {Name}";

    public event System.EventHandler? SelectedChanged;
}

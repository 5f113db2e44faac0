/*
 * Loads a tenant's cost centers from the legacy service, either as a flat list or as a recursively
 * mapped tree.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Services;

internal class CostCenterService : ICostCenterService
{
    private readonly ILegacyCostCenterService _costCenterService;

    public CostCenterService(
        ILegacyCostCenterService costCenterService)
    {
        _costCenterService = costCenterService;
    }

    public async Task<CostCenterInfo> GetAll(System.Guid tenantId, CancellationToken cancellationToken)
    {
        var list = await _costCenterService.GetCostCenters(tenantId, cancellationToken);
        // The flat legacy list supplies only id, name and comment, so Code is set to an empty
        // string, GroupId to 0 and Children to an empty list.
        return new CostCenterInfo(list.Select(x => new CostCenter(x.Id, "", x.Name, x.Comment, 0, [])).ToList());
    }

    public async Task<CostCenterInfo> GetTree(System.Guid tenantId, CancellationToken cancellationToken)
    {
        var tree = await _costCenterService.GetCostCenterTree(tenantId, cancellationToken);
        return new CostCenterInfo(tree.Select(MapItem).ToList());
    }

    /// <summary>
    /// Maps the children of every level eagerly, so each node needs a non-null Children list.
    /// </summary>
    private static CostCenter MapItem(LegacyCostCenterTreeItemDto item)
    {
        return new CostCenter(
            item.Id,
            item.Code,
            item.Name,
            item.Comment,
            item.GroupId,
            [.. item.Children.Select(MapItem)]);
    }
}

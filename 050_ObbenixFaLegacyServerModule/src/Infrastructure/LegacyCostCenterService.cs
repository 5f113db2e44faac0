/*
 * Provides a tenant's cost centers either as a flat list or as a tree. GetCostCenterTree receives
 * the items as a flat list, groups them by their parent GroupId in a lookup, and then builds the
 * tree from the root group downward with the recursive MapTreeItem.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.CostCenters;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyCostCenterService : ILegacyCostCenterService
{
    private readonly ILegacyServerModule _legacyServerModule;

    public LegacyCostCenterService(ILegacyServerModule legacyServerModule)
    {
        _legacyServerModule = legacyServerModule;
    }

    public async Task<IReadOnlyList<LegacyCostCenterDto>> GetCostCenters(Guid tenantId, CancellationToken cancellationToken)
    {
        var centers = await _legacyServerModule.Send(new GetCostCentersQuery(tenantId), cancellationToken);

        return centers.Select(x => new LegacyCostCenterDto(x.Id, x.Name, x.Comment)).ToList();
    }

    public async Task<IReadOnlyList<LegacyCostCenterTreeItemDto>> GetCostCenterTree(Guid tenantId, CancellationToken cancellationToken)
    {
        var query = new GetCostCenterTreeQuery(tenantId);
        var domainTree = await _legacyServerModule.Send(query, cancellationToken);

        // A lookup returns an empty sequence for a missing key, so leaf items get empty child
        // lists instead of causing an error.
        var childrenByGroupId = domainTree.ToLookup(x => x.GroupId);

        // Items with GroupId 0 are the roots; an item whose parent chain never reaches group 0
        // does not appear in the result.
        return childrenByGroupId[0]
            .Select(x => MapTreeItem(x, childrenByGroupId))
            .ToList();
    }

    private static LegacyCostCenterTreeItemDto MapTreeItem(
        CostCenterItem item,
        ILookup<int, CostCenterItem> childrenByGroupId)
    {
        return new LegacyCostCenterTreeItemDto(
            item.Id, item.Code, item.Name, item.Comment, item.GroupId,
            childrenByGroupId[item.Id]
                .Select(child => MapTreeItem(child, childrenByGroupId))
                .ToList());
    }
}

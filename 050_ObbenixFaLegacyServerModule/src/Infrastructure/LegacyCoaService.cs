/*
 * Reads a tenant's charts of accounts through the injected module and converts them into contract
 * DTOs. GetCoas returns the flat list of charts together with the account areas. GetCoaTrees
 * fetches one chart's tree limited to the given areas and rebuilds it with MapTreeItem. Enum-typed
 * fields are cast to int, so the contract carries plain numbers instead of the module's enum
 * types.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyCoaService : ILegacyCoaService
{
    private readonly ILegacyServerModule _legacyServerModule;

    public LegacyCoaService(ILegacyServerModule legacyServerModule)
    {
        _legacyServerModule = legacyServerModule;
    }

    public async Task<LegacyCoaInfoDto> GetCoas(Guid tenantId, CancellationToken cancellationToken)
    {
        var result = await _legacyServerModule.Send(new GetAllCoasQuery(tenantId), cancellationToken);

        var coas = result.Coas.Select(x => new LegacyCoaDto(x.Id, x.Name, x.IsMaster)).ToList();

        var accountAreas = result.AccountAreas.Select(x => new LegacyAccountAreaDto(x.Id, x.Name, (int)x.Type)).ToList();

        return new LegacyCoaInfoDto(coas, accountAreas);
    }

    public async Task<IReadOnlyList<LegacyAccountAreaWithItemsDto>> GetCoaTrees(
        Guid tenantId, int coaId, IReadOnlyList<int> accountAreaIds, CancellationToken cancellationToken)
    {
        var response = await _legacyServerModule.Send(new GetCoaTreeQuery(tenantId, coaId, accountAreaIds), cancellationToken);

        return response.AccountAreas.Select(area => new LegacyAccountAreaWithItemsDto(
            area.Id, area.Name, (int)area.Type, area.Items.Select(MapTreeItem).ToList())).ToList();
    }

    /// <summary>
    /// Maps a tree node and then recurses into its children depth-first, so the recursion depth
    /// equals the depth of the tree. Counter details are copied as the target item id plus the
    /// operation cast to an integer, without resolving the item that id refers to.
    /// </summary>
    private static LegacyCoaTreeItemDto MapTreeItem(CoaTreeItemDto item)
    {
        return new LegacyCoaTreeItemDto(
            item.Id, item.Code, item.Name, (int)item.Type, item.IsInactive, item.AccountId,
            item.IsCredit, item.IsExpanded,
            item.Children.Select(MapTreeItem).ToList(),
            item.CounterDetails.Select(c => new LegacyCoaCounterDetailDto(c.CoaTreeItemId, (int)c.Operation)).ToList());
    }
}

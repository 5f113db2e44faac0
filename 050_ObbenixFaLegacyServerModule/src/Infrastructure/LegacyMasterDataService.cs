/*
 * Collects a tenant's master data with one query through the injected module and reshapes it into
 * a single contract DTO. The DTO holds cost centers with their project flag, the party numbers,
 * and pairs that link an account code to a chart tree item code.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyMasterDataService : ILegacyMasterDataService
{
    private readonly ILegacyServerModule _legacyServerModule;

    public LegacyMasterDataService(ILegacyServerModule legacyServerModule)
    {
        _legacyServerModule = legacyServerModule;
    }

    public async Task<LegacyMasterDataDto> GetTenantMasterData(Guid tenantId, CancellationToken cancellationToken)
    {
        var result = await _legacyServerModule.Send(new GetTenantMasterDataQuery(tenantId), cancellationToken);

        var costCenters = result.CostCenters
            .Select(cc => new LegacyMasterCostCenterDto(cc.Id, cc.Code, cc.IsProject))
            .ToList();

        var accountCoaItems = result.AccountCoaItems
            .Select(a => new LegacyMasterAccountCoaItemDto(a.AccountCode, a.CoaTreeItemCode))
            .ToList();

        // Unlike the other two collections, PartyNumbers is passed on without a projection.
        return new LegacyMasterDataDto(costCenters, result.PartyNumbers, accountCoaItems);
    }
}

/*
 * Looks up a tenant's parties by id through the injected module and maps each one to a contract
 * DTO carrying its name, numbers and notes.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using static Obbenix.Fa.LegacyServer.Module.Application.Features.Gl.PartiesSourceService;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyPartyService : ILegacyPartyService
{
    private readonly ILegacyServerModule _legacyServerModule;

    public LegacyPartyService(ILegacyServerModule legacyServerModule)
    {
        _legacyServerModule = legacyServerModule;
    }

    public async Task<IReadOnlyList<LegacyPartyDto>> GetPartiesByIds(
        Guid tenantId,
        IReadOnlyCollection<int> partyIds,
        CancellationToken cancellationToken)
    {
        // An empty id collection returns an empty list at once, so no query is sent.
        if (partyIds.Count == 0)
        {
            return [];
        }

        var query = new GetPartiesByIdsQuery(tenantId, partyIds);
        var parties = await _legacyServerModule.Send(query, cancellationToken);

        return parties.Select(p => new LegacyPartyDto(
            p.PartyId, p.Name, p.Number, p.ShortName, p.FreeNumber, p.Notes)).ToList();
    }
}

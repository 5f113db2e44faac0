/*
 * Exposes a tenant's accounts to callers outside the module by sending one all-accounts query
 * through the injected module and projecting each returned item into a contract DTO. Both methods
 * issue the same query and differ only in how many fields they copy, so neither depends on any
 * state beyond the injected module.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Accounts;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyAccountService : ILegacyAccountService
{
    private readonly ILegacyServerModule _legacyServerModule;

    public LegacyAccountService(ILegacyServerModule legacyServerModule)
    {
        _legacyServerModule = legacyServerModule;
    }

    public async Task<IReadOnlyList<LegacyAccountDto>> GetAccounts(
        Guid tenantId,
        CancellationToken cancellationToken)
    {
        var domainAccounts = await _legacyServerModule.Send(new GetAllAccountsQuery(tenantId), cancellationToken);

        return domainAccounts.Select(x => new LegacyAccountDto(
            x.Id, x.Code, x.Name, x.Type, x.RequiredVatId, x.CurrencyCode)).ToList();
    }

    /// <summary>
    /// Unlike GetAccounts, this also copies the inactive flag, the required VAT code and both
    /// starting-balance fields; the projection is materialised with ToList, so the query result is
    /// enumerated once.
    /// </summary>
    public async Task<IReadOnlyList<LegacyAccountDetailsDto>> GetAccountsWithBalances(
        Guid tenantId,
        CancellationToken cancellationToken)
    {
        var domainAccounts = await _legacyServerModule.Send(new GetAllAccountsQuery(tenantId), cancellationToken);

        return domainAccounts.Select(x => new LegacyAccountDetailsDto(
            x.Id, x.Code, x.Name, x.Type, x.IsInactive, x.RequiredVatId, x.RequiredVatCode,
            x.StartingBalance, x.StartingBalanceFC, x.CurrencyCode)).ToList();
    }
}

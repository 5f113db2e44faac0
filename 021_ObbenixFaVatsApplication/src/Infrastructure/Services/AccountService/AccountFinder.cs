/*
 * Loads a tenant's accounts from the legacy account service and maps each DTO to a domain Account,
 * converting type and currency code through AccountType.Of and Currency.Of.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Services.AccountService;

internal class AccountFinder : IAccountFinder
{
    private readonly ILegacyAccountService legacyAccountService;

    public AccountFinder(ILegacyAccountService accountService)
    {
        legacyAccountService = accountService;
    }

    public async Task<IReadOnlyList<Account>> GetAccounts(Guid tenantId, CancellationToken cancellationToken)
    {
        IEnumerable<LegacyAccountDto> dtos = await legacyAccountService.GetAccounts(tenantId, cancellationToken);
        // ToList runs the mapping once, so callers get a fixed list.
        return dtos.Select(x => new Account(x.Id, x.Code, x.Name, AccountType.Of(x.Type), x.RequiredVatId, Currency.Of(x.CurrencyCode))).ToList();
    }
}

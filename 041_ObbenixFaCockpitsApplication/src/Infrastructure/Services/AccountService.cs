/*
 * Turns the legacy account lookup for one tenant into the application's account model.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Services;

internal class AccountService : IAccountService
{
    private readonly ILegacyAccountService _accountService;

    public AccountService(
        ILegacyAccountService accountService)
    {
        _accountService = accountService;
    }

    public async Task<AccountInfo> GetAll(System.Guid tenantId, CancellationToken cancellationToken)
    {
        var accounts = await _accountService.GetAccountsWithBalances(tenantId, cancellationToken);
        // Builds the list in a single pass; both starting balances are cast from decimal to
        // double, so amounts beyond double's precision are rounded.
        return new AccountInfo(accounts.Select(x => new Account(x.Id, x.Code, x.Name, x.Type, x.IsInactive, x.RequiredVatId, x.RequiredVatCode, (double)x.StartingBalance, (double)x.StartingBalanceFc)).ToList());
    }
}

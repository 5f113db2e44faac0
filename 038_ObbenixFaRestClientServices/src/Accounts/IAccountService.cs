/*
 * Declares the contracts for listing all accounts and all reminder levels; only the accounts call
 * defaults its cancellation token.
 */
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Accounts;

public interface IAccountsService
{
    Task<IReadOnlyList<AccountDto>> GetAll(CancellationToken cancellationToken = default);
}

public interface IReminderLevelsService
{
    Task<IReadOnlyList<int>> GetAll(CancellationToken cancellationToken);
}

/*
 * Fetches the full account list with one GET through the shared RestApiClient on the
 * Legacy.Gl.AllAccounts route.
 */
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Accounts;

public class AccountsService : IAccountsService
{
    private readonly RestApiClient _restClient;

    /// <summary>
    /// The constructor is internal, so instances are created inside this assembly and handed an
    /// existing RestApiClient.
    /// </summary>
    internal AccountsService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<IReadOnlyList<AccountDto>> GetAll(CancellationToken cancellationToken)
    {
        return _restClient.GetAsync<IReadOnlyList<AccountDto>>(ObbenixRoutes.Legacy.Gl.AllAccounts.Client(), cancellationToken);
    }
}

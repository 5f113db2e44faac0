/*
 * Fetches all reminder levels as plain integers with one GET through the shared RestApiClient,
 * read into a read-only list.
 */
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Accounts;

public class ReminderLevelsService : IReminderLevelsService
{
    private readonly RestApiClient _restClient;

    internal ReminderLevelsService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    /// <summary>
    /// Unlike IAccountsService.GetAll, this token has no default, so every caller must pass one.
    /// </summary>
    public Task<IReadOnlyList<int>> GetAll(CancellationToken cancellationToken)
    {
        return _restClient.GetAsync<IReadOnlyList<int>>(ObbenixRoutes.Legacy.Gl.AllReminderLevels.Client(), cancellationToken);
    }
}

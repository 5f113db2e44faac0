namespace Obbenix.Fa.Rest.Client.Services.UserAccess;

public record CurrentUserPermissionsDto(string UserId, IReadOnlyCollection<string> Permissions);

/// <summary>
/// Reads which permissions the server grants to the user the RestApiClient is authenticated as.
/// </summary>
public class CurrentUserPermissionsService : ICurrentUserPermissionsService
{
    private readonly RestApiClient _restClient;

    internal CurrentUserPermissionsService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<CurrentUserPermissionsDto> GetCurrentUserPermissions(CancellationToken cancellationToken = default)
    {
        // This relative route is written inline rather than taken from ObbenixRoutes, so it must
        // be updated by hand if the path changes.
        return _restClient.GetAsync<CurrentUserPermissionsDto>("user-access/me/permissions", cancellationToken);
    }
}

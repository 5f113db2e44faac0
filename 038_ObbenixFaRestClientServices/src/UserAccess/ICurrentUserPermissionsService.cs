/*
 * Declares a single call that returns the current user's permissions.
 */
namespace Obbenix.Fa.Rest.Client.Services.UserAccess;

public interface ICurrentUserPermissionsService
{
    Task<CurrentUserPermissionsDto> GetCurrentUserPermissions(CancellationToken cancellationToken = default);
}

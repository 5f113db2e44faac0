/*
 * Exposes the current user's roles and whether they include the administrator role.
 */
namespace Obbenix.Fa.Rest.Client.Services.Authentication;

public interface ITokenService
{
    IReadOnlyList<string> GetRoles();
    bool IsAdministrator { get; }
}

/*
 * Implements ITokenService with fixed answers: the only role is Administrator and IsAdministrator
 * is always true, with no token read.
 */
namespace Obbenix.Fa.Rest.Client.Services.Authentication;

public class FakeTokenService : ITokenService
{
    public IReadOnlyList<string> GetRoles()
    {
        return new List<string> { Common.Const.Administrator };
    }

    public bool IsAdministrator => true;
}

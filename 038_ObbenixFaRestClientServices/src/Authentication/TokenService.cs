/*
 * Derives the user's roles from the JWT access token held in the RestApiClient's ApiContext,
 * decoding it locally on each call without contacting the server.
 */
using System.IdentityModel.Tokens.Jwt;

namespace Obbenix.Fa.Rest.Client.Services.Authentication;

public class TokenService : ITokenService
{
    private readonly RestApiClient _restApiClient;

    internal TokenService(RestApiClient restApiClient)
    {
        _restApiClient = restApiClient;
    }

    public IReadOnlyList<string> GetRoles()
    {
        var accessToken = _restApiClient.ApiContext.AccessToken;
        var tokenHandler = new JwtSecurityTokenHandler();
        // A null or malformed access token makes ReadJwtToken throw.
        var token = tokenHandler.ReadJwtToken(accessToken);
        // Only claims whose type is exactly "role" count; a token without any yields an empty
        // list.
        return token.Claims.Where(i => i.Type == "role").Select(i => i.Value).ToList();
    }

    /// <summary>
    /// The token is parsed again on each read, and role names are compared case-sensitively.
    /// </summary>
    public bool IsAdministrator => GetRoles().Any(i => i == Common.Const.Administrator);
}

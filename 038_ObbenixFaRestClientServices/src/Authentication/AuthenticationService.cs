/*
 * Requests an access token by posting the login and password to the "connect/token" endpoint and
 * wrapping the returned access_token string in a TokenDto.
 */
using Obbenix.Fa.Shared.Routes;
using System.Net.Http.Json;
using System.Text.Json;

namespace Obbenix.Fa.Rest.Client.Services.Authentication;

public class AuthenticationService
{
    RestApiClient _restClient;

    internal AuthenticationService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public async Task<TokenDto> GetToken(string login, string password, CancellationToken cancellationToken = default)
    {
        var result = await _restClient.PostWithResultAsync<UserLoginDto, JsonElement>(
            "connect/token",
            new UserLoginDto(login, password),
            cancellationToken);

        // GetProperty throws if the response has no access_token property; the null-forgiving
        // operator only silences the compiler's nullable warning.
        return new TokenDto(result.GetProperty("access_token").GetString()!);
    }
}

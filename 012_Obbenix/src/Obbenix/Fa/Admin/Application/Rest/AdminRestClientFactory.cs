/*
 * Builds REST service clients that let the admin UI call the finance API on localhost. Create
 * resolves the base address from configuration, attaches an HttpClient factory and can add a
 * token. ForCurrentUser passes the token held in the scoped AdminAuthState.
 */
using Microsoft.Extensions.Configuration;
using System.Net.Http;
using Obbenix.Fa.Admin.Application.Authentication;
using Obbenix.Fa.Rest.Client;

namespace Obbenix.Fa.Admin.Application.Rest;

public sealed class AdminRestClientFactory : IAdminRestClientFactory
{
    private readonly IConfiguration _configuration;
    private readonly AdminAuthState _authState;

    public AdminRestClientFactory(IConfiguration configuration, AdminAuthState authState)
    {
        _configuration = configuration;
        _authState = authState;
    }

    public ServiceBuilder Create(string? token = null)
    {
        var builder = ServiceBuilder.Create(GetLocalRestBaseAddress(), CancellationToken.None)
            .AddHttpClient(CreateHttpClient);

        // A null token skips WithToken, so ForCurrentUser returns an untokened builder whenever
        // AdminAuthState.Token is null.
        return token is null ? builder : builder.WithToken(token);
    }

    public ServiceBuilder ForCurrentUser()
    {
        return Create(_authState.Token);
    }

    private Uri GetLocalRestBaseAddress()
    {
        var port = _configuration["NORTENIX_PORT"];
        // Throws when the port is missing or blank, so no client gets a malformed address.
        if (string.IsNullOrWhiteSpace(port))
        {
            throw new InvalidOperationException("NORTENIX_PORT is not configured. The modules host must publish the REST port before the admin UI can call it.");
        }

        var scheme = _configuration.GetValue("NORTENIX_HTTPS", true) ? "https" : "http";
        return new Uri($"{scheme}://localhost:{port}/api/finance/v1/");
    }

    private static HttpClient CreateHttpClient()
    {
        return new HttpClient(new HttpClientHandler
        {
            ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator
        });
    }
}

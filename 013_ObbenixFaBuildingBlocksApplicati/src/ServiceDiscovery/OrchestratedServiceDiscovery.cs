/*
 * Resolves service URIs from IConfiguration instead of local settings. The only known name,
 * legacy-rest-api, is read from the configuration key services:<name>:http:0. Any other name
 * throws InvalidOperationException, and so does a missing or blank value.
 */
using Microsoft.Extensions.Configuration;

namespace Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;

public class OrchestratedServiceDiscovery : IServiceDiscovery
{
    private readonly IConfiguration _configuration;
    public OrchestratedServiceDiscovery(IConfiguration configuration)
    {
        _configuration = configuration;
    }
    public string? GetServiceUri(string serviceName)
    {
        return serviceName switch
        {
            "legacy-rest-api" => GetAspireHostedUrl(serviceName),
            _ => throw new InvalidOperationException($"Service '{serviceName}' is not known to the orchestrated service discovery.")
        };
    }

    private string GetAspireHostedUrl(string serviceName)
    {
        // For legacy-rest-api the key is services:legacy-rest-api:http:0, which is the first http
        // entry listed for that service.
        var endpoint = _configuration[$"services:{serviceName}:http:0"];
        if (string.IsNullOrWhiteSpace(endpoint))
            throw new InvalidOperationException($"Service '{serviceName}' endpoint not found in configuration.");
        return endpoint;
    }
}

/*
 * Builds the legacy REST API URL from a callback supplied through SetLegacyRestConfiguration,
 * which must be called before any lookup. The callback runs on every lookup, so later changes in
 * the values it returns show up in later URLs. Any other service name throws
 * InvalidOperationException.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;

public class LocalServiceDiscovery : IServiceDiscovery
{

    private const string localhost = "localhost";

    private Func<(string host, int port, bool useHttps)> _legacyRestConfiguration;

    public string? GetServiceUri(string serviceName)
    {
        return serviceName switch
        {
            "legacy-rest-api" => GetRestUrl(),
            _ => throw new InvalidOperationException($"Service '{serviceName}' is not known to the local service discovery.")
        };
    }

    private string GetRestUrl()
    {
        if (_legacyRestConfiguration is null)
            throw new Exception("Legacy Rest is not configured. Call SetLegacyRestConfiguration ");

        var (host, port, useHttps) = _legacyRestConfiguration();
        var protocol = useHttps ? "https" : "http";
        var effectiveHost = string.IsNullOrEmpty(host) || host == "*" ? localhost : host;
        return $"{protocol}://{effectiveHost}:{port}";
    }

    public void SetLegacyRestConfiguration(Func<(string host, int port, bool useHttps)> legacyRestConfiguration)
    {
        _legacyRestConfiguration = legacyRestConfiguration;
    }
}

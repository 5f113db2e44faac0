/*
 * Resolves a service name to its URI; the default member asks for the legacy REST API.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;

public interface IServiceDiscovery
{
    string GetServiceUri(string serviceName);
    public string? GetLegacyRestApiServerUrl() => GetServiceUri("legacy-rest-api");
}

/*
 * Service names for discovery, with one entry for the legacy REST API.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;

public static class ServiceNames
{
    public const string LegacyRestApi = "legacy-rest-api";
}

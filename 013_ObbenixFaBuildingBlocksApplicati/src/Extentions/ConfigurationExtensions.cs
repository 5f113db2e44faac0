/*
 * Returns the entries under ConnectionStrings, leaving out masterDb and blank values, as name and
 * connection-string pairs.
 */
using Microsoft.Extensions.Configuration;

namespace Obbenix.Fa.BuildingBlocks.Application.Extentions;

public record ConnectionStringInfo(string Name, string ConnectionString);

public static class ConfigurationExtensions
{
    public static IReadOnlyList<ConnectionStringInfo> GetAllTenantConnectionStrings(this IConfiguration configuration)
    {
        return configuration.GetSection("ConnectionStrings")
            .GetChildren()
            .Where(x => string.CompareOrdinal(x.Key, "masterDb")!=0)
            .Where(x=> !string.IsNullOrWhiteSpace(x.Value))
            .Select(x => new ConnectionStringInfo(x.Key, x.Value!))
            .DistinctBy(x => x.Name)
            .ToList();
    }
}

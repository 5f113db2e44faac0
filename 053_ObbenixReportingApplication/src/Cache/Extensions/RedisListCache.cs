using System.Reflection;

namespace Obbenix.Reporting.Application.Cache.Extensions;

/// <summary>
/// The cache key of a list: the endpoint, then each parameter as "_q_Name=Value" (null as "None",
/// an object by its own public properties), then "_culture-" and the culture.
/// </summary>
public class RedisListCache
{
    public string? Culture { get; set; }
    public string Endpoint { get; set; } = string.Empty;
    public IEnumerable<RedisListCacheParameters> Parameters { get; set; } = [];

    public bool IsCulture => !string.IsNullOrEmpty(Culture);

    public string GetKeyName =>
        $"{Endpoint}/{string.Concat(Parameters.Select(Format))}_culture-{Culture}";

    private static string Format(RedisListCacheParameters parameter) => parameter.Value switch
    {
        null => $"_q_{parameter.Name}=None",
        string or Guid or Enum or IFormattable or bool => $"_q_{parameter.Name}={parameter.Value}",
        var value => string.Concat(value.GetType()
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Select(p => Format(new RedisListCacheParameters { Name = p.Name, Value = p.GetValue(value) })))
    };
}

public class RedisListCacheParameters
{
    public string Name { get; set; } = string.Empty;
    public object? Value { get; set; }
}

public static class RedisCacheServiceExtensions
{
    /// <summary>
    /// Reads the entry under the key and turns its JSON back into T; a missing entry gives null.
    /// The key carries the culture already, so isCulture changes nothing in the reading.
    /// </summary>
    public static async Task<T?> GetAsync<T>(this IRedisCacheService cache, string key, bool isCulture)
    {
        var json = await cache.GetStringAsync(key);
        return string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json);
    }
}

using Microsoft.Extensions.Caching.Distributed;

namespace Obbenix.Reporting.Application.Cache;

/// <summary>
/// The cache of the attachments API, read by key.
/// </summary>
public interface IRedisCacheService
{
    Task<string?> GetStringAsync(string key);
}

/// <summary>
/// The cache on the host's distributed cache: Redis where the host registers it, else the
/// in-process memory cache that AddReporting registers.
/// </summary>
internal sealed class RedisCacheService(IDistributedCache cache) : IRedisCacheService
{
    public Task<string?> GetStringAsync(string key) => cache.GetStringAsync(key);
}

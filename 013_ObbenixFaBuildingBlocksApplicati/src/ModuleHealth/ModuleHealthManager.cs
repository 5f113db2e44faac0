/*
 * Tracks module health as category buckets of unhealthy keys and serves both health interfaces
 * from one shared concurrent state. A key in its bucket is unhealthy, and removing it restores
 * health. The module is healthy when every bucket is empty. Categories and keys are trimmed and
 * compared case-insensitively, and blank ones throw ArgumentException.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.ModuleHealth;

using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;

internal sealed class ModuleHealthManager : IModuleHealthManager, IModuleHealthProvider
{
    /// <summary>
    /// The outer key is the category, and each inner dictionary works as a set of unhealthy keys.
    /// The byte value carries no meaning.
    /// </summary>
    private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, byte>> _state =
        new(StringComparer.OrdinalIgnoreCase);

    private readonly ILogger _logger;

    public ModuleHealthManager(ILogger logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Buckets are never removed, so an emptied category still counts as healthy.
    /// </summary>
    public bool IsHealthy =>
        _state.All(kv => kv.Value.IsEmpty);

    public bool IsCategoryHealthy(string category)
    {
        // An untracked category is healthy, e.g. IsCategoryHealthy("DB") is true before any
        // SetUnhealthy("db", ...).
        return !_state.TryGetValue(NormalizeCategory(category), out var bucket) || bucket.IsEmpty;
    }

    public void SetUnhealthy(string category, string key)
    {
        var normalizedCategory = NormalizeCategory(category);
        var normalizedKey = NormalizeKey(key);

        // Creates the category on first use. Marking the same key twice still leaves one entry.
        var bucket = GetBucket(normalizedCategory);
        bucket[normalizedKey] = 0;
        _logger.LogDebug(
            "Marked module health entry unhealthy. Category={Category}, Key={Key}",
            normalizedCategory,
            normalizedKey);
    }

    public void SetHealthy(string category, string key)
    {
        var normalizedCategory = NormalizeCategory(category);
        var normalizedKey = NormalizeKey(key);

        // No bucket is created here, so a healthy report for an unknown category leaves the state
        // unchanged.
        if (!_state.TryGetValue(normalizedCategory, out var bucket))
        {
            _logger.LogDebug(
                "Skipped marking module health entry healthy because the category was not tracked. Category={Category}, Key={Key}",
                normalizedCategory,
                normalizedKey);
            return;
        }

        if (bucket.TryRemove(normalizedKey, out _))
        {
            _logger.LogDebug(
                "Marked module health entry healthy. Category={Category}, Key={Key}",
                normalizedCategory,
                normalizedKey);
        }
        else
        {
            _logger.LogDebug(
                "Module health entry was already healthy. Category={Category}, Key={Key}",
                normalizedCategory,
                normalizedKey);
        }
    }

    public void ClearCategory(string category)
    {
        var normalizedCategory = NormalizeCategory(category);

        if (_state.TryGetValue(normalizedCategory, out var bucket))
        {
            bucket.Clear();
            _logger.LogDebug("Cleared module health category. Category={Category}", normalizedCategory);
        }
    }

    public void ClearAll()
    {
        // Counted before clearing. Buckets are emptied but kept, so this counts every tracked
        // category.
        var categoryCount = _state.Count;
        foreach (var kv in _state)
        {
            kv.Value.Clear();
        }

        _logger.LogDebug(
            "Cleared all module health categories. CategoriesCleared={CategoryCount}",
            categoryCount);
    }

    private static string NormalizeCategory(string category)
    {
        if (string.IsNullOrWhiteSpace(category))
        {
            throw new ArgumentException("Category required.", nameof(category));
        }

        return category.Trim();
    }

    private static string NormalizeKey(string key)
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            throw new ArgumentException("Key required.", nameof(key));
        }

        return key.Trim();
    }

    private ConcurrentDictionary<string, byte> GetBucket(string category)
    {
        // Inner buckets use the same case-insensitive comparer, so "Tenant1" and "tenant1" are one
        // entry.
        return this._state.GetOrAdd(category, _ => new ConcurrentDictionary<string, byte>(StringComparer.OrdinalIgnoreCase));
    }
}

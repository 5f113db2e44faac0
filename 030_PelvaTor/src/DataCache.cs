using System.Collections.Concurrent;

// The client manager's caches of computed data (balances per client and account, cost centre and
// VAT amounts, financial report data): entries kept under keys, dropped when the data they were
// computed from changes.
namespace DradaVel.DataCache
{
    /// <summary>The key of a cache entry; keys compare by value.</summary>
    public interface IKey { }

    public interface ICache
    {
        /// <summary>Drops every entry.</summary>
        void ResetCache();

        /// <summary>Drops the entries under these keys.</summary>
        void ResetCache(IEnumerable<IKey> keys);
    }

    public class Cache : ICache
    {
        private readonly ConcurrentDictionary<IKey, object> entries = new();

        public void ResetCache() => entries.Clear();

        public void ResetCache(IEnumerable<IKey> keys)
        {
            foreach (var key in keys)
                entries.TryRemove(key, out _);
        }
    }
}

namespace DradaVel.DataCache.ObbenixCache
{
    /// <summary>The entries of one client.</summary>
    public record ClientKey(int ClientID) : IKey;

    /// <summary>The balance of an account of a client in a fiscal year.</summary>
    public record BalanceKey(int ClientID, int FiscalYearID, int AccountID) : IKey;

    // TzClientManager imports these with using static and takes no member from them yet.
    public static class CostCenterBalanceVAT { }
    public static class VATBalance { }
}

namespace DradaVel
{
    // TzClientManager imports this with using static and takes no member from it yet.
    public static class ObbenixProvider { }
}

// Namespaces that TzClientManager names in using directives but takes no member from.
namespace DradaVel.SAPI.Internal { }
namespace IxtaVik.Integration { }

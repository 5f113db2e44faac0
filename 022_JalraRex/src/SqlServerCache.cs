/*
 * Caches SQL server descriptions by alias, case-insensitively. The indexer resolves the server for
 * a database by trying its server alias, then its instance alias, then the first cached server
 * whose name matches the instance. It returns null when the instance is empty and nothing matched
 * by alias.
 */
using System.Collections.Concurrent;
using System.Linq;
using static IxtaVik.TzIxtaVikHelper;

namespace JalraRex
{
    internal class SqlServerCache
    {
        private ConcurrentDictionary<string, IxtaVik.ObbenixSQLServer> serverCache = new ConcurrentDictionary<string, IxtaVik.ObbenixSQLServer>(System.StringComparer.OrdinalIgnoreCase);

        internal IxtaVik.ObbenixSQLServer this[IxtaVik.ObbenixDB db]
        {
            get
            {
                IxtaVik.ObbenixSQLServer server;
                // A database without a Server object skips straight to the instance alias.
                if (db.Server != null && serverCache.TryGetValue(db.Server.Alias, out server))
                {
                    return server;
                }

                if (!string.IsNullOrEmpty(db.InstanceAlias) && serverCache.TryGetValue(db.InstanceAlias, out server))
                {
                    return server;
                }

                if (string.IsNullOrEmpty(db.Instance))
                {
                    return null;
                }

                // Linear scan over the cached values; if several names match, whichever the
                // dictionary yields first is returned.
                return serverCache.Values.FirstOrDefault((x) => TzIxtaVikHelper.EqualNoCase(x.Name, db.Instance, false));
            }
        }

        internal void Add(IxtaVik.ObbenixSQLServer server)
        {
            IxtaVik.ObbenixSQLServer oldServer;
            // An existing entry is replaced only by a different object. If another thread adds the
            // same alias between this lookup and TryAdd, the new server is not stored.
            if (serverCache.TryGetValue(server.Alias, out oldServer))
            {
                if (server != oldServer)
                {
                    serverCache[server.Alias] = server;
                }
            }
            else
            {
                serverCache.TryAdd(server.Alias, server);
            }
        }
    }
}

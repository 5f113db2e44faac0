/*
 * Keeps known databases by ID in a case-insensitive concurrent dictionary, mapping a null ID to
 * the empty string on every lookup, add and remove. Add replaces an existing entry or inserts a
 * new one, and Clear is the only member that takes TzSQLHelper.syncDBCache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using IxtaVik;

namespace JalraRex {
    public class DBCache {
        // DB info cache - key = database name. null or empty = Obbenix Web
        private ConcurrentDictionary<string, ObbenixDB> dbCache = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Builds a new list on each call from the dictionary's values at that moment.
        /// </summary>
        public List<ObbenixDB> Databases {
            get {
                return dbCache.Values.ToList();
            }
        }

        /// <summary>
        /// Filters that snapshot by Instance using EqualNoCase.
        /// </summary>
        public List<ObbenixDB> GetDatabasesByInstance(string instance) {
            return (from db in Databases where db.Instance.EqualNoCase(instance, false) select db).ToList();
        }

        /// <summary>
        /// Returns null when the ID is not cached.
        /// </summary>
        public ObbenixDB this[string dbID] {
            get {
                if (dbID == null) // для обратной совместимости
                {
                    dbID = string.Empty;
                }

                ObbenixDB obbenixDB;
                dbCache.TryGetValue(dbID, out obbenixDB);
                return obbenixDB;
            }
        }

        internal bool Contains(string dbID) {
            if (dbID == null) // для обратной совместимости
            {
                dbID = string.Empty;
            }

            return dbCache.ContainsKey(dbID);
        }

        internal void Clear() {
            lock (TzSQLHelper.syncDBCache) {
                dbCache.Clear();
            }
        }

        internal void Add(ObbenixDB db) {
            string dbID = db.ID;
            if (dbID == null) // для обратной совместимости
            {
                dbID = string.Empty;
            }

            // Either branch leaves db stored under dbID, replacing any existing entry.
            if (this[dbID] != null)
                dbCache[dbID] = db;
            else
                dbCache.TryAdd(dbID,
                    db);
        }

        internal void Remove(string dbID) {
            if (dbID == null) // для обратной совместимости
            {
                dbID = string.Empty;
            }

            ObbenixDB obbenixDB;
            dbCache.TryRemove(dbID, out obbenixDB);
        }
    }
}

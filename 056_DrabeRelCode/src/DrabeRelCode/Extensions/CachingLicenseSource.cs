/*
 * Keeps one key string per Type, each valid for a time span read from the settings object, and
 * resolves objects through a fallback lookup and then a chain of parent sources. Reads and writes
 * of the two dictionaries share one lock. An entry counts as fresh while its store time plus the
 * span is still later than UTC now. A fresh entry cannot be overwritten. When the span is unset,
 * writes always replace the entry but reads never return it.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;

    internal abstract class CachingLicenseSource : shycjc, shycjs
    {
        /// <summary>
        /// Filled together with cacheTimes under syncRoot, so a key always has a matching store
        /// time.
        /// </summary>
        private Dictionary<Type, string> keyCache;
        private Dictionary<Type, DateTime> cacheTimes;
        private shycjb settings;
        private object syncRoot;
        private shycjc parent;

        public CachingLicenseSource()
        {
            syncRoot = new object();
            keyCache = new Dictionary<Type, string>();
            cacheTimes = new Dictionary<Type, DateTime>();
            settings = new shycjb();
        }

        public abstract string ytwxnn { get; }

        public shycjc ytwxnl
        {
            get
            {
                return parent;
            }

            set
            {
                parent = value;
            }
        }

        public shycjb ytwxnm
        {
            get
            {
                return settings;
            }

            set
            {
                settings = value;
            }
        }

        /// <summary>
        /// Returns the cached key only while it is fresh, otherwise null; a null type throws.
        /// </summary>
        public virtual string nvvcvc(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv(null, 59319), shyhmb.dpdmfl(122)));
            }

            lock (syncRoot)
            {
                if (IsCacheFresh(type))
                {
                    string key;
                    if (keyCache.TryGetValue(type, out key))
                    {
                        return key;
                    }
                }

                return null;
            }
        }

        public virtual void nvvcvd(Type type, string key)
        {
            if (type == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv(null, 57876), shyhmb.dpdmfl(123)));
            }

            lock (syncRoot)
            {
                // While an entry is fresh, the write is dropped. With a 10-minute span and an
                // entry stored at T, a write at T+5min is ignored and a write at T+10min replaces
                // it.
                if (IsCacheFresh(type))
                {
                    return;
                }

                keyCache[type] = key;
                cacheTimes[type] = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// First asks shycjt.bakvqr; only a null result falls through to the parent, and with no
        /// parent the result is null.
        /// </summary>
        public virtual object rurofl(Type type)
        {
            object result = shycjt.bakvqr.rurofl(type);
            if (result != null)
            {
                return result;
            }

            shycjc next = ytwxnl;
            if (next != null)
            {
                return next.rurofl(type);
            }

            return null;
        }

        protected virtual bool IsCacheFresh(Type type)
        {
            var current = ytwxnm;
            if (current == null)
            {
                return false;
            }

            // No span means nothing is ever treated as fresh.
            if (!current.yniupq.HasValue)
            {
                return false;
            }

            DateTime cachedAt;
            if (!cacheTimes.TryGetValue(type, out cachedAt))
            {
                return false;
            }

            // The comparison is strict: stored at T with a 10-minute span, the entry is stale from
            // exactly T+10min.
            return cachedAt.Add(current.yniupq.Value) > DateTime.UtcNow;
        }
    }
}

namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Security.Permissions;

    /// <summary>
    /// Base license provider that caches license keys per type for a configurable time-to-live and chains to a next provider.
    /// </summary>
    internal abstract class LicenseProviderBase : upnmet, upnmfj
    {
        private readonly Dictionary<Type, string> cachedKeys;
        private readonly Dictionary<Type, DateTime> cachedTimes;
        private readonly object syncRoot;

        private upnmes cacheSettings;
        private upnmet nextProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseProviderBase"/> class.
        /// </summary>
        public LicenseProviderBase()
        {
            this.syncRoot = new object();
            this.cachedKeys = new Dictionary<Type, string>();
            this.cachedTimes = new Dictionary<Type, DateTime>();
            this.cacheSettings = new upnmes();
        }

        /// <inheritdoc />
        public abstract string vefhnl { get; }

        /// <summary>
        /// Gets or sets the next license provider to chain with.
        /// </summary>
        public upnmet vefhnj
        {
            get
            {
                return this.nextProvider;
            }

            set
            {
                this.nextProvider = value;
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="upnmes"/>-derived instance that configures a TTL for the cached license keys.
        /// </summary>
        public upnmes vefhnk
        {
            get
            {
                return this.cacheSettings;
            }

            set
            {
                this.cacheSettings = value;
            }
        }

        /// <summary>
        /// Retrieve the cached license key for a specific type.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> to request the license for.</param>
        /// <returns>
        /// The cached license key, or <code>null</code> if no key was cached for the specified type or the cache entry has expired.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">When <code>type</code> is null.</exception>
        public virtual string nckkrd(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("0\0", 58882), upnrho.qvqupb(121)));
            }

            lock (this.syncRoot)
            {
                if (this.HasFreshEntry(type))
                {
                    if (this.cachedKeys.TryGetValue(type, out string licenseKey))
                    {
                        return licenseKey;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Cache a license key string for a specific type, unless a fresh entry is already cached.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> to cache a license for.</param>
        /// <param name="licenseKey">The <see cref="string"/> containing license key to cache.</param>
        /// <exception cref="System.ArgumentNullException">When <code>type</code> is null.</exception>
        public virtual void nckkre(Type type, string licenseKey)
        {
            if (type == null)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("00\0", 58944), upnrho.qvqupb(122)));
            }

            lock (this.syncRoot)
            {
                if (this.HasFreshEntry(type))
                {
                    return;
                }

                this.cachedKeys[type] = licenseKey;
                this.cachedTimes[type] = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Retrieve an <see cref="object"/>-instance that can be used to manage licensing for the type.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> to request the license for.</param>
        /// <returns>
        /// An instance of <code>object</code> that can be used to manage the license for the specified type.
        /// </returns>
        public virtual object oodgbr(Type type)
        {
            object result = upnmfk.syjbbm.oodgbr(type);
            if (result != null)
            {
                return result;
            }

            var parent = this.vefhnj;
            if (parent != null)
            {
                return parent.oodgbr(type);
            }

            return null;
        }

        /// <summary>
        /// Returns true if a cached entry exists for the specified type and its TTL has not elapsed.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> to check.</param>
        /// <returns><code>bool</code> indicating true if a fresh entry is cached, false otherwise.</returns>
        protected virtual bool HasFreshEntry(Type type)
        {
            var config = this.vefhnk;
            if (config != null)
            {
                if (!config.ytmgby.HasValue)
                {
                    return false;
                }

                if (this.cachedTimes.TryGetValue(type, out DateTime utcCachedAt))
                {
                    var ttl = config.ytmgby.Value;
                    return utcCachedAt.Add(ttl) > DateTime.UtcNow;
                }
            }

            return false;
        }
    }
}

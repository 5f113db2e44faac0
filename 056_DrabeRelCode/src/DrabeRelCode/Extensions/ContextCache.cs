/*
 * Caches one kytdca per distinct source name, so sources whose names differ only in letter case
 * share one instance. GetContext attaches a ContextKey to the source the first time it sees it and
 * reuses that key later. On a cache miss it builds a kytdca from the inherited cbxskj and the
 * source, then stores it. Key equality and hashing use only the lower-cased name. A source without
 * a name first receives one generated from a new Guid, which gives each unnamed source its own
 * entry.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class ContextCache : kytdcp
    {
        public ContextCache(kytcwy document) : base(document)
        {
        }

        public kytdca GetContext(kytdia source)
        {
            ContextCache.ContextKey key = source.scwaya;
            if (key == null)
            {
                key = new ContextCache.ContextKey(source);
                // The key is stored on the source, so later calls skip building it again.
                source.scwaya = key;
            }
            kytdca result;
            if (this.contexts.TryGetValue(key, out result))
            {
                return result;
            }
            result = new kytdca(this.cbxskj, source);
            this.contexts[key] = result;
            return result;
        }

        private readonly Dictionary<ContextCache.ContextKey, kytdca> contexts = new Dictionary<ContextCache.ContextKey, kytdca>();

        public class ContextKey
        {
            public ContextKey(kytdia source)
            {
                if ((source.scwaxz == null) ? true : false)
                {
                    // The generated name formats a fixed string together with a fresh Guid.
                    source.scwaxz = string.Format(kytdko.bpqyoa("?F\u0011HI\u001c3f\u0006 \u0011\u0013v}!ma\u0017", 59198), (object)Guid.NewGuid());
                }
                this.name = source.scwaxz.ToLowerInvariant();
            }

            public override bool Equals(object obj)
            {
                ContextCache.ContextKey other = obj as ContextCache.ContextKey;
                if (other == null)
                {
                    return kytdkl.bpqynq(3) != 0;
                }
                return this.name == other.name;
            }

            public override int GetHashCode()
            {
                // The hash matches Equals by using only the name. Changing Name after the key is
                // in the dictionary changes its hash, and lookups would then miss the entry.
                return this.name.GetHashCode();
            }

            public string Name
            {
                get
                {
                    return this.name;
                }
                set
                {
                    this.name = value;
                }
            }

            private string name;
        }
    }
}

/*
 * Caches one shygti per distinct source identity. GetOrCreate reuses the ResourceKey stored on the
 * source in oylxcq, or builds one and stores it there, then returns the cached shygti for that key
 * or builds one from gfxdbb, a member this class does not declare. A ResourceKey takes its
 * identity from the source's oylxcp string, lowercased, and gives the source a new GUID string
 * when oylxcp is null. Two sources with ids differing only in case, such as "Img1" and "img1",
 * share one resource.
 */
using System;
using System.Collections.Generic;
namespace DrabeRelCode.Extensions
{
    internal sealed class ResourceCache : shygtx
    {
        private readonly Dictionary<ResourceKey, shygti> cache = new Dictionary<ResourceKey, shygti>();

        public ResourceCache(shygog layer) : base(layer)
        {
        }

        public shygti GetOrCreate(shygzi source)
        {
            ResourceKey key = source.oylxcq;
            if (key == null)
            {
                key = new ResourceKey(source);
                source.oylxcq = key;
            }
            shygti resource;
            if (!cache.TryGetValue(key, out resource))
            {
                // Created only on a miss, so repeated calls for the same identity return the same
                // object.
                resource = new shygti(gfxdbb, source);
                cache[key] = resource;
            }
            return resource;
        }

        public class ResourceKey
        {
            private string id;

            /// <summary>
            /// Writes a GUID into a source that has no id, so a key built later for that source
            /// gets the same identity.
            /// </summary>
            public ResourceKey(shygzi source)
            {
                if (source.oylxcp == null)
                {
                    source.oylxcp = string.Format("{" + "0" + "}", Guid.NewGuid());
                }
                id = source.oylxcp.ToLowerInvariant();
            }

            public override bool Equals(object obj)
            {
                ResourceKey other = obj as ResourceKey;
                if (other == null)
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
                return id == other.id;
            }

            /// <summary>
            /// Hashes the lowercased id to match Equals. Changing Id on a key already in the cache
            /// changes its hash, and that entry can then no longer be found.
            /// </summary>
            public override int GetHashCode()
            {
                return id.GetHashCode();
            }

            public string Id
            {
                get
                {
                    return id;
                }
                set
                {
                    id = value;
                }
            }
        }
    }
}

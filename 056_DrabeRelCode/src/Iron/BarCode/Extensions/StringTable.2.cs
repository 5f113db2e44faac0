/*
 * Loads every string of an embedded resource into a dictionary on first use and returns each one
 * by an integer key.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    internal sealed class StringTable
    {
        public static string GetString(int key)
        {
            return Cache.Instance.Lookup(key);
        }

        /// <summary>
        /// It is only called with key 0 here, so each character is XOR-ed with 149 alone.
        /// </summary>
        public static string DecodeResourceName(int key)
        {
            var chars = "ÂáøÓñ".ToCharArray();
            for (var i = chars.Length - 1; i >= 0; i--)
            {
                chars[i] = (char)(chars[i] ^ 149 ^ key);
            }
            return new string(chars);
        }

        public StringTable()
        {
        }

        private sealed class Cache
        {
            private static readonly KeyedNameResolver ResourceNameResolver;
            public static readonly Cache Instance;
            private Dictionary<int, string> _entries;

            static Cache()
            {
                ResourceNameResolver = new KeyedNameResolver(DecodeResourceName);
                Instance = new Cache();
            }

            private Cache()
            {
                // Each entry is a length-prefixed string whose key is its start offset plus 77,
                // XOR-ed with 37667; the first entry, at offset 0, gets key 37742. Offsets only
                // grow, so keys never repeat.
                var stream = ResourceStreamReader.Unpack(typeof(Cache).GetTypeInfo().Assembly.GetManifestResourceStream(ResourceNameResolver(0)));
                var length = stream.Length;
                var reader = new BinaryReader(stream);
                _entries = new Dictionary<int, string>();
                while (stream.Position < length)
                {
                    _entries.Add(((int)stream.Position + 77) ^ 37667, reader.ReadString());
                }
            }

            /// <summary>
            /// A key that matches no entry's start offset throws KeyNotFoundException.
            /// </summary>
            public string Lookup(int key)
            {
                return _entries[key];
            }
        }

        private delegate string KeyedNameResolver(int key);
    }
}

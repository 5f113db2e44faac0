/*
 * Serves strings by integer id from a resource that is loaded once. The first call to Get creates
 * the single Cache. Cache reads the whole resource, with its name from DecodeResourceName(0), into
 * memory and reads length-prefixed strings one after another until the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    internal sealed class StringTable
    {
        private delegate string NameDecoder(int key);

        private sealed class Cache
        {
            private static readonly NameDecoder resourceNameDecoder = DecodeResourceName;

            public static readonly Cache Instance = new Cache();

            private Dictionary<int, string> strings;

            private Cache()
            {
                MemoryStream memoryStream = suwwzi.xhkjgm(IntrospectionExtensions.GetTypeInfo(typeof(Cache)).Assembly.GetManifestResourceStream(resourceNameDecoder(0)));
                long length = memoryStream.Length;
                BinaryReader binaryReader = new BinaryReader(memoryStream);
                strings = new Dictionary<int, string>();
                while (memoryStream.Position < length)
                {
                    // Each string's id is its start offset plus 92, XOR 34467. For example, the
                    // string at offset 0 gets (0+92)^34467 = 34559. Offsets only increase, so ids
                    // never collide.
                    strings.Add(((int)memoryStream.Position + 92) ^ 34467, binaryReader.ReadString());
                }
            }

            public string Lookup(int id)
            {
                // An id that is not in the table makes the Dictionary indexer throw
                // KeyNotFoundException.
                return strings[id];
            }
        }

        public StringTable()
        {
        }

        public static string Get(int id)
        {
            return Cache.Instance.Lookup(id);
        }

        public static string DecodeResourceName(int key)
        {
            char[] array = ":$\u0010)".ToCharArray();
            int num = array.Length;
            while (--num >= 0)
            {
                array[num] = (char)(array[num] ^ 92 ^ key);
            }

            return new string(array);
        }
    }
}

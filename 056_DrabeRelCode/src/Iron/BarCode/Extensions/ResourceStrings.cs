/*
 * Looks up strings by integer key from a table built once from an embedded resource.
 * StringTable.Instance is created on first use: it takes the resource name from
 * DecodeResourceName(0) and passes the stream through lkfscm.gvpawp. It then reads length-prefixed
 * strings until the end, keying each by the position where it starts.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    internal sealed class ResourceStrings
    {
        private sealed class StringTable
        {
            private delegate string NameDecoder(int key);

            private static readonly NameDecoder resourceNameDecoder = DecodeResourceName;

            public static readonly StringTable Instance = new StringTable();

            private Dictionary<int, string> strings;

            private StringTable()
            {
                Stream manifestResourceStream = typeof(StringTable).Assembly.GetManifestResourceStream(resourceNameDecoder(0));
                MemoryStream memoryStream = lkfscm.gvpawp(manifestResourceStream);
                long length = memoryStream.Length;
                strings = new Dictionary<int, string>();
                BinaryReader binaryReader = new BinaryReader(memoryStream);
                while (memoryStream.Position < length)
                {
                    // The key is (position + 63) XOR 0x4902, since + binds tighter than ^; for the
                    // string at position 0 that is 63 ^ 0x4902 = 0x493D.
                    strings.Add((int)memoryStream.Position + 63 ^ 0x4902, binaryReader.ReadString());
                }
            }

            /// <summary>
            /// An unknown key throws KeyNotFoundException.
            /// </summary>
            public string Get(int key)
            {
                return strings[key];
            }
        }

        public static string GetString(int key)
        {
            return StringTable.Instance.Get(key);
        }

        /// <summary>
        /// XORs each character with 0x58 and with key; StringTable passes 0.
        /// </summary>
        public static string DecodeResourceName(int key)
        {
            char[] array = "+1+,".ToCharArray();

            int num = array.Length;
            while (--num >= 0)
            {
                array[num] = (char)(array[num] ^ 0x58 ^ key);
            }

            return new string(array);
        }
    }
}

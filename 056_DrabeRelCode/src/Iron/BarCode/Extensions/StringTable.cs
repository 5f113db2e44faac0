/*
 * Returns strings by numeric id from a compressed manifest resource that is decoded once into a
 * dictionary. The first call to Get runs Table's static constructor. That constructor sets the
 * name decoder, decompresses the resource and reads length-prefixed strings until the end of the
 * stream.
 */
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace Iron.BarCode.Extensions;

internal sealed class StringTable
{
    public static string Get(int id)
    {
        return Table.Instance.Lookup(id);
    }

    /// <summary>
    /// Table passes key 0, so each character is XORed with 153.
    /// </summary>
    public static string DecodeResourceName(int key)
    {
        var array = "ýÈÒÀ".ToCharArray();
        for (int num = array.Length; (num -= 1) >= 0; array[num] ^= (char)(153 ^ key))
        {
        }

        return new string(array);
    }

    private delegate string NameDecoder(int key);

    private sealed class Table
    {
        private static readonly NameDecoder decodeName;

        public static readonly Table Instance;

        private Dictionary<int, string> strings;

        static Table()
        {
            decodeName = DecodeResourceName;
            Instance = new Table();
        }

        private Table()
        {
            using (MemoryStream memoryStream = ResourceCompression.Decompress(typeof(Table).GetTypeInfo().Assembly.GetManifestResourceStream(decodeName(0))))
            {
                long length = memoryStream.Length;
                BinaryReader binaryReader = new BinaryReader(memoryStream);
                strings = new Dictionary<int, string>();
                while (memoryStream.Position < length)
                {
                    // Each key comes from the position where its string starts, and + binds
                    // tighter than ^. A string at position 0 therefore gets (0 + 71) ^ 37038, and
                    // ids passed to Get must be computed the same way.
                    strings.Add((int)memoryStream.Position + 71 ^ 37038, binaryReader.ReadString());
                }
            }
        }

        public string Lookup(int id)
        {
            // An unknown id throws KeyNotFoundException.
            return strings[id];
        }
    }
}

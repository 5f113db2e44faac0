/*
 * Loads dependent assemblies from one compressed manifest resource when the runtime cannot resolve
 * them itself. Install hooks AppDomain.AssemblyResolve at most once. Each resolve request then
 * takes a shared lock, opens the resource and builds the name-to-offset index on first use. It
 * finds a matching entry and, if that entry is not yet loaded, reads, decompresses and loads the
 * assembly bytes at its offset, caching the result in the entry. Any failure is reported as null,
 * so the runtime continues down its normal unresolved path.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Iron.BarCode.Extensions;

internal class EmbeddedAssemblies
{
    private delegate string NameDecoder(int key);

    /// <summary>
    /// Entry caches the loaded Assembly, so each indexed assembly is loaded at most once for the
    /// life of the index.
    /// </summary>
    private class Entry
    {
        public long Offset;

        public object Assembly;

        public Entry(long offset)
        {
            Offset = offset;
        }
    }

    private static object syncRoot;

    private static int installed;

    private static NameDecoder decodeName;

    private static Hashtable entries;

    static EmbeddedAssemblies()
    {
        syncRoot = new object();
        decodeName = DecodeResourceName;
    }

    public static void Install()
    {
        // This is a double check: the unlocked test skips the lock on later calls, and the test
        // inside the lock stops two racing threads from both adding the handler.
        if (installed != 0)
        {
            return;
        }

        try
        {
            Monitor.Enter(syncRoot);
            if (installed != 0)
            {
                return;
            }

            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
            installed = 1;
        }
        finally
        {
            Monitor.Exit(syncRoot);
        }
    }

    public static string DecodeResourceName(int key)
    {
        char[] array = "^^vF".ToCharArray();
        for (int num = array.Length; (num -= 1) >= 0; array[num] ^= (char)(89 ^ key))
        {
        }

        return new string(array);
    }

    private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
    {
        return Resolve(args.Name);
    }

    private static Assembly Resolve(string name)
    {
        byte[] array;
        // The lock serialises index loading and entry caching, because entries is a plain
        // Hashtable shared by every resolve call.
        Monitor.Enter(syncRoot);
        try
        {
            // The resource stream is reopened on every call, and Resolve passes key 118 to the
            // decoder. If the resource is missing, the result is null.
            Stream stream = typeof(EmbeddedAssemblies).Assembly.GetManifestResourceStream(decodeName(118));
            if (stream != null)
            {
                if (entries == null)
                {
                    LoadIndex(stream);
                }

                if (TryFind(name, out Entry entry))
                {
                    if (entry.Assembly == null)
                    {
                        // Each assembly record is an XOR-masked Int32 length followed by that many
                        // compressed bytes.
                        stream.Seek(entry.Offset, SeekOrigin.Begin);
                        BinaryReader binaryReader = new BinaryReader(stream);
                        array = new byte[binaryReader.ReadInt32() ^ 1370207894];
                        binaryReader.Read(array, 0, array.Length);
                        array = ResourceCompression.Decompress(new MemoryStream(array)).ToArray();
                        entry.Assembly = Assembly.Load(array);
                    }

                    return (Assembly)entry.Assembly;
                }
            }

            return null;
        }
        catch (Exception)
        {
            return null;
        }
        finally
        {
            Monitor.Exit(syncRoot);
        }
    }

    private static bool TryFind(string name, out Entry entry)
    {
        entry = null;
        if (entries.ContainsKey(name))
        {
            entry = (Entry)entries[name];
            return true;
        }

        // A malformed name makes the AssemblyName constructor throw, and Resolve's catch turns
        // that into null.
        string[] array = new AssemblyName(name).FullName.Split(',');
        foreach (string text in entries.Keys)
        {
            if (string.Equals(text.Split(',')[0], array[0], StringComparison.OrdinalIgnoreCase))
            {
                entry = (Entry)entries[text];
                return true;
            }
        }

        return false;
    }

    private static void LoadIndex(Stream stream)
    {
        BinaryReader binaryReader = new BinaryReader(stream);
        // The stream starts with an XOR-masked Int64 offset to the index. The index holds a count
        // and then, for each entry, a masked name string and an Int64 offset into the same stream.
        long indexOffset = binaryReader.ReadInt64() ^ 1890051905L;
        stream.Seek(indexOffset, SeekOrigin.Begin);
        int count = binaryReader.ReadInt32();
        entries = new Hashtable();
        for (int i = 0; i < count; i++)
        {
            string text = binaryReader.ReadString();
            char[] array = new char[text.Length];
            for (int j = 0; j < array.Length; j++)
            {
                // Each stored character is XORed with a fixed value to recover the key used for
                // lookups.
                array[j] = (char)(text[j] ^ 4021);
            }

            long offset = binaryReader.ReadInt64();
            entries[new string(array)] = new Entry(offset);
        }
    }
}

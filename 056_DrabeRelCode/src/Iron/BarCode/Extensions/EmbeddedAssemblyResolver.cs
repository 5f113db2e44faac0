/*
 * Loads assemblies the runtime cannot find on its own by reading them out of a manifest resource
 * of this assembly. Register attaches OnAssemblyResolve to the current AppDomain once, and each
 * resolve request goes to ResolveAssembly. On its first use, ResolveAssembly reads an index of
 * names and offsets into the shared entries table. It then finds an entry by full or simple name,
 * reads that entry's bytes, passes them through lkfscm.gvpawp and loads them. Every access to
 * entries happens under syncRoot, and a loaded assembly is cached on its entry so later requests
 * return the same instance.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Iron.BarCode.Extensions
{
    internal class EmbeddedAssemblyResolver
    {
        /// <summary>
        /// One index record: the absolute position of its data in the resource stream and, after
        /// the first successful load, the resulting assembly; LoadedAssembly stays null until then,
        /// including after a failed load.
        /// </summary>
        private class AssemblyEntry
        {
            public long Offset;

            public object LoadedAssembly;

            public AssemblyEntry(long offset)
            {
                Offset = offset;
            }
        }

        private delegate string ResourceNameDecoder(int key);

        private static object syncRoot;

        /// <summary>
        /// 0 until Register has attached the handler, then 1; it is tested outside the lock as a
        /// fast path and again inside it.
        /// </summary>
        private static int registered;

        /// <summary>
        /// Maps decoded assembly names to entries; null until ReadIndex runs on the first resolve
        /// request that finds the resource.
        /// </summary>
        private static Hashtable entries;

        private static ResourceNameDecoder resourceNameDecoder;

        static EmbeddedAssemblyResolver()
        {
            syncRoot = new object();
            resourceNameDecoder = DecodeResourceName;
        }

        public static void Register()
        {
            // The outer test skips the lock once registered, and the inner test under syncRoot
            // stops two racing callers from both attaching the handler.
            if (registered == 0)
            {
                try
                {
                    Monitor.Enter(syncRoot);
                    if (registered == 0)
                    {
                        AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
                        registered = 1;
                    }
                }
                finally
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }

        /// <summary>
        /// XORs every character of the string with 0x9E and with key, from the last index down;
        /// ResolveAssembly passes 93.
        /// </summary>
        public static string DecodeResourceName(int key)
        {
            char[] array = "".ToCharArray();
            int num = array.Length;
            while (--num >= 0)
            {
                array[num] = (char)(array[num] ^ 0x9E ^ key);
            }

            return new string(array);
        }

        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            return ResolveAssembly(args.Name);
        }

        private static Assembly ResolveAssembly(string name)
        {
            // The lock covers loading the index, the lookup and the load-and-cache step, so two
            // concurrent requests for one name cannot both load it.
            Monitor.Enter(syncRoot);
            try
            {
                Stream manifestResourceStream = typeof(EmbeddedAssemblyResolver).Assembly.GetManifestResourceStream(resourceNameDecoder(93));
                // A missing resource, a missing entry or any exception, such as a malformed name
                // in AssemblyName, all end in returning null, meaning this handler did not resolve
                // the name.
                if (manifestResourceStream != null)
                {
                    if (entries == null)
                    {
                        ReadIndex(manifestResourceStream);
                    }

                    if (TryFindEntry(name, out AssemblyEntry entry))
                    {
                        if (entry.LoadedAssembly == null)
                        {
                            manifestResourceStream.Seek(entry.Offset, SeekOrigin.Begin);
                            BinaryReader binaryReader = new BinaryReader(manifestResourceStream);
                            // Each entry's data starts with a length XORed with 0x70CC11CB,
                            // followed by that many bytes.
                            byte[] data = new byte[binaryReader.ReadInt32() ^ 0x70CC11CB];
                            binaryReader.Read(data, 0, data.Length);
                            byte[] array = lkfscm.gvpawp(new MemoryStream(data)).ToArray();
                            entry.LoadedAssembly = Assembly.Load(array);
                        }

                        return (Assembly)entry.LoadedAssembly;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }

            return null;
        }

        private static bool TryFindEntry(string name, out AssemblyEntry entry)
        {
            entry = null;
            if (entries.ContainsKey(name))
            {
                entry = (AssemblyEntry)entries[name];
                return true;
            }

            string[] array = new AssemblyName(name).FullName.Split(new char[1] { ',' });
            foreach (string item in entries.Keys)
            {
                if (string.Equals(item.Split(new char[1] { ',' })[0], array[0], StringComparison.OrdinalIgnoreCase))
                {
                    entry = (AssemblyEntry)entries[item];
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The first Int64 of the stream, XORed with 0x4AAF4BC7, gives the index position; there an
        /// Int32 count is followed by that many pairs of a length-prefixed name and an Int64 data
        /// offset.
        /// </summary>
        private static void ReadIndex(Stream stream)
        {
            BinaryReader binaryReader = new BinaryReader(stream);
            long indexOffset = binaryReader.ReadInt64() ^ 0x4AAF4BC7L;
            stream.Seek(indexOffset, SeekOrigin.Begin);
            int count = binaryReader.ReadInt32();
            entries = new Hashtable();
            for (int i = 0; i < count; i++)
            {
                string encodedName = binaryReader.ReadString();
                char[] decodedName = new char[encodedName.Length];
                for (int j = 0; j < decodedName.Length; j++)
                {
                    // Every name character is stored XORed with 0xE5F; a repeated name overwrites
                    // the earlier entry because the indexer assigns rather than adds.
                    decodedName[j] = (char)(encodedName[j] ^ 0xE5F);
                }

                long offset = binaryReader.ReadInt64();
                entries[new string(decodedName)] = new AssemblyEntry(offset);
            }
        }
    }
}

/*
 * Supplies manifest resources from an assembly that is packed inside this assembly's own
 * resources. Install subscribes OnResourceResolve to the current AppDomain's ResourceResolve event
 * once. On the first failed lookup, FindAssembly opens the packed resource, and LoadAssembly reads
 * a list of resource names from it followed by the assembly bytes. After that, any requested name
 * that matches the list, ignoring case, is answered with the loaded assembly. The shared static
 * state (resourceNames and embeddedAssembly) is filled under syncRoot.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Iron.BarCode.Extensions
{
    internal class EmbeddedAssemblyResolver
    {
        private delegate string NameDecoder(int key);

        private static Assembly embeddedAssembly;

        private static object syncRoot = new object();

        /// <summary>
        /// Set to nonzero after the handler is subscribed, so repeated Install calls never add it
        /// twice.
        /// </summary>
        private static int installed;

        private static string[] resourceNames;

        private static NameDecoder nameDecoder = DecodeResourceName;

        public EmbeddedAssemblyResolver()
        {
        }

        public static void Install()
        {
            // Checks without the lock first, so calls after setup return at once.
            if (installed != 0)
            {
                return;
            }

            try
            {
                Monitor.Enter(syncRoot);
                // Checks again under the lock, because another thread may have subscribed after
                // the unlocked check.
                if (installed != 0)
                {
                    return;
                }

                AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
                installed = 1;
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        /// <summary>
        /// XORs every character of a fixed string with 113 and with key, so the resulting name
        /// depends on key; FindAssembly passes 141.
        /// </summary>
        public static string DecodeResourceName(int key)
        {
            char[] array = "°\u008A\u009B«©".ToCharArray();
            for (int num = array.Length - 1; num >= 0; num--)
            {
                array[num] = (char)(array[num] ^ 113 ^ key);
            }

            return new string(array);
        }

        public static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            return FindAssembly(args.Name);
        }

        private static Assembly FindAssembly(string resourceName)
        {
            // The packed assembly is read at most once after it succeeds. If the resource is
            // missing or reading throws, resourceNames stays null, this call returns null, and the
            // next call tries again.
            if (resourceNames == null)
            {
                Monitor.Enter(syncRoot);
                try
                {
                    if (resourceNames == null)
                    {
                        Stream manifestResourceStream = typeof(EmbeddedAssemblyResolver).Assembly.GetManifestResourceStream(nameDecoder(141));
                        if (manifestResourceStream != null)
                        {
                            embeddedAssembly = LoadAssembly(manifestResourceStream);
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    Monitor.Exit(syncRoot);
                }
            }

            if (resourceNames == null)
            {
                return null;
            }

            string[] array = resourceNames;
            // Matching ignores case; a name not in the list gives null, so the runtime keeps
            // searching elsewhere.
            for (int num = 0; num < array.Length; num++)
            {
                if (string.Equals(resourceName, array[num], StringComparison.OrdinalIgnoreCase))
                {
                    return embeddedAssembly;
                }
            }

            return null;
        }

        private static Assembly LoadAssembly(Stream stream)
        {
            // Reads an int count XORed with a constant, then that many strings with each character
            // XORed with 3654, then an int byte length XORed with another constant, then the
            // assembly bytes.
            BinaryReader binaryReader = new BinaryReader(suwwzi.xhkjgm(stream));
            int num = binaryReader.ReadInt32() ^ 1966173833;
            string[] array = new string[num];
            for (int num3 = 0; num3 < num; num3++)
            {
                string text = binaryReader.ReadString();
                char[] array3 = new char[text.Length];
                for (int num4 = 0; num4 < array3.Length; num4++)
                {
                    array3[num4] = (char)(text[num4] ^ 3654);
                }

                array[num3] = new string(array3);
            }

            resourceNames = array;
            int num2 = binaryReader.ReadInt32() ^ 1129735270;
            byte[] array2 = new byte[num2];
            binaryReader.Read(array2, 0, num2);
            return Assembly.Load(array2);
        }
    }
}

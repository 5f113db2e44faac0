/*
 * Keeps a usage record for the executing assembly. The static constructor builds a store key from
 * the assembly's full name. If msxkwk reports true, it stamps the first-use time once and adds one
 * to a counter on every type initialization. The static properties read that counter, that time
 * and a cached process name.
 */
using System;
using System.Reflection;
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbblgj
    {
        static readonly wbblgy<thmttl> usageStore;

        private static string appName;
        public static string weytyp
        {
            get
            {
                // Computed on first read and then cached; if GetAppName throws, the name becomes
                // "default".
                if (appName == null)
                {
                    try
                    {
                        appName = GetAppName();
                    }
                    catch (Exception)
                    {
                        appName = "default";
                    }
                }
                return appName;
            }
        }

        public static int weytyq => usageStore.nwkehc.dkmuvt;

        public static DateTime weytyr => new DateTime(usageStore.nwkehc.dkmuvs);

        static wbblgj()
        {
            var assemblyGuid = wbblfn.glwcnl(Assembly.GetExecutingAssembly().FullName);
            usageStore = new wbblgy<thmttl>(assemblyGuid.ToString("N"));
            if (usageStore.msxkwk())
            {
                var usage = usageStore.nwkehc;
                // Zero ticks marks a record that was never stamped, so once the first-use time is
                // set it is never overwritten.
                if (usage.dkmuvs == 0)
                {
                    usage.dkmuvs = DateTime.UtcNow.Ticks;
                }

                usage.dkmuvt++;

                // thmttl is a struct, so usage is a copy, and only this assignment back stores the
                // new values.
                usageStore.nwkehc = usage;
            }
        }

        private static string GetAppName()
        {
            string name = null;
            try
            {
                using (var process = System.Diagnostics.Process.GetCurrentProcess())
                {
                    if (process != null)
                    {
                        name = process.ProcessName;
                    }
                }
            }
            catch (Exception)
            { }
            // Fallback order: the process name first, then the assembly's simple name, then the
            // AppDomain friendly name.
            if (name == null)
            {
                var assembly = Assembly.GetExecutingAssembly();
                if (assembly != null)
                {
                    var assemblyName = new AssemblyName(assembly.FullName);
                    name = assemblyName.Name;
                }
            }
            if (name == null)
            {
                name = AppDomain.CurrentDomain.FriendlyName;
            }

            return name;
        }

        private struct thmttl
        {
            /// <summary>
            /// Holds ticks from DateTime.UtcNow; weytyr turns them back into a DateTime.
            /// </summary>
            public long dkmuvs { get; set; }

            public int dkmuvt { get; set; }
        }
    }
}

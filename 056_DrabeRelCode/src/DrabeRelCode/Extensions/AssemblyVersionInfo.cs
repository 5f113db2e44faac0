/*
 * Returns the version of the assembly containing this code as text, reading it through reflection
 * once and reusing the stored string afterward.
 */
using System;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal sealed class AssemblyVersionInfo
    {
        /// <summary>
        /// Stays null until the first read of Version, which fills it.
        /// </summary>
        private static string cachedVersion;

        public static string Version
        {
            get
            {
                if (cachedVersion == null)
                {
                    cachedVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    if (cachedVersion == null)
                    {
                        cachedVersion = string.Empty;
                    }
                }
                return cachedVersion;
            }
        }
    }
}

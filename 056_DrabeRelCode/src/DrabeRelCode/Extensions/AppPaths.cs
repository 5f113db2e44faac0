/*
 * Exposes the application domain's base directory as a static, read-only property.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class AppPaths
    {
        public static string BaseDirectory
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }
    }
}

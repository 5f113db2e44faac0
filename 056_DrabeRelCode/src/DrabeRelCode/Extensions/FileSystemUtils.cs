/*
 * Returns the current application domain's base directory, where its assemblies are loaded from.
 */
using System;
namespace DrabeRelCode.Extensions
{
    static class FileSystemUtils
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

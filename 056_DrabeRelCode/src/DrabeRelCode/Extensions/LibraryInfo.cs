/*
 * Reports a debugging build when the executing assembly's full name contains
 * "DrabeRelCodeDebugging", a plain substring check.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class LibraryInfo
    {
        internal static bool IsDebugingInIron()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().FullName.ToString().Contains("DrabeRelCodeDebugging");
        }
    }
}

/*
 * Names the kinds of app database; zero stands for unknown.
 */
namespace Fusion.Inscribe.Scanning.Console.Helpers
{
    internal enum AppDatabaseType
    {
        Unknown = 0,
        Configuration = 1,
        Path = 2
    }
}

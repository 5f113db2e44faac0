/*
 * Link identifiers as string constants; most equal their member name in lower camel case, for
 * example ReportJobs is reportJobs.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Strings;

public static class LinkStrings
{
    public const string None = "";
    public const string Default = "default";
    public const string Favorites = "favorites";
    public const string Custom = "custom";
    public const string All = "all";
    public const string ReportJobs = "reportJobs";
    public const string Attachments = "attachments";
    public const string Reports = "reports";
    public const string Compose = "compose";
    public const string Preview = "preview";
}

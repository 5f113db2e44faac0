using System.Resources;

namespace Obbenix.Fa.Client.Views.Common.Helpers;

public static class ResourceManagerExtensions
{
    /// <summary>
    /// The resource string under the name, with the key it was looked up by; null when the
    /// resources hold no such string or none at all, so that callers keep their default texts.
    /// </summary>
    public static string? GetString(this ResourceManager resources, string name, out string key)
    {
        key = name;
        try
        {
            return resources.GetString(name);
        }
        catch (MissingManifestResourceException)
        {
            return null;
        }
    }
}

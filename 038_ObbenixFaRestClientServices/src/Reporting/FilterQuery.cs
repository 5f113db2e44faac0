/*
 * Builds a URL query string from optional category and name filters, escaping each value and
 * leaving out blank ones.
 */
namespace Obbenix.Fa.Rest.Client.Services.Reporting;

/// <summary>
/// Internal helper for building filter query strings.
/// </summary>
internal static class FilterQuery
{
    public static string Build(string? categoryName, string? name)
    {
        List<string> conditions = new();

        // Whitespace-only values count as absent, so "  " adds no condition.
        if (!string.IsNullOrWhiteSpace(categoryName))
        {
            conditions.Add($"categoryName={Uri.EscapeDataString(categoryName)}");
        }

        if (!string.IsNullOrWhiteSpace(name))
        {
            conditions.Add($"name={Uri.EscapeDataString(name)}");
        }

        // For example, categoryName "a b" with a null name gives "?categoryName=a%20b". If both
        // are blank, the result is an empty string with no "?".
        return conditions.Count > 0 ? $"?{string.Join("&", conditions)}" : string.Empty;
    }
}

namespace Obbenix.Fa.BuildingBlocks.Application.Services.UniqueNameService;

public readonly struct SuffixKey
{
    public const string Placeholder = "[i]";
    public static readonly string DefaultSuffix = " ([i])";
}

/// <summary>
/// Generates unique names based on a base name and an existing list of names.
/// <para>
/// <para>Usage examples:</para>
/// <code>
/// var service = new UniqueNameService();
/// 
/// var baseName = "Document";
/// var existing = new List&lt;string&gt; { "Document", "Document (1)", "Document (2)" };
/// 
/// var unique = service.GetNextUniqueName(baseName, SuffixKey.DefaultSuffix, existing);
/// Console.WriteLine(unique); // "Document (3)" 
/// </code>
/// </para>
/// </summary>
public sealed class UniqueNameService : IUniqueNameService
{

    /// <summary>
    /// Returns the next unique name based on the base name and the list of existing names.
    /// </summary>
    public string GetNextUniqueName(string? baseName, string? suffixTemplate, IReadOnlyList<string> existingNamesList, bool throwIfExists = false)
    {
        if (string.IsNullOrWhiteSpace(baseName))
            throw new ArgumentException(null, nameof(baseName));

        ArgumentNullException.ThrowIfNull(existingNamesList);

        // Only the existence check uses the trimmed name; the prefix and the returned suffixed
        // name use baseName as given.
        var normalizedBase = baseName!.Trim();
        var suffix = suffixTemplate ?? SuffixKey.DefaultSuffix;

        // If the base name itself is not used, return it
        bool exists = existingNamesList.Any(n => n.Equals(normalizedBase, StringComparison.OrdinalIgnoreCase));
        if (!exists)
            return normalizedBase;
        else if (exists && throwIfExists)
            throw new ArgumentException($"The name '{baseName}' already exists.", nameof(baseName));

        // The candidate filter uses the template text before the placeholder. For " ([i])" and
        // "Doc" the prefix is "Doc (".
        var prefix = baseName + suffix.Split(SuffixKey.Placeholder)[0];

        bool HasPrefix(string n) => n.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);

        var conflictingNames = existingNamesList.Where(HasPrefix).ToList();

        var nextIndex = ExtractNextIndex(conflictingNames, baseName, suffix);

        return baseName + suffix.Replace(SuffixKey.Placeholder, nextIndex.ToString());
    }

    /// <summary>
    /// Analyzes a list of existing names starting with the base name followed by the template's text before
    /// the placeholder, and computes the smallest unused positive integer that can be used to construct
    /// the next unique name.
    /// </summary>
    /// <param name="names">
    /// Collection of candidate names to inspect. Only names that start with the base name followed by the
    /// template's text before the placeholder (case-insensitive) are considered; others are ignored.
    /// </param>
    /// <param name="baseName">
    /// Base name used to detect and parse suffixed variants (for example, with the default suffix "Report" will detect "Report (1)").
    /// Comparison is performed using ordinal case-insensitive matching.
    /// </param>
    /// <param name="template">
    /// Suffix template containing the placeholder that stands for the index.
    /// </param>
    /// <returns>
    /// The smallest integer starting at 1 that is not yet used by parsed names (e.g. if existing
    /// names parse to {1,2}, this returns 3).
    /// </returns>
    static int ExtractNextIndex(IEnumerable<string> names, string baseName, string template)
    {
        var parts = template.Split(SuffixKey.Placeholder);

        string prefix = parts[0];
        string suffix = (parts.Length > 1) ? parts[1] : string.Empty;
        var indices = new List<int>();

        foreach (var name in names)
        {
            if (name.StartsWith(baseName + prefix, StringComparison.OrdinalIgnoreCase))
            {
                var tail = name[(baseName.Length + prefix.Length)..];
                if (!string.IsNullOrEmpty(suffix))
                {
                    if (!tail.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                        continue;
                    tail = tail[..^suffix.Length];
                }
                // Tails that are not integers, such as "Doc (x)", are ignored; negative or zero
                // numbers parse but never block the search, which starts at 1.
                if (int.TryParse(tail, out var n))
                    indices.Add(n);
            }
        }

        var used = new HashSet<int>(indices);
        // Picks the smallest free index, so gaps are reused: used {1,3} gives 2, not 4.
        int next = 1;
        while (used.Contains(next)) next++;
        return next;
    }
}

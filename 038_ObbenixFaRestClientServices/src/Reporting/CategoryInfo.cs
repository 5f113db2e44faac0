using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting;

/// <summary>
/// Category information with its localized category name.
/// </summary>
public record CategoryInfo(
    string Name,
    LocalizedStringDto Category)
{
    /// <summary>
    /// Shows the key name alone, so lists and pickers display Name rather than the record's full
    /// member dump.
    /// </summary>
    public override string ToString() => Name;
}

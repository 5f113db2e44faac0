/*
 * Immutable preview records in which a section groups named items, and an item whose value is
 * null, empty or whitespace counts as a flag only.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.OptionsOverivew;

public sealed record ReportOptionPreviewItem(string Name, string? Value = null)
{
    public bool HasValue => !string.IsNullOrWhiteSpace(Value);
    public bool IsFlagOnly => !HasValue;
}

public sealed record ReportOptionPreviewSection(
    string Name,
    IReadOnlyList<ReportOptionPreviewItem> Items);

namespace Obbenix.Reporting.Application.Common.Helpers;

/// <summary>
/// A localized text snapshot of an overview item.
/// </summary>
public sealed record OverviewItemText(
    string Title,
    string SubTitle,
    string Description,
    string Category);

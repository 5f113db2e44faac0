/*
 * Set of comparison operations offered by data-view filters. Each one is a static instance
 * carrying its localized display name, and the private constructor keeps outside code from
 * creating new names.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews;

public record Operations
{
    /// <summary>
    /// As a record, Operations compares by value on Name, so a check such as Operation ==
    /// Operations.Equal matches on the stored display text.
    /// </summary>
    public static Operations Equal { get; } = new (ReportingLocalization.Operations_Equal);
    public static Operations GreaterThan { get; } = new (ReportingLocalization.Operations_GreaterThan);
    public static Operations LessThan { get; } = new (ReportingLocalization.Operations_LessThan);
    public static Operations GreaterThanOrEqual { get; } = new (ReportingLocalization.Operations_GreaterThanOrEqual);
    public static Operations LessThanOrEqual { get; } = new (ReportingLocalization.Operations_LessThanOrEqual);
    public static Operations Between { get; } = new (ReportingLocalization.Operations_Between);
    public static Operations BetweenOrEqual { get; } = new (ReportingLocalization.Operations_BetweenOrEqual);

    private Operations(string name)
    {
        Name = name;
    }

    public string Name { get; }
}

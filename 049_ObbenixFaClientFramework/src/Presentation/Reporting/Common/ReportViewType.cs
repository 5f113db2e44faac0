namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// Defines the report view type.
/// </summary>
public enum ReportViewType
{
    /// <summary>
    /// Values start at 1; lowercase names match LinkStrings keys.
    /// </summary>
    all = 1,

    favorites = 2,

    defaults = 3,

    custom = 4,

    reportJobs = 5,

    attachments = 6,
}

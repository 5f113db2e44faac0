/*
 * Picks an icon name for a report or report job item, as a string taken from IconNames member
 * names.
 */
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

public static class IconNamesHelper
{
    public static string GetIconNameForReport(bool isDefault)
        => isDefault
            ? nameof(IconNames.ReportDocument)
            : nameof(IconNames.ReportCustom);

    /// <summary>
    /// Only Report items look at isDefault: default reports get ReportDocument and others get
    /// ReportCustom. Every other item type gets ReportAttachment.
    /// </summary>
    public static string GetIconNameForReportJobItem(ReportJobItemType reportJobItemType, bool isDefault)
        => reportJobItemType switch
        {
            ReportJobItemType.Report => GetIconNameForReport(isDefault),
            _ => nameof(IconNames.ReportAttachment)
        };
}

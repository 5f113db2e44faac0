using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;

/// <summary>
/// Represents the data/settings/options necessary for displaying a preview of the report.
/// </summary>
/// <param name="Report">The report item to be displayed as a preview.</param>
/// <param name="ReportName">The name of the report.</param>
/// <param name="ReportType">Determines the type of report that should be displayed.</param>
/// <param name="ReportId">The report identifier of the report to be displayed as a preview.</param>
/// <param name="OptionsId">The options identifier of the report options currently being used.</param>
public record ReportPreviewData(
    ReportItemViewModel Report,
    string ReportName,
    IReportType ReportType,
    Guid ReportId,
    Guid? OptionsId);

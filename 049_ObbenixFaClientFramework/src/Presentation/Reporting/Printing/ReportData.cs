using System.Data;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;

/// <summary>
/// Represents data for the preview process of a report
/// </summary>
public record ReportOptionData(
    string ReportName,
    Guid ReportId,
    ReportPresetDto ReportOptions,
    DataSet? RequestDataSet = null);

/// <summary>
/// Represents the data/settings/options necessary for generating a report.
/// </summary>
/// <param name="ReportTitle">The report title.</param>
/// <param name="ReportType">The type of report to be printed.</param>
/// <param name="FileName">The name of the file.</param>
/// <param name="DataSet">The data to be printed.</param>
/// <param name="LocalizationStrings">The localization strings.</param>
/// <param name="ReportOptions">The report options influence the app's layout for the generated report.</param>
/// <param name="Language">The language for reporting localization.</param>
public record ReportData(string ReportTitle,
    IReportType ReportType,
    string FileName,
    DataSet DataSet,
    IReadOnlyList<ReportLocalizationStringDto> LocalizationStrings,
    ReportPresetDto ReportOptions,
    LocalizationLanguage Language) : IDisposable
{
    public string? AttachmentFileName { get; set; }

    public void Dispose()
    {
        // Any exception stops the remaining cleanup steps and is caught here, so Dispose itself
        // never throws.
        try
        {
            DataSet.Dispose();
            // File.Delete does nothing when the file no longer exists, so calling Dispose twice
            // does not fail here.
            File.Delete(FileName);
            // The check is needed because File.Delete throws on a null path, and a null
            // AttachmentFileName means no attachment file was produced.
            if (AttachmentFileName != null)
            {
                File.Delete(AttachmentFileName);
            }
        }
        catch (Exception ex)
        {
        }
    }
}

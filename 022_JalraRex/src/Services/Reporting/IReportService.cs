using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace JalraRex.Services.Reporting;

/// <summary>
///     Interface for report generation service.
/// </summary>
public interface IReportService
{
    /// <summary>
    ///     Creates a report based on the provided parameters.
    /// </summary>
    /// <param name="tenantId">The tenant identifier for multi-tenancy support.</param>
    /// <param name="printSessionId">The print session identifier for tracking.</param>
    /// <param name="reportNotificationService">Service for report notifications.</param>
    /// <param name="format">The output format (numeric value).</param>
    /// <param name="uiCultureInfo">The UI culture information for localization.</param>
    /// <param name="logMessage">Action to log messages.</param>
    /// <param name="reportCount">The total number of reports to generate.</param>
    /// <param name="getReportData">Function to retrieve report data asynchronously.</param>
    /// <param name="cancellationToken">Cancellation token for async operations.</param>
    /// <returns>The result of the report creation operation.</returns>
    public Result CreateReport(
        Guid tenantId,
        Guid printSessionId,
        IReportNotificationService reportNotificationService,
        int format,
        CultureInfo uiCultureInfo,
        Action<string> logMessage,
        int reportCount,
        Func<int, CancellationToken, Task<ReportData>> getReportData,
        CancellationToken cancellationToken);

    /// <summary>
    ///     Gets the report format from MIME type string or numeric string for backward compatibility.
    /// </summary>
    /// <param name="mimeType">
    ///     The MIME type string (e.g., "application/pdf") or numeric string (e.g., "1") representing the
    ///     output format.
    /// </param>
    /// <returns>The numeric report format value.</returns>
    public int FormatFromMime(string mimeType);

    /// <summary>
    ///     Creates a report, accepting the MIME type (or numeric string) as the format parameter. Provided for backward
    ///     compatibility.
    /// </summary>
    public Result CreateReport(
        Guid tenantId,
        Guid printSessionId,
        IReportNotificationService reportNotificationService,
        string mimeFormat,
        CultureInfo uiCultureInfo,
        Action<string> logMessage,
        int reportCount,
        Func<int, CancellationToken, Task<ReportData>> getReportData,
        CancellationToken cancellationToken)
    {
        // The MIME string is converted once and then handed to the numeric overload, so
        // implementers only need to supply that overload and FormatFromMime; a value
        // FormatFromMime cannot map reaches CreateReport as whatever number it returns.
        return CreateReport(
            tenantId,
            printSessionId,
            reportNotificationService,
            FormatFromMime(mimeFormat),
            uiCultureInfo,
            logMessage,
            reportCount,
            getReportData,
            cancellationToken);
    }
}

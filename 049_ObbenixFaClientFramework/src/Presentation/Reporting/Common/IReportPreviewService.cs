using System.Globalization;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// Every operation takes a notification sender for progress and a culture for formatting.
/// </summary>
public interface IReportPreviewService
{
    /// <summary>
    /// Exports the rdl document to a specified target. This document represents a local report definition in RDL format, downloaded from the server, updated with option values and
    /// enriched with data from the parallel running REST API.
    /// </summary>
    /// <param name="reportOptionData">Specific report option information.</param>
    /// <param name="exportTarget">Export target type.</param>
    /// <param name="cultureInfo">The culture info for data formatting.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The exported report.</returns>
    Task<string> ExportReport(
        INotificationSender notificationSender,
        ReportOptionData reportOptionData,
        ExportTarget exportTarget,
        CultureInfo cultureInfo,
        CancellationToken cancellationToken);

    /// <summary>
    /// Prints the report with a specific option.
    /// </summary>
    /// <param name="reportOptionData">Specific report option information.</param>
    /// <param name="cultureInfo">The culture info for data formatting.</param>
    /// <param name="exportTarget">Export format type.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    Task PrintReport(
        INotificationSender notificationSender,
        ReportOptionData reportOptionData,
        ExportTarget exportTarget,
        CultureInfo cultureInfo,
        CancellationToken cancellationToken);

    /// <summary>
    /// Builds the exported report for a specified report job identifier.
    /// </summary>
    /// <param name="reportJobId">The report job identifier.</param>
    /// <param name="cultureInfo">The culture info for data formatting.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The exported report.</returns>
    Task<string> ExportReportJob(
        INotificationSender notificationSender,
        Guid reportJobId,
        CultureInfo cultureInfo,
        CancellationToken cancellationToken);

    /// <summary>
    /// Builds the exported report for a specified report job identifier.
    /// </summary>
    /// <param name="reportJobValues">The report job values.</param>
    /// <param name="cultureInfo">The culture info for data formatting.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The exported report.</returns>
    Task<string> ExportReportJob(
        INotificationSender notificationSender,
        ReportJobValueDto[] reportJobValues,
        CultureInfo cultureInfo,
        CancellationToken cancellationToken);

    /// <summary>
    /// Builds the exported report for a specified attachment identifier.
    /// </summary>
    /// <param name="attachmentId">The attachment identifier.</param>
    /// <param name="exportTarget">Export target type.</param>
    /// <param name="cultureInfo">The culture info for data formatting.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The exported report.</returns>
    Task<string> ExportAttachment(
        INotificationSender notificationSender,
        Guid attachmentId,
        ExportTarget exportTarget,
        CultureInfo cultureInfo,
        CancellationToken cancellationToken);
}

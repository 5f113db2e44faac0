/*
 * Produces a report file through the List & Label wrapper and converts MIME types to numeric
 * export formats. CreateReport wraps the data callback in a LegacyReportDataProvider and wraps the
 * notification service in an adapter that attaches the tenant and print-session ids. It then
 * passes both, a temp-path resolver and the logger to LlReportService. The export runs async but
 * is waited on synchronously, so the method returns only after the file exists. FormatFromMime
 * produces the int that CreateReport later casts back to LlExportTarget.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using combit.Reporting;
using JalraRex.Services.Reporting;
using IxtaVik;
using Obbenix.Fa.ListLabels;

namespace Obbenix.Fa.Legacy.Reporting.Windows;

[SupportedOSPlatform("windows")]
public sealed class WindowsReportService : IReportService
{
    /// <summary>
    /// Lookup ignores case. Some targets have several MIME keys: XML, JSON and CSV each have two.
    /// The generic "application/octet-stream" maps to Pdf.
    /// </summary>
    private static readonly Dictionary<string, LlExportTarget> MimeTypeToExportTarget =
        new(StringComparer.OrdinalIgnoreCase)
        {
            ["application/pdf"] = LlExportTarget.Pdf,
            ["text/html"] = LlExportTarget.Html,
            ["application/rtf"] = LlExportTarget.Rtf,
            ["image/bmp"] = LlExportTarget.Bmp,
            ["image/emf"] = LlExportTarget.Emf,
            ["image/tiff"] = LlExportTarget.Tif,
            ["image/jpeg"] = LlExportTarget.Jpeg,
            ["image/png"] = LlExportTarget.Png,
            ["application/vnd.ms-excel"] = LlExportTarget.Xls,
            ["application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"] = LlExportTarget.Xlsx,
            ["application/vnd.openxmlformats-officedocument.wordprocessingml.document"] = LlExportTarget.Docx,
            ["application/vnd.openxmlformats-officedocument.presentationml.presentation"] = LlExportTarget.Pptx,
            ["application/xps+xml"] = LlExportTarget.Xps,
            ["message/rfc822"] = LlExportTarget.Mime,
            ["application/xhtml+xml"] = LlExportTarget.Xhtml,
            ["image/svg+xml"] = LlExportTarget.Svg,
            ["application/xml"] = LlExportTarget.Xml,
            ["text/xml"] = LlExportTarget.Xml,
            ["text/plain"] = LlExportTarget.Txt,
            ["application/json"] = LlExportTarget.Json,
            ["text/json"] = LlExportTarget.Json,
            ["application/octet-stream"] = LlExportTarget.Pdf,
            ["text/csv"] = LlExportTarget.Csv,
            ["application/csv"] = LlExportTarget.Csv
        };

    /// <summary>
    /// Runs once, before the type is first used, so server mode is set before any report is
    /// created.
    /// </summary>
    static WindowsReportService()
    {
        ListLabelWrapper.SERVER_MODE = true;
    }

    public Result CreateReport(
        Guid tenantId,
        Guid printSessionId,
        IReportNotificationService reportNotificationService,
        int format,
        CultureInfo uiCultureInfo,
        Action<string> logMessage,
        int reportCount,
        Func<int, CancellationToken, Task<ReportData>> getReportData,
        CancellationToken cancellationToken)
    {
        // With zero items there is nothing to export. The method returns a failed Result with an
        // empty file path and a localized message.
        if (reportCount == 0)
        {
            return new Result(false, string.Empty,
                TzLocalization.CreateText(510185, "No DataSet Generated"));
        }

        var listLabelNotificationService = new ListLabelNotificationService(
            tenantId,
            printSessionId,
            reportNotificationService);

        var provider = new LegacyReportDataProvider(reportCount, getReportData);

        // The lambda turns a bare temp file name into a full path under the configured temp
        // location.
        var generationService = new LlReportService(
            provider,
            listLabelNotificationService,
            tempFileName => TzTypesSettings.GetTempFileFullPath(tempFileName, true),
            logMessage);

        string attachmentFile;
        // A single report is exported in the requested format. For several reports, ExportJobAsync
        // is called without a format, so the format argument has no effect there.
        if (reportCount == 1)
        {
            // The format int is cast directly to LlExportTarget, matching what FormatFromMime
            // returns.
            attachmentFile = generationService.ExportSingleAsync(
                (LlExportTarget)format,
                uiCultureInfo.LCID,
                cancellationToken).GetAwaiter().GetResult();
        }
        else
        {
            attachmentFile = generationService.ExportJobAsync(
                uiCultureInfo.LCID,
                cancellationToken).GetAwaiter().GetResult();
        }

        // On success the Result carries the path returned by the export and an empty message.
        return new Result(true, attachmentFile, string.Empty);
    }

    public int FormatFromMime(string mimeType)
    {
        // Accepts a comma-separated list. Empty entries are dropped and whitespace is trimmed, so
        // "text/foo, TEXT/CSV" yields two entries.
        var mimeTypes = mimeType.Split(
            ',',
            StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

        // Entries are tried in order, and the first known one wins. In the example above
        // "text/foo" misses and "TEXT/CSV" matches, giving Csv.
        foreach (var type in mimeTypes)
        {
            if (MimeTypeToExportTarget.TryGetValue(type, out var match))
            {
                return (int)match;
            }
        }

        // An input with no known type, including an empty string, falls back to Pdf.
        return (int)LlExportTarget.Pdf;
    }

    /// <summary>
    /// Adapts the generator's notifications to the report notification service, adding the ids
    /// fixed at construction.
    /// </summary>
    private sealed class ListLabelNotificationService : INotificationService
    {
        private readonly Guid _tenantId;
        private readonly Guid _printSessionId;
        private readonly IReportNotificationService _reportNotificationService;

        public ListLabelNotificationService(
            Guid tenantId,
            Guid printSessionId,
            IReportNotificationService reportNotificationService)
        {
            _tenantId = tenantId;
            _printSessionId = printSessionId;
            _reportNotificationService = reportNotificationService;
        }

        /// <summary>
        /// Forwards the message and step progress (number of count) unchanged, together with the
        /// stored tenant and print-session ids.
        /// </summary>
        public Task Notify(Notification notification, CancellationToken cancellationToken)
        {
            return _reportNotificationService.Send(
                _tenantId,
                _printSessionId,
                notification.Message,
                notification.StepNumber,
                notification.StepCount,
                cancellationToken);
        }
    }
}

/*
 * Gathers what printing needs for a report or a report job entry, and writes the exports of
 * reports, report jobs and attachments to disk through the REST reporting services. Option data
 * comes from a preset chosen by id or, when no id is given, from the report's default preset, and
 * both are resolved against the start date of the current fiscal year. GetReportDataCore is the
 * shared path: it loads the report, resolves its preset and language, fetches the layout body,
 * dataset and localization strings at the same time, and saves the body to a temp file. Attachment
 * data reuses that path for the template and saves the attachment body as a second temp file. The
 * export methods ask the dialog for a target path, delete any file already there, and copy the
 * service stream into a new file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing
{
    /// <summary>
    /// Keeps no state beyond the injected services; the fiscal year, tenant and localization are
    /// read from the application context on each call.
    /// </summary>
    public class ReportHelperService
    {
        private IReportService _reportService;
        private IAttachmentsService _attachmentService;
        private IReportJobService _reportJobService;
        private ITempFilesManager _tempFilesManager;
        private IReportDataService _reportDataService;
        /// <summary>
        /// Named for options but holds the preset service, which supplies both explicit presets and
        /// each report's default preset.
        /// </summary>
        private IReportPresetService _reportOptionsService;
        private IApplicationContext _appContext;

        public ReportHelperService(IReportService reportService,
           IAttachmentsService attachmentsService,
           IReportJobService reportJobService,
           IReportPresetService reportOptionsService,
           ITempFilesManager tempFilesManager,
           IReportDataService reportDataService,
           IApplicationContext appContext)
        {
            _reportService = reportService;
            _attachmentService = attachmentsService;
            _reportJobService = reportJobService;
            _tempFilesManager = tempFilesManager;
            _reportDataService = reportDataService;
            _reportOptionsService = reportOptionsService;
            _appContext = appContext;
        }

        public async Task<ReportDto> GetReport(Guid reportId, CancellationToken ct)
        {
            return await _reportService.GetReport(reportId, ct);
        }

        /// <summary>
        /// An id that is null or Guid.Empty selects the report's default preset; any other id is
        /// looked up directly. The result pairs the name and report id with the resolved preset
        /// values.
        /// </summary>
        public async Task<ReportOptionData> GetReportOptionData(string reportName, Guid reportId, Guid? reportOptionId, CancellationToken ct)
        {
            var fiscalYearDateFrom = _appContext.CurrentFiscalYear.DateFrom;
            var preset = (reportOptionId.HasValue && reportOptionId.Value != Guid.Empty)
                ? await _reportOptionsService.GetPresetValueDictionary(reportOptionId.Value, fiscalYearDateFrom, ct)
                : await _reportOptionsService.GetDefaultPresetValueDictionary(reportId, fiscalYearDateFrom, ct);

            return new ReportOptionData(reportName, reportId, preset);
        }

        /// <summary>
        /// Same selection as GetReportOptionData, except that an explicit id is looked up through
        /// the report job service; the default fallback still goes through the preset service.
        /// </summary>
        public async Task<ReportOptionData> GetReportJobOptionData(string reportName, Guid reportId, Guid? reportOptionId, CancellationToken ct)
        {
            var fiscalYearDateFrom = _appContext.CurrentFiscalYear.DateFrom;
            var preset = (reportOptionId.HasValue && reportOptionId.Value != Guid.Empty)
                ? await _reportJobService.GetPresetValueDictionary(reportOptionId.Value, fiscalYearDateFrom, ct)
                : await _reportOptionsService.GetDefaultPresetValueDictionary(reportId, fiscalYearDateFrom, ct);

            return new ReportOptionData(reportName, reportId, preset);
        }

        /// <summary>
        /// ReportOptions must be set, otherwise ArgumentNullException is thrown; because options
        /// are passed on, the core path never looks up a preset here.
        /// </summary>
        public async Task<ReportData> GetReportData(ReportOptionData reportOptionData, CancellationToken ct)
        {
            var id = reportOptionData.ReportId;
            var options = reportOptionData.ReportOptions ?? throw new ArgumentNullException("ReportOptions");
            return await GetReportDataCore(null, options, id, ct);
        }
        /// <summary>
        /// Loads the whole report job and copies its Values into an array; each entry can then be
        /// passed to GetReportJobItemData.
        /// </summary>
        public async Task<ReportJobValueDto[]> GetReportJobValues(Guid reportJobId, CancellationToken ct)
        {
            var dto = await _reportJobService.GetReportJob(reportJobId, ct);
            return dto.Values.ToArray();
        }

        /// <summary>
        /// An entry with an attachment id is loaded as an attachment, and its report and preset ids
        /// are ignored. Otherwise the report is loaded with the entry's preset, and a missing
        /// ReportId is sent on as Guid.Empty.
        /// </summary>
        public async Task<ReportData> GetReportJobItemData(ReportJobValueDto valueDto, CancellationToken ct)
        {
            var reportId = valueDto.ReportId ?? Guid.Empty;
            
            if (valueDto.AttachmentId == null)
            {
                return await GetReportDataCore(valueDto.PresetId, null, reportId, ct);
            }

            return await GetAttachmentReportData((Guid)valueDto.AttachmentId, ct);
        }

        /// <summary>
        /// presetId is consulted only when reportOptions is null. The returned ReportData holds the
        /// title in the preset's language, the path of the saved layout file, the dataset, the
        /// localization strings, the options and the language.
        /// </summary>
        private async Task<ReportData> GetReportDataCore(Guid? presetId, ReportPresetDto reportOptions, Guid reportId, CancellationToken ct)
        {
            var report = await _reportService.GetReport(reportId, ct);
            var fiscalYearDateFrom = _appContext.CurrentFiscalYear.DateFrom;

            // Without caller options the preset is resolved here: a presetId that is null or empty
            // gives the report's default preset, and any other presetId is looked up through the
            // report job service.
            if(reportOptions == null)
            {
                var preset = (presetId.HasValue && presetId.Value != Guid.Empty)
                    ? await _reportJobService.GetPresetValueDictionary(presetId.Value, fiscalYearDateFrom, ct)
                    : await _reportOptionsService.GetDefaultPresetValueDictionary(report.Id, fiscalYearDateFrom, ct);

                reportOptions = preset;
            }

            // The language is taken from the resolved preset, so options must exist before the
            // title and the dataset can be requested in that language.
            var language = GetReportLanguage(reportOptions);
            var reportTitle = report.TitleLocalization.LocalizaBy(language);
            // 1) Stream holen
            Task<Stream?> downloadBodyTask = _reportService.GetReportBody(reportId, ct);

            // None of the three requests is awaited when started, so the body download, the
            // dataset query (given the preset values and the language id) and the localization
            // strings run concurrently.
            Task<DataSet> getDataSetTask = _reportDataService.GetReportData(
                report.Id,
                reportTitle,
                report.ReportType,
                reportOptions.Values,
                language.Id,
                null,
                ct);

            Task<IReadOnlyList<ReportLocalizationStringDto>> getLocStringsTask =
                _reportService.GetReportLocalizationStrings(reportId, ct);
            
            // The individual results are read only after all three tasks have finished, so a
            // failure in one surfaces after the others complete.
            await Task.WhenAll(downloadBodyTask, getDataSetTask, getLocStringsTask);

            var ds = await getDataSetTask;
            var locStrings = await getLocStringsTask;

            // 2) Stream auswerten + sicher disposen
            using var projectStream = downloadBodyTask.Result;

            // The numeric type from the DTO decides the file extension below: label reports are
            // saved as .lbl, all others as .lst.
            var reportType = ReportType.FromId(report.ReportType);

            // The body stream is disposed by the using declaration above when this method returns,
            // after SaveBodyToFile has copied it.
            var fileName = await SaveBodyToFile(
                projectStream!,
                _tempFilesManager,
                reportType.IsLabel ? ".lbl" : ".lst",
                ct);

            return new ReportData(
                reportTitle,
                reportType,
                fileName,
                ds,
                locStrings,
                reportOptions,
                language);
        }

        /// <summary>
        /// Builds the template's report data first, then saves the attachment body as a separate
        /// .pdf temp file, so each call creates two temp files. The result copies every template
        /// field and adds AttachmentFileName.
        /// </summary>
        public async Task<ReportData> GetAttachmentReportData(Guid attachmentId, CancellationToken ct)
        {
            var template = await _attachmentService.GetTemplate(attachmentId, ct);
            // Both preset id and options are null, so the template is rendered with its default
            // preset.
            var templateReportData = await GetReportDataCore(null, null, template.Id, ct);
            using var downLoadAttachmentBodyStream = await _attachmentService.DownloadAttachmentBody(attachmentId, ct);
          
            var fileName = await SaveBytesToFile(downLoadAttachmentBodyStream!, _tempFilesManager, ct);

            return new ReportData(templateReportData.ReportTitle,
                templateReportData.ReportType, 
                templateReportData.FileName,
                templateReportData.DataSet, 
                templateReportData.LocalizationStrings, 
                templateReportData.ReportOptions, 
                templateReportData.Language
                ){ AttachmentFileName = fileName};
        }

        /// <summary>
        /// Speichert den Stream (in der gewünschten Kodierung) in eine Datei im TempFilesPath ab.
        /// </summary>
        /// <returns>Der Pfad der angelegten Datei</returns>
        private static async Task<string> SaveBodyToFile(Stream bodyStream, ITempFilesManager tempFilesManager, string extension, CancellationToken ct)
        {
            // A new Guid name combined with CreateNew means a name clash throws instead of
            // overwriting an existing file.
            var tempFilesPath = tempFilesManager.GetTempPath($"{Guid.NewGuid()}{extension}");

            using var fs = new FileStream(tempFilesPath, FileMode.CreateNew, FileAccess.ReadWrite);
            // The body is rewritten line by line in UTF-16 (Encoding.Unicode), and WriteLineAsync
            // adds a line terminator after every line, including the last.
            using var sw = new StreamWriter(fs, Encoding.Unicode); 

            await foreach (var line in bodyStream.ReadAllLinesAsync(ct))
            {
                await sw.WriteLineAsync(line.AsMemory(), ct);
            }

            return tempFilesPath;
        }

        /// <summary>
        /// Speichert den Stream in eine Datei im TempFilesPath ab.
        /// </summary>
        /// <returns>Der Pfad der angelegten Datei</returns>
        private static async Task<string> SaveBytesToFile(Stream bodyStream, ITempFilesManager tempFilesManager, CancellationToken ct)
        {
            // The extension is always .pdf, whatever the downloaded body contains.
            var tempFilesPath = tempFilesManager.GetTempPath($"{Guid.NewGuid()}.pdf");

            // Seekable streams are rewound so the copy starts at the first byte; a stream that
            // cannot seek is copied from its current position.
            if (bodyStream.CanSeek) bodyStream.Position = 0;

            using var fs = new FileStream(
                tempFilesPath,
                FileMode.CreateNew,
                FileAccess.Write,
                FileShare.None);

            // Bytes are copied unchanged, unlike SaveBodyToFile, which re-encodes text.
            await bodyStream.CopyToAsync(fs, ct);

            return tempFilesPath;
        }

        /// <summary>
        /// The file name is the node's title when a node is given, otherwise the default or custom
        /// reports label chosen by isDefaultView, followed by " - " and the tenant name, run
        /// through ReplaceInvalidCharsWith("_"), with .json appended. For example, node null and
        /// isDefaultView false give the Custom_reports label, the separator and the tenant name.
        /// </summary>
        public async Task ExportReports(ReportItemViewModel? node, bool isDefaultView, IFileDialogService dialog, CancellationToken cancellationToken)
        {
            var fileName = $"{(node == null ? (isDefaultView ? ReportingLocalization.Default_reports : ReportingLocalization.Custom_reports) : node.Title)} - {_appContext.CurrentTenant.Name}".ReplaceInvalidCharsWith("_") + ".json";
            var filePath = dialog.SetFilePath(fileName);

            // A null or empty path from the dialog ends the method before any service call.
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            // The existing file must be removed first, because the output is opened with
            // CreateNew, which throws when the path already exists.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            // A node exports only that custom report, by its id; without a node the view flag
            // selects all default or all custom reports.
            var stream = node != null ? await _reportService.ExportCustomReportsById(node.Id, cancellationToken) :
                isDefaultView ? await _reportService.ExportDefaultReports(cancellationToken) :
                await _reportService.ExportCustomReports(cancellationToken);

            // Throws ArgumentNullException when the service returns no stream; an empty file is
            // not created in that case, because the FileStream is opened afterwards.
            ArgumentNullException.ThrowIfNull(stream);
            using var fs = new FileStream(filePath, FileMode.CreateNew, FileAccess.Write);

            await stream.CopyToAsync(fs, cancellationToken);
        }

        /// <summary>
        /// Follows the same dialog, delete and CreateNew steps as ExportReports, exporting every
        /// report job under the Report_jobs label.
        /// </summary>
        public async Task ExportReportJobs(IFileDialogService dialog, CancellationToken cancellationToken)
        {
            var fileName = $"{ReportingLocalization.Report_jobs} - {_appContext.CurrentTenant.Name}".ReplaceInvalidCharsWith("_") + ".json";
            var filePath = dialog.SetFilePath(fileName);

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var stream = await _reportJobService.ExportAllReportJobs(cancellationToken);

            using var fs = new FileStream(filePath, FileMode.CreateNew, FileAccess.Write);

            await stream.CopyToAsync(fs, cancellationToken);
        }

        public async Task ExportReportJob(Guid reportJobId, string title, IFileDialogService dialog, CancellationToken cancellationToken)
        {
            // A null, empty or whitespace title falls back to the Report_job label.
            var fileName = $"{(string.IsNullOrWhiteSpace(title) ? ReportingLocalization.Report_job : title)} - {_appContext.CurrentTenant.Name}".ReplaceInvalidCharsWith("_") + ".json";
            var filePath = dialog.SetFilePath(fileName);

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var stream = await _reportJobService.ExportReportJob(reportJobId, cancellationToken);

            using var fs = new FileStream(filePath, FileMode.CreateNew, FileAccess.Write);

            await stream.CopyToAsync(fs, cancellationToken);
        }

        public async Task ExportAttachments(IFileDialogService dialog, CancellationToken cancellationToken)
        {
            // The Attachments label is passed through ReplaceInvalidCharsWith twice, once alone
            // and once as part of the full name.
            var fileName = $"{ReportingLocalization.Attachments.ReplaceInvalidCharsWith("_")} - {_appContext.CurrentTenant.Name}".ReplaceInvalidCharsWith("_") + ".json";
            var filePath = dialog.SetFilePath(fileName);

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var stream = await _attachmentService.ExportAttachments(cancellationToken);

            using var fs = new FileStream(filePath, FileMode.CreateNew, FileAccess.Write);

            await stream.CopyToAsync(fs, cancellationToken);
        }

        public async Task ExportAttachment(Guid attachmentId, string title, IFileDialogService dialog, CancellationToken cancellationToken)
        {
            // A blank title falls back to the Attachment label; this single attachment, exported
            // by id, is still written with a .json name.
            var fileName = $"{(string.IsNullOrWhiteSpace(title) ? ReportingLocalization.Attachment : title)} - {_appContext.CurrentTenant.Name}".ReplaceInvalidCharsWith("_") + ".json";
            var filePath = dialog.SetFilePath(fileName);

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var stream = await _attachmentService.ExportAttachmentsById(attachmentId, cancellationToken);

            using var fs = new FileStream(filePath, FileMode.CreateNew, FileAccess.Write);

            await stream.CopyToAsync(fs, cancellationToken);
        }

        /// <summary>
        /// Looks up the reportLanguage entry in the preset values; a missing key or a non-string
        /// value gives a null code, which is passed to LocalizationLanguage.FromCode together with
        /// the current localization.
        /// </summary>
        public LocalizationLanguage GetReportLanguage(ReportPresetDto preset)
        {
            preset.Values.TryGetValue("reportLanguage", out object? languageCode);

            return LocalizationLanguage.FromCode(languageCode as string, _appContext.CurrentLocalization);
        }
    }
}

using System.Globalization;
using combit.Reporting;
using Obbenix.Fa.ListLabels.PrintItems;
using Obbenix.Fa.ListLabels.PrintItems.PrintItems;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Obbenix.Fa.ListLabels;

/// <summary>
/// Runs the report jobs on the List &amp; Label engine: the provider hands out the reports by index,
/// each becomes a print item, and the engines come from <see cref="ListLabelWrapper"/>, one per
/// item or shared as <see cref="ListLabelScope.DefaultMode"/> says. Progress goes to the
/// notification service in the UI language; temp files the items write are deleted after the job.
/// </summary>
public class LlReportService
{
    private readonly IReportDataProvider _reportDataProvider;
    private readonly INotificationService _notificationService;
    private readonly Func<string, string> _getTempPathFunc;
    private readonly Action<string> _logMessage;

    public LlReportService(IReportDataProvider reportDataProvider, INotificationService notificationService,
        Func<string, string> getTempPathFunc, Action<string> logMessage)
    {
        _reportDataProvider = reportDataProvider;
        _notificationService = notificationService;
        _getTempPathFunc = getTempPathFunc;
        _logMessage = logMessage;
    }

    /// <summary>
    /// Exports the first report in the given format and returns the exported file.
    /// </summary>
    public async Task<string> ExportSingleAsync(LlExportTarget exportTarget, int uiLcId, CancellationToken cancellationToken)
    {
        var generatedFiles = new List<string>();
        try
        {
            using var scope = CreateScope();
            var (item, lcId) = await GetItemAsync(0, 1, uiLcId, generatedFiles, cancellationToken);
            await NotifyAsync(nameof(Properties.Resources.PrintingOneReport), 0, 1, uiLcId, cancellationToken);
            return await item.Export(scope.Acquire(lcId), exportTarget, cancellationToken);
        }
        finally
        {
            DeleteFiles(generatedFiles);
        }
    }

    /// <summary>
    /// Exports every report of the job as PDF and returns them as one PDF file.
    /// </summary>
    public async Task<string> ExportJobAsync(int uiLcId, CancellationToken cancellationToken)
    {
        var generatedFiles = new List<string>();
        try
        {
            var count = await _reportDataProvider.GetItemCountAsync(cancellationToken);
            var exportedFiles = new List<string>();
            using (var scope = CreateScope())
            {
                for (var i = 0; i < count; i++)
                {
                    var (item, lcId) = await GetItemAsync(i, count, uiLcId, generatedFiles, cancellationToken);
                    await NotifyAsync(nameof(Properties.Resources.Printing), i, count, uiLcId, cancellationToken);
                    exportedFiles.Add(await item.Export(scope.Acquire(lcId), LlExportTarget.Pdf, cancellationToken));
                }
            }

            if (exportedFiles.Count == 1)
                return exportedFiles[0];

            var jobFile = _getTempPathFunc($"{Guid.NewGuid()}.pdf");
            using var jobDocument = new PdfDocument();
            foreach (var file in exportedFiles)
            {
                using var document = PdfReader.Open(file, PdfDocumentOpenMode.Import);
                foreach (var page in document.Pages)
                    jobDocument.AddPage(page);
            }
            jobDocument.Save(jobFile);
            return jobFile;
        }
        finally
        {
            DeleteFiles(generatedFiles);
        }
    }

    /// <summary>
    /// Prints every report to the printer. The target is the format the caller offers for exports;
    /// printing doesn't use it.
    /// </summary>
    public async Task PrintAsync(LlExportTarget exportTarget, int uiLcId, CancellationToken cancellationToken)
    {
        var generatedFiles = new List<string>();
        try
        {
            var count = await _reportDataProvider.GetItemCountAsync(cancellationToken);
            using var scope = CreateScope();
            for (var i = 0; i < count; i++)
            {
                var (item, lcId) = await GetItemAsync(i, count, uiLcId, generatedFiles, cancellationToken);
                await NotifyAsync(count == 1 ? nameof(Properties.Resources.PrintingOneReport) : nameof(Properties.Resources.Printing), i, count, uiLcId, cancellationToken);
                await item.Print(scope.Acquire(lcId), null, cancellationToken);
            }
        }
        finally
        {
            DeleteFiles(generatedFiles);
        }
    }

    /// <summary>
    /// Opens the designer on the report's project file in the UI language and returns that file,
    /// which holds the designed layout when the designer closes.
    /// </summary>
    public Task<string> DesignAsync(PrintReportData printReportData, nint ownerHandle, int uiLcId, CancellationToken cancellationToken)
    {
        var generatedFiles = new List<string>();
        try
        {
            using var ll = ListLabelWrapper.Create(uiLcId);
            var item = CreateItem(printReportData, generatedFiles);
            item.Design(ll, ListLabelWrapper.SERVER_MODE ? nint.Zero : ownerHandle, cancellationToken);
            return Task.FromResult(printReportData.FileName);
        }
        finally
        {
            DeleteFiles(generatedFiles);
        }
    }

    private ListLabelScope<ListLabel> CreateScope()
    {
        return new ListLabelScope<ListLabel>(ListLabelScope.DefaultMode, ListLabelWrapper.Create, ListLabelWrapper.ApplyLanguage);
    }

    private async Task<(IPrintItem Item, int LcId)> GetItemAsync(int index, int count, int uiLcId,
        IList<string> generatedFiles, CancellationToken cancellationToken)
    {
        await NotifyAsync(nameof(Properties.Resources.GettingData), index, count, uiLcId, cancellationToken);
        var printReportData = await _reportDataProvider.GetAsync(index, cancellationToken);
        await NotifyAsync(count == 1 ? nameof(Properties.Resources.PreparingReportDataOneReport) : nameof(Properties.Resources.PreparingReportData),
            index, count, uiLcId, cancellationToken);
        return (CreateItem(printReportData, generatedFiles), printReportData.LcId);
    }

    /// <summary>
    /// An attachment is the PDF of its own template; the attachment file passes to the job, which
    /// deletes it afterwards.
    /// </summary>
    private IPrintItem CreateItem(PrintReportData data, IList<string> generatedFiles)
    {
        var reportData = new ReportData(data.ReportTitle, data.FileName, data.DataSet, data.ReportOptions, data.LocalizationStrings);
        if (!string.IsNullOrEmpty(data.AtatchmentFileName))
        {
            generatedFiles.Add(data.AtatchmentFileName);
            return new AttachmentReportItem(data.AtatchmentFileName, reportData, _getTempPathFunc, _logMessage, generatedFiles);
        }

        if (data.IsPdfTemplate)
            return new PdfTemplateReportItem(reportData, _getTempPathFunc, _logMessage, generatedFiles);

        if (data.IsDocumentTemplate)
            return new DocumentTemplateReportItem(reportData, _getTempPathFunc, _logMessage, generatedFiles);

        return new ReportItem(reportData, new ReportTypeInfo(data.HasDataMember, data.IsLabel), _getTempPathFunc, _logMessage, generatedFiles);
    }

    /// <summary>
    /// A single report carries no step numbers.
    /// </summary>
    private Task NotifyAsync(string resourceName, int index, int count, int uiLcId, CancellationToken cancellationToken)
    {
        var message = Properties.Resources.ResourceManager.GetString(resourceName, CultureInfo.GetCultureInfo(uiLcId)) ?? resourceName;
        return count == 1
            ? _notificationService.Notify(new Notification(message), cancellationToken)
            : _notificationService.Notify(new Notification(message, index + 1, count), cancellationToken);
    }

    private void DeleteFiles(IEnumerable<string> files)
    {
        foreach (var file in files)
        {
            try
            {
                if (File.Exists(file))
                    File.Delete(file);
            }
            catch (IOException ex)
            {
                _logMessage?.Invoke($"Could not delete temp file {file}: {ex.Message}");
            }
        }
    }
}

using System;
using System.IO;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Common;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// Preview holding one PDF file in PdfFile; replacing or clearing it deletes the previous file.
/// Initialized doubles as the not-busy flag for commands.
/// </summary>
public abstract class BaseReportPreviewViewModel : NavigatedViewModel
{
    /// <summary>
    /// Previous PdfFile value, kept so the old file can be deleted when the property changes.
    /// </summary>
    private string _pdfFile;
    private INotificationManager NotificationManager => this.GetRequiredService<INotificationManager>();
    [Reactive]
    public string PdfFile { get; protected set; }
    public virtual string SuggestedFileName => Title;
    public virtual bool SupportsJsonExport => true;
    public ReactiveCommand<Unit, Unit> OpenInNewWindowCommand { get; }
    public ReactiveCommand<Unit, string> RefreshCommand { get; }
    public ReactiveCommand<ISaveReportFileDialogService, string> SaveReportCommand { get; }
    public ReactiveCommand<TargetDialog, string> ExportReportCommand { get; }
    protected abstract Task<string> OnExportReport(ExportTarget target);
    protected override bool AutoInitialize => false;
    public BaseReportPreviewViewModel()
    {
        _pdfFile = string.Empty;
        PdfFile = string.Empty;
        var notBusy = this.WhenAnyValue(x => x.Initialized)
            .ObserveOn(RxApp.MainThreadScheduler);

        // Each new PdfFile value deletes the file it replaces, so previews never pile up on disk.
        this.WhenAnyValue(x => x.PdfFile)
            .Subscribe(file =>
            {
                if (!string.IsNullOrEmpty(_pdfFile) && File.Exists(_pdfFile))
                {
                    DeleteTempFile(_pdfFile);
                }
                _pdfFile = file;
            })
            .DisposeWith(Disposables);

        // Refresh has no notBusy gate, unlike the other commands.
        RefreshCommand = ReactiveCommand.CreateFromTask(
                async () => await ExportReport(ExportTarget.Pdf))
            .HandleExceptions(this);

        OpenInNewWindowCommand = ReactiveCommand.CreateFromTask(OpenInNewWindow, notBusy)
            .HandleExceptions(this);

        SaveReportCommand = ReactiveCommand.CreateFromTask(async (ISaveReportFileDialogService dialog) =>
        {
            var suggestedFileName = GetSuggestedFileName(".pdf");
            var saveTarget = dialog.PickSaveFile(suggestedFileName);

            if (saveTarget is null)
            {
                return string.Empty;
            }

            // Disables the other notBusy-gated commands while saving; the finally re-enables them
            // even on failure.
            Initialized = false;

            try
            {
                NotificationManager.Send(new NotificationMessage("Save report file"));
                // The existing preview is copied rather than re-exported; copying, not moving,
                // keeps the preview open.
                if (saveTarget.Format == ExportTarget.Pdf && HasPdfFile)
                {
                    System.IO.File.Copy(PdfFile, saveTarget.FilePath, overwrite:true);
                    return saveTarget.FilePath;
                }

                var reportPath = await ExportReport(saveTarget.Format, defaultDeleteFileHandling:false);

                // A failed export (flagged through HasException) or a cancelled one returns no
                // path, so there is no file to move.
                if (string.IsNullOrEmpty(reportPath))
                {
                    return string.Empty;
                }

                // Non-preview exports are temporary files, so they are moved into place.
                File.Move(reportPath, saveTarget.FilePath, overwrite:true);

                return saveTarget.FilePath;
            }
            finally
            {
                Initialized = true;
            }
        }, notBusy).HandleExceptions(this);

        ExportReportCommand = ReactiveCommand.CreateFromTask(async (TargetDialog x) =>
        {
            var suggestedExtension = ExportTargetHelper.GetFileExtension(x.Target);
            var suggestedFileName = GetSuggestedFileName(suggestedExtension);
            var directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            var filePath = x.Dialog.SetFilePath(suggestedFileName, directory);

            if (filePath is null)
            {
                return string.Empty;
            }

            if (x.Target == ExportTarget.Pdf && HasPdfFile)
            {
                File.Copy(PdfFile, filePath, overwrite:true);
                return filePath;
            }

            // inlineErrorState false makes export failures rethrow into HandleExceptions rather
            // than being swallowed.
            var reportPath = await ExportReport(x.Target, defaultDeleteFileHandling:false, inlineErrorState:false);

            File.Move(reportPath, filePath, overwrite:true);

            return filePath;
        }, notBusy).HandleExceptions(this);
    }
    /// <summary>
    /// Clearing PdfFile triggers the subscription that deletes the current preview file.
    /// </summary>
    protected override void OnDisposing() => PdfFile = string.Empty;

    /// <summary>
    /// Gets the suggested file name for saving the report, based on the report's suggested file name. The file name
    /// is sanitized to remove invalid characters and made unique within the user's documents folder.
    /// </summary>
    /// <remarks>Characters that are invalid in file names are replaced with underscores, as are spaces.</remarks>
    /// <param name="extension">The file extension to append to the suggested file name (e.g., ".pdf" or ".txt").</param>
    /// <returns>A sanitized, unique file name with the specified extension.
    /// Returns an empty string if the suggested file name is empty.</returns>
    private string GetSuggestedFileName(string extension)
    {
        var title = SuggestedFileName;
        if (string.IsNullOrWhiteSpace(title))
        {
            return string.Empty;
        }

        // Clean title from invalid file system characters
        var fileExtension = title.ReplaceInvalidCharsWith("_").Replace(' ', '_');

        // Get unique file name
        var directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        return FileNameHelper.GetUniqueFileName(directory, fileExtension, extension);
    }

    /// <summary>
    /// PdfFile can be non-empty yet gone from disk; both checks are needed before copying.
    /// </summary>
    private bool HasPdfFile => !string.IsNullOrEmpty(PdfFile) && File.Exists(PdfFile);

    /// <summary>
    /// Hands out a copy under a temp path so an external viewer can hold or delete it without
    /// touching the preview file. Returns the empty string unchanged when there is no preview.
    /// </summary>
    public string GetCopyPdfFile()
    {
        if (string.IsNullOrEmpty(PdfFile))
        {
            return PdfFile;
        }

        var extension = Path.GetExtension(PdfFile);

        var fileName = GetSuggestedFileName(extension);
        var tempFilesManager = this.GetRequiredService<ITempFilesManager>();

        var copyFilePath = tempFilesManager.GetTempPath(fileName);

        File.Copy(PdfFile, copyFilePath, overwrite:true);

        return copyFilePath;
    }
    public async Task<string> ExportReport(
        ExportTarget target,
        bool defaultDeleteFileHandling = true,
        bool inlineErrorState = true)
    {
        // Captured once so the catch filter tests the same token used for this export.
        var ct = CancellationToken;

        HasException = false;

        Initialized = false;
        var isPreview = target == ExportTarget.Pdf;
        var filePath = string.Empty;
        try
        {
            filePath = await OnExportReport(target);
        }
        catch (Exception ex) when (ex is OperationCanceledException || ct.IsCancellationRequested)
        {
            filePath = string.Empty;
        }
        catch when (!inlineErrorState)
        {
            Initialized = true;
            throw;
        }
        catch
        {
            HasException = true;
            filePath = string.Empty;
        }

        // Only PDF exports with default delete handling replace the preview; other exports return
        // a path the caller must move or delete.
        if (isPreview && defaultDeleteFileHandling)
        {
            PdfFile = filePath;
        }

        Initialized = true;

        return filePath;
    }

    /// <summary>
    /// Deletion failures are logged only, so a locked file never breaks the preview.
    /// </summary>
    private void DeleteTempFile(string pdfFile)
    {
        try
        {
            File.Delete(pdfFile);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error occurred while deleting temporary file: {PdfFile}", pdfFile);
        }
    }

    private async Task OpenInNewWindow()
    {
        var filePath = HasPdfFile ?
            GetCopyPdfFile() :
            await ExportReport(ExportTarget.Pdf, defaultDeleteFileHandling:false, inlineErrorState:false);

        RunProcess(filePath);
    }

    /// <summary>
    /// The file is deleted once the viewer process exits; the wait runs when the disposables are
    /// disposed, not at launch.
    /// </summary>
    public void RunProcess(string filePath)
    {
        var process = ProcessHelper.Start(filePath);
        if (process is not null)
        {
            _disposables.Add(Disposable.Create(async () =>
            {
                try
                {
                    // Runs inside an async void disposal callback, so every exception must be
                    // caught here.
                    await process.WaitForExitAsync();

                    if (process.HasExited)
                    {
                        File.Delete(filePath);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex,
                        "Error occurred while closing the report preview process. PdfFile: {PdfFile}", filePath);
                }
            }));
        }
    }
}

/*
 * Drives a file import from file choice to result message. It opens the chosen file once to detect
 * its source and item count, and stops with a failure dialog when the source is unknown or the
 * file holds no items. Otherwise the user confirms the import, and the file is reopened and
 * imported inside a cancellable progress dialog. On success, a message matching the imported
 * source is sent on the ReactiveUI message bus and a summary dialog is shown.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Rest.Client.Services.Reporting.Import;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Import;

public class ReportingImportHelper
{
    private readonly IReportingImportService _importService;
    private readonly IDialogService _dialogService;

    public ReportingImportHelper(
        IReportingImportService importService,
        IDialogService dialogService)
    {
        _importService = importService;
        _dialogService = dialogService;
    }

    public async Task ImportReportingItems(IFileDialogService fileDialog, CancellationToken cancellationToken)
    {
        string? filePath = fileDialog.GetFilePath(string.Empty);
        // A null or empty path returns without showing any dialog.
        if (string.IsNullOrEmpty(filePath))
            return;

        ImportSourceDetectionResult detection;
        // The detection stream is disposed before any dialog appears, so the file is not held open
        // while the user decides.
        using (FileStream detectStream = new(filePath, FileMode.Open, FileAccess.Read))
        {
            // This is the only place the method's cancellationToken is used. The import itself
            // uses the progress dialog's token instead.
            detection = await _importService.DetectImportSource(detectStream, cancellationToken);
        }

        // Unknown stops here, so the title and success switches below only ever see a
        // recognised source.
        if (detection.Source is ImportSource.Unknown)
        {
            // The unknown-file text goes in as the description and the invalid-file text as the
            // title.
            ShowImportFailed(ReportingLocalization.Import_unknown_file, ReportingLocalization.Import_invalid_import_file);
            return;
        }

        if (detection.ItemCount == 0)
        {
            ShowImportFailed(ReportingLocalization.Import_file_has_no_items);
            return;
        }

        // The default arm maps every other source value to the custom-reports title. The Unknown
        // arm cannot be reached because of the earlier return.
        string title = detection.Source switch
        {
            ImportSource.Unknown => throw new System.NotSupportedException(),
            ImportSource.ReportJobs => ReportingLocalization.Import_report_jobs_title,
            ImportSource.Attachments => ReportingLocalization.Import_attachments_title,
            _ => ReportingLocalization.Import_custom_reports_title
        };

        CustomDialogViewModel confirmDialog = new CustomDialogViewModel(_dialogService);
        // Declining the confirmation ends the method without importing.
        bool confirmed = confirmDialog.Show(
            string.Empty,
            title,
            string.Format(ReportingLocalization.Import_items_will_be_imported, detection.ItemCount),
            ReportingLocalization.Import_button,
            CommonLocalization.DefaultCancelButtonCaption,
            string.Empty,
            false,
            false,
            420);
        if (!confirmed)
            return;

        // The delegate reopens the file by path each time it runs and disposes the stream when the
        // import finishes.
        ImportProgressDialogViewModel progress = new(
            async ct =>
            {
                using FileStream importStream = new(filePath, FileMode.Open, FileAccess.Read);
                return await _importService.ImportReportingItems(importStream, ct);
            },
            _dialogService,
            title);

        // The result is null when the user cancelled or the import threw.
        ImportReportingItemsResult? result = progress.Run();

        // A thrown error and a result with zero imported items both show the same failure text.
        if (progress.Error is not null || (result is not null && result.ImportedCount == 0))
        {
            ShowImportFailed(ReportingLocalization.Import_no_items_could_be_imported);
            return;
        }

        // Reached with a null result only after a cancellation, which ends silently.
        if (result == null)
            return;

        // Branches on result.Source, not detection.Source. Each message carries a new Guid, and
        // the default arm covers custom reports and any other value.
        switch (result.Source)
        {
            case ImportSource.Attachments:
                MessageBus.Current.SendMessage(new ImportAttachmentsMessage(System.Guid.NewGuid()));
                break;
            case ImportSource.ReportJobs:
                MessageBus.Current.SendMessage(new ImportReportJobMessage(System.Guid.NewGuid()));
                break;
            default:
                MessageBus.Current.SendMessage(new ImportReportsMessage(System.Guid.NewGuid()));
                break;
        }

        // The template is formatted with ImportedCount as argument 0. For example, 5 imported
        // items fill that slot with 5.
        string successTemplate = result.Source switch
        {
            ImportSource.Attachments => ReportingLocalization.Import_attachments_success,
            ImportSource.ReportJobs => ReportingLocalization.Import_report_jobs_success,
            _ => ReportingLocalization.Import_custom_reports_success
        };

        CustomDialogViewModel doneDialog = new CustomDialogViewModel(_dialogService);
        doneDialog.Show(
            string.Empty,
            ReportingLocalization.Import_completed_title,
            string.Format(successTemplate, result.ImportedCount),
            string.Empty,
            ReportingLocalization.Import_close_button,
            string.Empty,
            true,
            false,
            420);
    }

    /// <summary>
    /// When no title is given, the generic failure title is used. These dialogs are 480 wide,
    /// against 420 for the other dialogs here.
    /// </summary>
    private void ShowImportFailed(string description, string? title = null)
    {
        CustomDialogViewModel dialog = new CustomDialogViewModel(_dialogService);
        dialog.Show(
            string.Empty,
            title ?? ReportingLocalization.Import_failed_title,
            description,
            string.Empty,
            ReportingLocalization.Import_close_button,
            string.Empty,
            true,
            false,
            480);
    }
}

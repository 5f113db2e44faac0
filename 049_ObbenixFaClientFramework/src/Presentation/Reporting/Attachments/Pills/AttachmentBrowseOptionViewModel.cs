/*
 * Attachment option that lets the user pick a local file and uploads it as the attachment's body.
 * The labels show a browse prompt until a file name is known, then the file label with that name
 * as subtitle. ActCommand asks the file dialog for a path and, if one comes back, updates the
 * labels, streams the file to the attachments service and broadcasts an uploaded message. It emits
 * true after an upload and false when no path was chosen.
 */
using System.IO;
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills
{
    public class AttachmentBrowseOptionViewModel : ViewModel, IAttachmentActionOption
    {
        #region Fields

        private readonly AttachmentItemViewModel _attachmentItemViewModel;
        private IFileDialogService _fileDialogService;

        #endregion

        #region Properties

        [Reactive]
        public string Title { get; private set; }

        [Reactive]
        public string SubTitle { get; private set; }

        public bool IsDisabled { get; }

        #endregion

        #region Commands

        public ReactiveCommand<Unit, bool> ActCommand { get; }

        #endregion

        #region Constructors

        public AttachmentBrowseOptionViewModel(AttachmentItemViewModel attachmentItemViewModel, IFileDialogService fileDialogService, bool isDisabled = false)
        {
            IsDisabled = isDisabled;
            _fileDialogService = fileDialogService;
            _attachmentItemViewModel = attachmentItemViewModel;
            // Example: an attachment whose FileName is null or empty gets the browse label, while
            // one named "a.pdf" gets the file label with "a.pdf" as subtitle.
            Title = string.IsNullOrEmpty(attachmentItemViewModel.FileName)
                ? ReportingLocalization.AttachmentBrowse_Browse
                : ReportingLocalization.AttachmentBrowse_File;
            SubTitle = attachmentItemViewModel.FileName ?? string.Empty;

            ActCommand = ReactiveCommand.CreateFromTask<bool>(async () =>
            {
                var filePath = _fileDialogService.GetFilePath(string.Empty);

                // A null or empty path means no file was chosen, so nothing is uploaded and the
                // command emits false.
                if (string.IsNullOrEmpty(filePath) == false)
                {
                    IAttachmentsService attachmentsService = this.GetRequiredService<IAttachmentsService>();

                    using FileStream fs = File.OpenRead(filePath);

                    // The using declaration keeps the stream open until the lambda returns, which
                    // is after the upload has been awaited.
                    string fileName = Path.GetFileName(filePath);
                    // The labels change before the upload, so they already show the new name even
                    // if the upload then fails.
                    SetFileName(fileName);

                    await attachmentsService.UploadAttachmentBody(_attachmentItemViewModel.Id, fs, fileName, CancellationToken);

                    SendMessage(new AttachmentBodyUploadedMessage(ViewModelId, _attachmentItemViewModel.Id));

                    return true;
                }

                return false;
            }).HandleExceptions(this);
        }

        #endregion

        /// <summary>
        /// Unlike the constructor, a null name is passed straight into SubTitle.
        /// </summary>
        public void SetFileName(string? fileName)
        {
            Title = ReportingLocalization.AttachmentBrowse_File;
            SubTitle = fileName;
        }
    }
}

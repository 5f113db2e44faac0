/*
 * Attachment option for choosing an attachment's template, with its subtitle kept in step with the
 * parent configure view model's Template. Choosing a template other than the current one saves it
 * through the attachments service, then updates the attachment item and the parent. The parent's
 * Template change refreshes SubTitle through the subscription. A changed message is then sent, and
 * OkCommand is run to signal completion.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills.Templates
{
    public class AttachmentTemplateOptionViewModel : ViewModel, IAttachmentViewModelOption
    {
        #region Fields

        private readonly AttachmentItemViewModel _attachmentItemViewModel;

        #endregion

        #region Properties

        [Reactive]
        public string Title { get; private set; }

        [Reactive]
        public string SubTitle { get; private set; }

        public bool IsDisabled { get; }

        #endregion

        #region Commands

        public ReactiveCommand<TemplateItem, Unit> ChangeTemplateCommand { get; }
        public ReactiveCommand<Unit, Unit> OkCommand { get; }

        #endregion

        #region Dependencies

        public AttachmentConfigureViewModel AttachmentConfigureViewModel { get; }
        #endregion

        #region Constructors

        public AttachmentTemplateOptionViewModel(AttachmentConfigureViewModel parent, AttachmentItemViewModel attachmentItemViewModel, bool isDisabled)
        {
            AttachmentConfigureViewModel = parent;

            Title = ReportingLocalization.AttachmentTemplate_Title;
            SubTitle = string.Empty;
            _attachmentItemViewModel = attachmentItemViewModel;
            IsDisabled = isDisabled;

            // Null templates are skipped, and SubTitle is set on the main thread scheduler; the
            // subscription lives as long as Disposables.
            parent.WhenAnyValue(x => x.Template).
                WhereNotNull().
                ObserveOn(RxApp.MainThreadScheduler).
                Subscribe(x =>
                {
                    SubTitle = x.Title;
                }).DisposeWith(Disposables);


            ChangeTemplateCommand = ReactiveCommand.CreateFromTask<TemplateItem>(async x =>
            {
                // Re-selecting the current template does nothing: there is no service call, no
                // message, and OkCommand is not run.
                if (x.Id == attachmentItemViewModel.TemplateId)
                {
                    return;
                }

                await this.GetRequiredService<IAttachmentsService>().UpdateAttachmentTemplate(
                    _attachmentItemViewModel.Id, x.Id, CancellationToken);


                // Local state changes only after the service call succeeds, so a failed update
                // leaves the item and the parent unchanged.
                _attachmentItemViewModel.TemplateId = x.Id;
                parent.Template = x;


                SendMessage(new AttachmentTemplateChangedMessage(parent.ViewModelId, _attachmentItemViewModel.Id));
                // OkCommand is assigned later in the constructor; running it has no effect of its
                // own beyond signalling its execution to subscribers.
                OkCommand?.Execute().Subscribe();
            }).HandleExceptions(this);

            OkCommand = ReactiveCommand.Create(() => { });

            _attachmentItemViewModel = attachmentItemViewModel;
        }

        public ViewModel GetViewModel() => this;

        #endregion
    }
}

/*
 * Configures one report attachment and previews it. The constructor copies display fields from the
 * attachment item, builds the commands and runs the template load as its init command. That load
 * fills Templates, sets Initialized and picks the stored template. While the view is active,
 * template changes and bus messages keep the title, HasBody and preview current. RefreshPreview is
 * the shared path to a preview: it builds a new one through GeneratePreviewCommand or refreshes
 * the existing one. The _isMissing flag, passed to ReportPreviewGate, decides whether a preview
 * may be generated or shown automatically, and whether the blank template is offered.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills.Templates;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using System.Reactive.Subjects;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using System.Linq;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Obbenix.Fa.Rest.Client.Services.Reporting.UserPreferences;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;

public class AttachmentConfigureViewModel : NavigatedViewModel, ICancellablePreview
{
    /// <summary>
    /// Checked by CanAcceptFiles with a case-insensitive suffix match, so "REPORT.PDF" is accepted
    /// and "report.docx" is not.
    /// </summary>
    private readonly string[] _allowedDragDropExtensions = [".pdf"];
    /// <summary>
    /// Fixed at construction; every preview path and the template filter consult it through
    /// ReportPreviewGate.
    /// </summary>
    private readonly bool _isMissing;
    /// <summary>
    /// Replaced on each PreviewAttachment call, which first disposes the previous instance.
    /// </summary>
    [Reactive]
    public AttachmentPreviewViewModel? AttachmentPreviewViewModel { get; private set; }

    /// <summary>
    /// RefreshPreview reads this to choose between building a new preview and refreshing the
    /// current one.
    /// </summary>
    [Reactive]
    public bool ShowPreview { get; private set; }

    /// <summary>
    /// Source of HasBody, TemplateId and Id; AutoRefreshCommand writes the new auto refresh value
    /// back to it.
    /// </summary>
    private AttachmentItemViewModel AttachmentItemViewModel { get; }

    public AttachmentOptionsCollectionViewModel AttachmentOptionsCollectionViewModel { get; }
    public ReactiveCommand<Unit, Unit> GeneratePreviewCommand { get; }
    public ReactiveCommand<bool, Unit> AutoRefreshCommand { get; }
    public ReactiveCommand<Unit, Unit> RefreshCommand { get; }
    private ReactiveCommand<Unit, Unit> RefreshCommandTemplates { get; }
    public override string HeaderDescription => ReportingLocalization.Attachments;

    public override string Group => ReportingLocalization.Attachments;

    public ReactiveCommand<string[], Unit> HandleFilesCommand { get; }

    public override bool ShowDescription => true;

    /// <summary>
    /// Gates every automatic preview; it is updated from the item, from upload messages and after
    /// action options run.
    /// </summary>
    [Reactive]
    public bool HasBody { get; set; }

    [Reactive]
    public bool AutoRefresh { get; set; }

    /// <summary>
    /// While activated, each non-null change may start an automatic preview.
    /// </summary>
    [Reactive]
    public TemplateItem Template { get; set; }

    /// <summary>
    /// Resolved from the service provider on every access, not cached.
    /// </summary>
    private IAttachmentsService AttachmentsService => this.GetRequiredService<IAttachmentsService>();

    [Reactive]
    public TemplateItem[] Templates { get; private set; } = [];
    
    public override bool CloseWhenFiscalYearChanged => false;
    
    public bool IsComposeMode { get; set; }
    
    public bool CanPreview => ReportPreviewGate.CanGenerate(_isMissing);

    public bool IsMissing => _isMissing;

    protected override bool AutoInitialize => false;
    /// <summary>
    /// Initialized stays false until RefreshCommandTemplates has loaded the template list.
    /// </summary>
    public AttachmentConfigureViewModel(AttachmentItemViewModel vm, bool isMissing = false)
    {
        Initialized = false;
        AttachmentItemViewModel = vm;
        _isMissing = isMissing;

        // From Dto, do not chage settings here !
        Id = vm.Id.ToString("N");
        Title = vm.Title;
        Subtitle = vm.SubTitle;
        Description = vm.Description;
        HasBody = vm.HasBody;
        AutoRefresh = vm.AutoRefresh;
        ImageName = "ReportAttachment";
        AttachmentOptionsCollectionViewModel = this.CreateViewModel<AttachmentOptionsCollectionViewModel>(() => new AttachmentOptionsCollectionViewModel(this, vm));
        Templates = [];

        // Mirrors the item's HasBody for the lifetime of this view model, not just while
        // activated.
        this.WhenAnyValue(x => x.AttachmentItemViewModel.HasBody)
            .Subscribe(x => HasBody = x)
            .DisposeWith(Disposables);

        GeneratePreviewCommand = ReactiveCommand.Create(PreviewAttachment).HandleExceptions(this);
        RefreshCommandTemplates  = ReactiveCommand.CreateFromTask(async () =>
        {
            // A missing attachment may not use the blank template, so the gate filters it out of
            // the list.
            var allowBlankTemplate = !_isMissing;
            var templates = await AttachmentsService.GetAllTemplates(CancellationToken);
            templates = ReportPreviewGate.FilterTemplateDropdown(
                templates, 
                allowBlankTemplate);
            // The none entry is always first, so two server templates give a three-item list.
            var noneItem = TemplateItem.Default with { Title = ReportingLocalization.AttachmentTemplate_None };
            Templates = templates.Select(x => new TemplateItem(x.Id, x.Title, x.SubTitle, x.Description)).Prepend(noneItem).ToArray();
            var selected = Templates.FirstOrDefault(x => x.Id == vm.TemplateId) ?? TemplateItem.Default;
            // If no template matches vm.TemplateId, TemplateItem.Default is used. Template is
            // assigned only when it differs, so an unchanged value raises no change notification
            // and no automatic preview.
            Initialized = true;
            if (selected != Template) Template = selected;
        }).HandleExceptions(this);
        AutoRefreshCommand = ReactiveCommand.CreateFromTask<bool>(async autoRefresh =>
        {
            // The preference is saved first; if that throws, the local state is not changed and no
            // message is sent.
            await PersistAutoRefresh(autoRefresh);
            AttachmentItemViewModel.AutoRefresh = autoRefresh;
            AutoRefresh = autoRefresh;
            this.SendMessage(new AttachmentSettingsChangedMessage(ViewModelId, AttachmentItemViewModel.Id));
            // Turning auto refresh off, or a missing attachment, ends here without refreshing the
            // preview.
            if (_isMissing || !AutoRefresh) return;

            await RefreshPreview();

        }).HandleExceptions(this);

        RefreshCommand = ReactiveCommand.CreateFromTask(RefreshPreview).HandleExceptions(this);
        HandleFilesCommand = ReactiveCommand.CreateFromTask(async (string[] files) =>
        {
            // Only a drop of exactly one file is uploaded; empty, null or multi-file drops do
            // nothing.
            if (files == null || files.Length == 0 || files.Length > 1) return Unit.Default;
            var file = files[0];

            FileStream? fs = null;
            // Upload errors are swallowed, and the steps after the finally block still run.
            try
            {
                fs = File.OpenRead(file);
                var fileName = Path.GetFileName(file);
                await AttachmentsService.UploadAttachmentBody(AttachmentItemViewModel.Id, fs, fileName, CancellationToken);
            }
            catch (Exception)
            {
                // ignore
            }
            finally
            {
                // The stream is null when File.OpenRead threw, so there is nothing to dispose.
                if (fs is not null)
                    await fs.DisposeAsync();
            }

            // Shows the dropped file's name in the browse option, if the options contain one.
            var providerSelector = AttachmentOptionsCollectionViewModel.Options
                .FirstOrDefault(x => x is AttachmentBrowseOptionViewModel) as AttachmentBrowseOptionViewModel;
            providerSelector?.SetFileName(Path.GetFileName(file));
            this.SendMessage(new AttachmentBodyUploadedMessage(ViewModelId, AttachmentItemViewModel.Id));
            await RefreshPreview();
            return Unit.Default;
        }).HandleExceptions(this);

        // Runs the template load as this view model's init command.
        this.ExecInitCommand(RefreshCommandTemplates).DisposeWith(Disposables);
    }

    /// <summary>
    /// Virtual, so a derived class can change how the auto refresh preference is stored.
    /// </summary>
    protected virtual async Task PersistAutoRefresh(bool autoRefresh)
    {
        var prefService = this.GetRequiredService<IUserAttachmentPreferencesService>();
        if (autoRefresh) await prefService.AddToAutoRefresh(AttachmentItemViewModel.Id, CancellationToken);
        else await prefService.RemoveFromAutoRefresh(AttachmentItemViewModel.Id, CancellationToken);
    }

    /// <summary>
    /// Every file must end in .pdf; an empty array passes because All is true for no elements.
    /// </summary>
    public bool CanAcceptFiles(string[] files)
        => files.All(f => _allowedDragDropExtensions.Any(ext => f.EndsWith(ext, StringComparison.OrdinalIgnoreCase)));

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);
        // WhenAnyValue also emits the current value on activation, so activating can trigger a
        // preview.
        this.WhenAnyValue(x => x.Template)
            .WhereNotNull()
            .Subscribe(async _ =>
            {
                if (HasBody && ReportPreviewGate.ShouldAutoPreview(_isMissing, AutoRefresh))
                {
                    await RefreshPreview();
                }
            })
            .DisposeWith(disposables);
        // Id holds the entity id in "N" format, so the message id is formatted the same way before
        // comparing. Updates go to the main thread because they change bound properties.
        MessageBus.Current.Listen<AttachmentSettingsChangingMessage>(MessageContract)
            .Where(msg => msg.EntityId.ToString("N") == Id)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(msg =>
            {
                Title = msg.Settings.Title.GetLocalizedName();
                Subtitle = msg.Settings.SubTitle.GetLocalizedName();
            })
            .DisposeWith(disposables);
        // Deleting this attachment closes the view.
        MessageBus.Current.Listen<AttachmentDeletedMessage>(MessageContract)
            .Where(msg => msg.EntityId == AttachmentItemViewModel.Id)
            .Subscribe(_ => this.SendMessage(new CloseMessage(ViewModelId) { Id = Id }))
            .DisposeWith(disposables);
        // Reloads the attachment list to learn whether the uploaded body is empty.
        MessageBus.Current.Listen<AttachmentBodyUploadedMessage>(MessageContract)
            .Where(msg => msg.EntityId == AttachmentItemViewModel.Id)
            .Subscribe(async _ =>
            {
                var attachments = await AttachmentsService.GetAttachments(cancellationToken: CancellationToken);
                var attachment = attachments.FirstOrDefault(x => x.Id == AttachmentItemViewModel.Id);
                if (attachment != null)
                {
                    HasBody = !attachment.IsEmpty;
                }
            })
            .DisposeWith(disposables);
    }

    /// <summary>
    /// Cancels only a preview that is still generating and not yet disposed; hiding it lets
    /// ResumeAutoPreviewIfNeeded build a new one later.
    /// </summary>
    public void CancelPreviewIfGenerating()
    {
        var vm = AttachmentPreviewViewModel;
        if (vm is not null && !vm.Initialized && !vm.IsDisposed)
        {
            vm.Cancel();
            ShowPreview = false;
        }
    }

    /// <summary>
    /// Builds a new preview only when none is shown and the attachment qualifies for automatic
    /// preview.
    /// </summary>
    public void ResumeAutoPreviewIfNeeded()
    {
        if (!ShowPreview && HasBody && ReportPreviewGate.ShouldAutoPreview(_isMissing, AutoRefresh))
            PreviewAttachment();
    }

    /// <summary>
    /// Copies the header fields so the preview shows the same title, subtitle, description and
    /// image.
    /// </summary>
    private void PreviewAttachment()
    {
        if (!ReportPreviewGate.CanGenerate(_isMissing)) return;
        AttachmentPreviewViewModel?.Dispose();
        var item = this.CreateViewModel(() => new AttachmentPreviewViewModel(AttachmentItemViewModel.Id));
        item.Title = Title;
        item.Subtitle = Subtitle;
        item.Description = Description;
        item.ImageName = ImageName;
        AttachmentPreviewViewModel = item;
        ShowPreview = true;
    }

    /// <summary>
    /// Only action options do anything here; a false result from ActCommand is filtered out and
    /// causes no reload. Each call adds a subscription to the view-model-wide Disposables.
    /// </summary>
    public void ExecuteOption(IAttachmentOption option)
    {
        if (option is IAttachmentActionOption act)
            act.ActCommand.Execute().Where(x => x)
                .SelectMany(_ => Observable.FromAsync(() =>
                    this.GetRequiredService<IAttachmentsService>().GetAttachments(cancellationToken: CancellationToken)))
                .Do(async list =>
                {
                    var attachment = list.FirstOrDefault(x => x.Id == AttachmentItemViewModel.Id);
                    if (attachment != null)
                    {
                        HasBody = !attachment.IsEmpty;
                    }

                    if (!HasBody) return;

                    if (ReportPreviewGate.ShouldAutoPreview(_isMissing, AutoRefresh))
                        await RefreshPreview();
                })
                .Subscribe()
                .DisposeWith(Disposables);
    }

    /// <summary>
    /// With no preview or a hidden one, a new one is generated; otherwise the existing preview
    /// refreshes itself.
    /// </summary>
    private async Task RefreshPreview()
    {
        if (!ReportPreviewGate.CanGenerate(_isMissing)) return;
        if (AttachmentPreviewViewModel == null || !ShowPreview) await GeneratePreviewCommand.Execute();
        else await AttachmentPreviewViewModel.RefreshCommand.Execute();
    }
}

/*
 * Edits one attachment's localized title, subtitle and description, plus its category, inside a
 * blade. RefreshCommand loads the settings and the category list, keeps snapshots of the loaded
 * text and then sets Initialized. From then on, text edits send AttachmentSettingsChangingMessage
 * as a live preview, and OkCommand is enabled once validation also passes. OkCommand saves through
 * the attachments service and sends AttachmentSettingsChangedMessage. CloseCommand instead
 * re-sends the snapshots so listeners can undo the preview, then closes the blade.
 */
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Models.Common;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;

public class AttachmentSettingsViewModel : BaseBladeContentViewModel
{
    public AttachmentSettingsViewModel(Guid attachmentsId, string title)
    {
        Title = new(title);
        // Title is built from the caller's title, but SubTitle, Description and Category are built
        // from their own property names. The three text fields are overwritten later by
        // InitDetails.
        SubTitle = new(nameof(SubTitle));
        Description = new(nameof(Description));
        Category = new(nameof(Category));
        Categories = [];
        ValidationViewModel = ValidationViewModelFactory.CreateFor(this);
        RefreshCommand = ReactiveCommand.CreateFromTask(() => InitDetails(attachmentsId));
        // OK is enabled only while both ValidationViewModel.IsValid and Initialized are true.
        OkCommand = ReactiveCommand.CreateFromTask(() => SaveDetails(attachmentsId),
            this.WhenAnyValue(x => x.ValidationViewModel.IsValid, x => x.Initialized, (x, y) => x && y));
        CloseCommand = ReactiveCommand.Create(() => RevertDetails(attachmentsId));
        // Edits are previewed once loaded.
        Title.JsonChanged.Merge(SubTitle.JsonChanged).Merge(Description.JsonChanged)
            .Where(_ => Initialized)
            .Subscribe(_ => UpdateDetails(attachmentsId))
            .DisposeWith(Disposables);
    }

    public LocalizedString Title { get; }

    public LocalizedString SubTitle { get; }

    public LocalizedString Description { get; }

    /// <summary>
    /// Category is replaced with a new instance on each load instead of being copied into. It is
    /// also not part of the JsonChanged merge, so changing it sends no preview.
    /// </summary>
    public LocalizedString Category { get; private set; }

    [Reactive]
    public CategoryInfo CategoryInfo { get; set; }

    public override ReactiveCommand<Unit, Unit> RefreshCommand { get; }
    public override ReactiveCommand<Unit, Unit> CloseCommand { get; }
    public override ReactiveCommand<Unit, Unit> OkCommand { get; }

    private LocalizedString OriginalTitle { get; set; }

    private LocalizedString OriginalSubTitle { get; set; }

    private LocalizedString OriginalDescription { get; set; }

    [Reactive]
    public CategoryInfo[] Categories { get; private set; }

    public Boolean CloseOnOuterClick => false;

    public override LocalizedString LocalizedTitle => Title;

    public ValidationViewModel ValidationViewModel { get; }

    #region Commands implementation

    private async Task InitDetails(Guid attachmentsId)
    {
        // Initialized is cleared first, so the JsonChanged events raised by CopyFrom during
        // loading send no preview messages, and OK stays disabled until loading finishes.
        Initialized = false;

        var attachmentsService = this.GetRequiredService<IAttachmentsService>();

        var attachmentDto = await attachmentsService.GetAttachmentSettings(attachmentsId, CancellationToken).ConfigureAwait(true);

        // Values are copied into the existing instances because the constructor's JsonChanged
        // subscriptions are attached to these objects. Replacing them would silently drop the live
        // preview.
        this.Title.CopyFrom(attachmentDto.Title);
        this.SubTitle.CopyFrom(attachmentDto.SubTitle);
        this.Description.CopyFrom(attachmentDto.Description);

        // The snapshots are taken after the copy, so RevertDetails restores the values as loaded,
        // not any later edits.
        this.OriginalTitle = LocalizedString.CreateFrom(this.Title);
        this.OriginalSubTitle = LocalizedString.CreateFrom(this.SubTitle);
        this.OriginalDescription = LocalizedString.CreateFrom(this.Description);

        this.Category = LocalizedString.CreateFrom(attachmentDto.Category);

        this.CategoryInfo = new CategoryInfo(attachmentDto.CategoryName, attachmentDto.Category);

        var attachmentsCategoriesService = this.GetRequiredService<IAttachmentCategoriesService>();

        var categories = await attachmentsCategoriesService.GetCategories(CancellationToken).ConfigureAwait(true);
        // Categories are shown sorted by name.
        this.Categories = categories.OrderBy(x => x.Name).Select(x => new CategoryInfo(x.Name, x.Category)).ToArray();

        // Re-initialize view-model
        Initialized = true;
    }

    /// <summary>
    /// Only broadcasts the current values; nothing is persisted here. It runs on every text change
    /// after initialization.
    /// </summary>
    private void UpdateDetails(Guid attachmentsId)
    {
        var dto = new AttachmentSettingsDto(
            this.Title.ToDto(),
            this.SubTitle.ToDto(),
            this.Description.ToDto(),
            this.Category.ToDto(),
            String.Empty);

        this.SendMessage(new AttachmentSettingsChangingMessage(this.ViewModelId, attachmentsId, dto));
    }

    /// <summary>
    /// The text fields come from the snapshots, but Category comes from its current value, because
    /// no snapshot of Category is kept.
    /// </summary>
    private void RevertDetails(Guid attachmentsId)
    {
        var dto = new AttachmentSettingsDto(
            this.OriginalTitle.ToDto(),
            this.OriginalSubTitle.ToDto(),
            this.OriginalDescription.ToDto(),
            this.Category.ToDto(),
            String.Empty);

        this.SendMessage(new AttachmentSettingsChangingMessage(this.ViewModelId, attachmentsId, dto));
        // The revert message is sent before closing, so listeners receive it while this view model
        // is still active.
        this.CloseViewModel();
    }

    private async Task SaveDetails(Guid attachmentsId)
    {
        var attachmentsService = this.GetRequiredService<IAttachmentsService>();

        var dto = new AttachmentSettingsDto(
            this.Title.ToDto(),
            this.SubTitle.ToDto(),
            this.Description.ToDto(),
            this.Category.ToDto(),
            String.Empty);

        // If this call throws, the changed message and the close below are skipped and the blade
        // stays open.
        await attachmentsService.UpdateAttachmentSettings(attachmentsId, dto, this.CancellationToken).ConfigureAwait(true);

        // Listeners are told only after the update has completed.
        this.SendMessage(new AttachmentSettingsChangedMessage(this.ViewModelId, attachmentsId));
        this.CloseViewModel();
    }

    #endregion Commands implementation
}

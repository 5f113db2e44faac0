/*
 * Lists attachments in a reporting overview tile and lets the user create new ones. OnGetItems
 * loads every attachment through IAttachmentsService, maps them to tile items and sorts them by
 * title. While the parent is active, several sources feed ThrottleRefreshCommand: local attachment
 * messages pass the affected entity id, while server notifications, reconnects and imports pass
 * null. These subscriptions are disposed with the activation disposable. CreateCommand creates an
 * empty attachment on the server, announces it, navigates to its configuration view and, with
 * permission, opens its properties.
 */
using System.Linq;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services;
using Obbenix.Fa.Rest.Client.Services.Reporting;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Attachments;

public class AttachmentsItemsAdapter : ReportingItemsAdapterBase
{
    /// <summary>
    /// Category administration is always visible for this adapter, with no permission check.
    /// </summary>
    protected override IObservable<bool> OnGetIsCategoryAdministrationVisibleObservable()
    {
        return Observable.Return(true);
    }

    /// <summary>
    /// The toolbar is shown only while the user holds the attachment create permission.
    /// </summary>
    protected override IObservable<bool> OnGetToolbarVisibleObservable()
    {
        return ObservableHasPermissionFor("reporting.attachments.create");
    }

    /// <summary>
    /// Mirrors the create permission and is updated only while the parent is active.
    /// </summary>
    [Reactive]
    public bool CreateAccessed { get; private set; }

    public ReactiveCommand<Unit, Unit> CreateCommand { get; }

    public AttachmentsItemsAdapter() : base()
    {
        // The command can run only while Context.HasReportLicense is true. It is disposed with the
        // adapter's own Disposables, not the activation disposable, so it lives as long as the
        // adapter.
        CreateCommand = ReactiveCommand
            .CreateFromTask(CreateAttachment, Context.WhenAnyValue(x => x.HasReportLicense))
            .HandleExceptions(this)
            .DisposeWith(Disposables);
    }

    protected override void OnWhenParentActivated(CompositeDisposable disposable)
    {
        // The base subscriptions are set up first and share the same disposable, so all of them
        // end together on deactivation.
        base.OnWhenParentActivated(disposable);

        ObservableHasPermissionFor("reporting.attachments.create")
            .Subscribe(x => CreateAccessed = x)
            .DisposeWith(disposable);

        // Entity ids are formatted with "N" (32 hex digits, no hyphens), the same format
        // ReportJobTileItemViewModel uses for its EntityId.
        MessageBus.Current
            .Listen<AttachmentCreatedMessage>(MessageContract)
            .Select(msg => msg.EntityId.ToString("N"))
            .InvokeCommand(ThrottleRefreshCommand)
            .DisposeWith(disposable);

        MessageBus.Current
            .Listen<AttachmentSettingsChangedMessage>(MessageContract)
            .Select(msg => msg.EntityId.ToString("N"))
            .InvokeCommand(ThrottleRefreshCommand)
            .DisposeWith(disposable);

        MessageBus.Current
            .Listen<AttachmentBodyUploadedMessage>(MessageContract)
            .Select(msg => msg.EntityId.ToString("N"))
            .InvokeCommand(ThrottleRefreshCommand)
            .DisposeWith(disposable);

        var notificationClient = this.GetRequiredService<INotificationClient<AttachmentsUpdatedNotification>>();
        // Throttle turns a burst of notifications into one refresh, fired 1000 ms after the last
        // one. The notification carries no entity, so null is passed.
        notificationClient.NotificationsStream
            .Throttle(TimeSpan.FromMilliseconds(RefreshThrottlePeriod))
            .Select(_ => (string) null)
            .InvokeCommand(ThrottleRefreshCommand)
            .DisposeWith(disposable);

        // Each time the notification client connects, the whole list is refreshed as well.
        notificationClient.Connected
            .Select(_ => (string) null)
            .InvokeCommand(ThrottleRefreshCommand)
            .DisposeWith(disposable);

        // Attachments präsentation is imported, refresh the list of attachments
        MessageBus.Current
            .Listen<ImportAttachmentsMessage>()
            .Select(_ => (string) null)
            .InvokeCommand(ThrottleRefreshCommand)
            .DisposeWith(disposable);
    }

    protected override async Task<IReadOnlyList<ReportingTileItemBaseViewModel>> OnGetItems(CancellationToken cancellation)
    {
        // Both filter arguments are left at their defaults.
        IReadOnlyList<AttachmentDto> loaded = await this.GetRequiredService<IAttachmentsService>()
            .GetAttachments(default, default, cancellation);

        var res = new List<ReportingTileItemBaseViewModel>();

        // sort by title
        res.AddRange(MapperHelper.MapAttachments(this, loaded).OrderBy(x => x.Title));

        return res.AsReadOnly();
    }


    /// <summary>
    /// The order matters: the server creates the attachment first, and only the returned id and
    /// title are used for the message, navigation and properties.
    /// </summary>
    private async Task CreateAttachment(CancellationToken cancellationToken)
    {
        // The Guid is generated on the client. All texts start as LocalizedStringDto.Empty and no
        // template is set.
        CreateAttachmentDto createAttachmentDto =
            new CreateAttachmentDto(Id: Guid.NewGuid(), Title: LocalizedStringDto.Empty,
                SubTitle: LocalizedStringDto.Empty, Description: LocalizedStringDto.Empty,
                Category: LocalizedStringDto.Empty, TemplateId: null);

        AttachmentDto result = await this.GetRequiredService<IAttachmentsService>().CreateAttachment(createAttachmentDto, cancellationToken);

        // refresh inside tile
        this.SendMessage(new AttachmentCreatedMessage(this.ViewModelId, result.Id));

        AttachmentItemViewModel attachment = MapperHelper.MapAttachment(result);

        // navigate to the new attachment
        AttachmentConfigureViewModel vm = this.CreateViewModel(
            () => new AttachmentConfigureViewModel(attachment, false), false);
        this.NavigateModel(vm);

        // automatically open properties sideblade if the user has permission for it
        if(HasPermissionFor("reporting.attachments.properties"))
        {
            // Runs after navigation, so the properties side blade opens over the new configure
            // view.
            await SideBladePropertiesHelper.OpenAttachmentProperties(this, result.Id, result.Title);
        }
    }

    /// <summary>
    /// In milliseconds. The field is static and not readonly, so one value is shared by all
    /// instances.
    /// </summary>
    private static int RefreshThrottlePeriod = 1000;
}

using System.Collections.Generic;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.AssignTenants;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;

/// <summary>
/// Tenant assignment for an attachment; the base class drives loading, selection and saving through
/// the overrides below.
/// </summary>
public class AssignAttachmentTenantsViewModel : BaseAssignTenantsViewModel
{
    private IAttachmentsService AttachmentsService => this.GetRequiredService<IAttachmentsService>();
    [Reactive]
    public AttachmentItemViewModel? AttachmentItem { get; set; }
    /// <summary>
    /// Null attachments are filtered out, so the base only sees a real item once one is set.
    /// </summary>
    protected override IObservable<object> GetItemObservable() =>
        this.WhenAnyValue(x => x.AttachmentItem)
            .WhereNotNull()
            .Select(x => (object)x);

    /// <summary>
    /// Assigning depends only on the user being an admin; it is re-evaluated each time a non-null
    /// attachment is set.
    /// </summary>
    protected override IObservable<bool> GetCanAssignObservable() =>
        this.WhenAnyValue(x => x.AttachmentItem)
            .WhereNotNull()
            .Select(_ => IsAdmin);

    /// <summary>
    /// Only valid once AttachmentItem is set; the null-forgiving access throws otherwise.
    /// </summary>
    protected override Guid GetItemId() => AttachmentItem!.Id;

    protected override string GetTitle(object item) => ((AttachmentItemViewModel)item).Title;

    protected override async Task<IReadOnlyCollection<Guid>> GetVisibleTenantIds(Guid id)
    {
        var visibility = await AttachmentsService.GetAttachmentVisibility(id, CancellationToken);
        return visibility.VisibleForTenantList;
    }

    protected override Task SaveTenantAssignments(Guid id, Guid[] tenantIds) =>
        AttachmentsService.MakeVisibleForTenants(id, tenantIds, CancellationToken);

    /// <summary>
    /// Carries the attachment id so listeners can refresh that one item.
    /// </summary>
    protected override void SendAssignedMessage() =>
        this.SendMessage(new AttachmentTenantAssignedMessage(ViewModelId, AttachmentItem!.Id));
}

using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Common.AssignTenants;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;

/// <summary>
/// Reuses the tenant picker without a backing item: the chosen ids are handed to SaveTask instead
/// of a service.
/// </summary>
public class TransferReminderSettingsViewModel : BaseAssignTenantsViewModel
{
    public Func<Guid[], Task>? SaveTask { get; set; }
    /// <summary>
    /// The current tenant is hidden from the list here.
    /// </summary>
    protected override bool ShowCurrentTenant => false;

    /// <summary>
    /// SubTitle stands in for the item, so the picker stays inert until SubTitle is set.
    /// </summary>
    protected override IObservable<object> GetItemObservable() =>
        this.WhenAnyValue(x => x.SubTitle)
            .WhereNotNull()
            .Select(x => (object)x);

    protected override IObservable<bool> GetCanAssignObservable() =>
        Observable.Return(true);

    /// <summary>
    /// There is no item; the empty id is passed along and ignored by the overrides below.
    /// </summary>
    protected override Guid GetItemId() => Guid.Empty;

    protected override string GetTitle(object item) => SubTitle!;

    /// <summary>
    /// Nothing starts preselected.
    /// </summary>
    protected override Task<IReadOnlyCollection<Guid>> GetVisibleTenantIds(Guid id) =>
        Task.FromResult<IReadOnlyCollection<Guid>>([]);

    protected override async Task SaveTenantAssignments(Guid id, Guid[] tenantIds)
    {
        // SaveTask must be assigned before saving; without it this throws instead of silently
        // dropping the selection.
        ArgumentNullException.ThrowIfNull(SaveTask, $"{nameof(SaveTask)}");
        await SaveTask(tenantIds);
    }
    protected override void SendAssignedMessage()
    {
        // No specific message required
    }
}

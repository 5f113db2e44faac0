using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.AssignTenants;

/// <summary>
/// The tenant picker behind AssignTenantsView: once the item is set (GetItemObservable), it lists the
/// session's tenants with the item's visible ones ticked; AssignCommand saves the ticked tenant ids,
/// tells the others and closes.
/// </summary>
public abstract class BaseAssignTenantsViewModel : ViewModel
{
    /// <summary>
    /// The service is resolved anew on each access.
    /// </summary>
    private ITenantService TenantService => this.GetRequiredService<ITenantService>();

    protected BaseAssignTenantsViewModel()
    {
        Tenants = [];
        AssignedTenants = [];

        LoadCommand = ReactiveCommand.CreateFromTask<object>(Load).HandleExceptions(this);
        AssignCommand = ReactiveCommand.CreateFromTask(Assign, GetCanAssignObservable()).HandleExceptions(this);
        // Closes with Ok false and saves nothing.
        CancelCommand = ReactiveCommand.Create(() => { this.SendMessage(new CloseMessage(ViewModelId) { Ok = false }); return false; });

        // Each item the observable emits reloads the tenant list.
        GetItemObservable()
            .InvokeCommand(LoadCommand)
            .DisposeWith(Disposables);
    }

    /// <summary>
    /// Whether the session's own tenant is listed (ticked and fixed).
    /// </summary>
    protected virtual bool ShowCurrentTenant => true;

    [Reactive]
    public string? SubTitle { get; set; }

    [Reactive]
    public TenantAssignmentViewModel[] Tenants { get; private set; }

    [Reactive]
    public TenantAssignmentViewModel[] AssignedTenants { get; private set; }

    public ReactiveCommand<object, Unit> LoadCommand { get; }

    public ReactiveCommand<Unit, bool> AssignCommand { get; }

    public ReactiveCommand<Unit, bool> CancelCommand { get; }

    protected abstract IObservable<object> GetItemObservable();

    protected abstract IObservable<bool> GetCanAssignObservable();

    protected abstract Guid GetItemId();

    protected abstract string GetTitle(object item);

    protected abstract Task<IReadOnlyCollection<Guid>> GetVisibleTenantIds(Guid id);

    protected abstract Task SaveTenantAssignments(Guid id, Guid[] tenantIds);

    protected abstract void SendAssignedMessage();

    private async Task Load(object item)
    {
        SubTitle = GetTitle(item);
        var visible = (await GetVisibleTenantIds(GetItemId())).ToHashSet();
        var currentTenantId = Context.CurrentTenant.Id;
        // The session's own tenant is always ticked and marked fixed by the last argument. When
        // ShowCurrentTenant is false, it is left out of both lists.
        Tenants = (await TenantService.GetTenants(CancellationToken))
            .Where(t => ShowCurrentTenant || t.TenantId != currentTenantId)
            .Select(t => new TenantAssignmentViewModel(t.TenantId, t.Name, t.PostalCode, t.City,
                visible.Contains(t.TenantId) || t.TenantId == currentTenantId, t.TenantId == currentTenantId))
            .ToArray();
        AssignedTenants = Tenants.Where(t => t.Assigned).ToArray();
        foreach (var tenant in Tenants)
        {
            // Skip(1) drops the value WhenAnyValue emits on subscribe, which AssignedTenants
            // already reflects.
            tenant.WhenAnyValue(x => x.Assigned)
                .Skip(1)
                .Subscribe(_ => AssignedTenants = Tenants.Where(t => t.Assigned).ToArray())
                .DisposeWith(Disposables);
        }
    }

    private async Task<bool> Assign()
    {
        // Exactly the ticked tenants are saved.
        await SaveTenantAssignments(GetItemId(), AssignedTenants.Select(t => t.TenantId).ToArray());
        SendAssignedMessage();
        this.SendMessage(new CloseMessage(ViewModelId));
        return true;
    }
}

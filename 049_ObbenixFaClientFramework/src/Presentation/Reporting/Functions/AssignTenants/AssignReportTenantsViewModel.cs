using System.Collections.Generic;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.AssignTenants;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;

/// <summary>
/// Tenant assignment for a report, mirroring the attachment variant but gated by the report's own
/// permission flag.
/// </summary>
public class AssignReportTenantsViewModel : BaseAssignTenantsViewModel
{
    private IReportService ReportService => this.GetRequiredService<IReportService>();
    [Reactive]
    public ReportItemViewModel? ReportItem { get; set; }
    protected override IObservable<object> GetItemObservable() =>
        this.WhenAnyValue(x => x.ReportItem)
            .WhereNotNull()
            .Select(x => (object)x);

    /// <summary>
    /// Unlike attachments, the report item decides via CanAssignTenants, not the admin role.
    /// </summary>
    protected override IObservable<bool> GetCanAssignObservable() =>
        this.WhenAnyValue(x => x.ReportItem)
            .WhereNotNull()
            .Select(x => x.CanAssignTenants);

    /// <summary>
    /// Only valid once ReportItem is set; the null-forgiving access throws otherwise.
    /// </summary>
    protected override Guid GetItemId() => ReportItem!.Id;

    protected override string GetTitle(object item) => ((ReportItemViewModel)item).Title;

    protected override async Task<IReadOnlyCollection<Guid>> GetVisibleTenantIds(Guid id)
    {
        var visibility = await ReportService.GetReportVisibility(id, CancellationToken);
        return visibility.VisibleForTenantList;
    }

    protected override Task SaveTenantAssignments(Guid id, Guid[] tenantIds) =>
        ReportService.MakeVisibleForTenants(id, tenantIds, CancellationToken);

    /// <summary>
    /// Carries the report id so listeners can refresh that one item.
    /// </summary>
    protected override void SendAssignedMessage() =>
        this.SendMessage(new ReportTenantAssignedMessage(ViewModelId, ReportItem!.Id));
}

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.AssignTenants;

/// <summary>
/// One row of the tenant picker (AssignTenantsView): the tenant's columns and its Assigned check box.
/// The current tenant's row is shown greyed and cannot be toggled.
/// </summary>
public class TenantAssignmentViewModel : ReactiveObject
{
    public TenantAssignmentViewModel(Guid tenantId, string name, string postalCode, string city, bool assigned, bool isCurrentTenant)
    {
        TenantId = tenantId;
        Name = name;
        PostalCode = postalCode;
        City = city;
        Assigned = assigned;
        IsCurrentTenant = isCurrentTenant;
    }

    public Guid TenantId { get; }

    public string Name { get; }

    public string PostalCode { get; }

    public string City { get; }

    public bool IsCurrentTenant { get; }

    [Reactive] public bool Assigned { get; set; }
}

/*
 * Represents a tenant-scoped category with a localized name and a default flag. Outside code
 * builds it only through Create, which passes the values to the private constructor, and TenantId
 * cannot change after initialisation.
 */
using Obbenix.Fa.Cockpits.Domain.Abstractions;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Domain.Entities;

public class Category : AuditableEntity<Guid>
{
    public LocalizedString Name { get; set; }

    public bool IsDefault { get; set; }

    public Guid TenantId { get; init; }

    private Category() { }

    private Category(Guid id, LocalizedString name, bool isDefault, Guid tenantId)
    {
        Id = id;
        Name = name;
        IsDefault = isDefault;
        TenantId = tenantId;
    }

    public static Category Create(Guid id, LocalizedString name, bool isDefault, Guid tenantId) => new(id, name, isDefault, tenantId);
}

/*
 * Tenant visibility enumeration with two instances, all with Id 1 and custom with Id 2, which
 * GetAll reads by reflection.
 */
namespace Obbenix.Fa.Cockpits.Domain.Common;

public class TenantVisibilityType : Enumeration<TenantVisibilityType>
{
    public TenantVisibilityType(int id, string name)
        : base(id, name)
    {
    }

    public static TenantVisibilityType All { get; } = new TenantVisibilityType(1, "all");
    public static TenantVisibilityType Custom { get; } = new TenantVisibilityType(2, "custom");
}

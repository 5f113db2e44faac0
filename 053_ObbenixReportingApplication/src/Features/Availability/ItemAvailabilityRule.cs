/*
 * Maps existence and visibility flags to an ItemAvailability, checking existence before
 * visibility.
 */
using Obbenix.Fa.Reporting.Contracts.Models;

namespace Obbenix.Reporting.Application.Features.Availability;

public static class ItemAvailabilityRule
{
    public static ItemAvailability ForReport(bool existsInMaster, bool isDefault, bool isVisibleToTenant)
    {
        if (!existsInMaster) return ItemAvailability.NotFound;
        // Default reports count as visible to every tenant: isDefault true with isVisibleToTenant
        // false still gives Available.
        if (!isDefault && !isVisibleToTenant) return ItemAvailability.NotVisibleToTenant;
        return ItemAvailability.Available;
    }

    public static ItemAvailability ForAttachment(bool existsInMaster, bool isVisibleToTenant)
    {
        if (!existsInMaster) return ItemAvailability.NotFound;
        // Attachments have no default case, so they need explicit tenant visibility.
        if (!isVisibleToTenant) return ItemAvailability.NotVisibleToTenant;
        return ItemAvailability.Available;
    }
}

/*
 * Applies group-level report hiding: IsHidden hides a report only when it is a default report, the
 * user is not an admin, and the group's hidden set lists it.
 */
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;

namespace Obbenix.Reporting.Application.Common.Helpers;

public static class GroupVisibilityFilter
{
    public static bool IsHidden(bool isDefault, bool isAdmin, Guid reportId, IReadOnlySet<Guid> hiddenForGroup) =>
        isDefault && !isAdmin && hiddenForGroup.Contains(reportId);

    /// <summary>
    /// Takes the first role other than Administrator, or null when there is none.
    /// </summary>
    public static UserGroupKey CurrentUserGroupKey(IExecutionContextAccessor executionContextAccessor) =>
        UserGroupKey.Of(executionContextAccessor.Roles
            .FirstOrDefault(r => r != "Administrator"));
}

/*
 * Thrown when the current user lacks a permission; the PermissionKey is kept on the exception and
 * formatted into its message.
 */
using Obbenix.Fa.BuildingBlocks.Application.Authorization;

namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class ForbiddenPermissionException(PermissionKey permission) : ObbenixBaseException($"The current user does not have permission '{permission}'.")
{
    public PermissionKey Permission { get; } = permission;
}

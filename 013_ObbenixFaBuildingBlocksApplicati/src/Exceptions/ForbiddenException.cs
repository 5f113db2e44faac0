/*
 * Authorization failure built only through the Forbid factories, which read the user id and roles
 * from the execution context and take an optional required role.
 */
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public partial class ForbiddenException : ObbenixBaseException
{
    public string? UserName { get; }
    public string[]? Roles { get; }
    public string? RequiredRole { get; }

    public static ForbiddenException Forbid(string requiredRole, IExecutionContextAccessor executionContextAccessor)
    {
        return new ForbiddenException(executionContextAccessor.UserId, executionContextAccessor.Roles, requiredRole);
    }

    public static ForbiddenException Forbid(IExecutionContextAccessor executionContextAccessor)
    {
        return new ForbiddenException(executionContextAccessor.UserId, executionContextAccessor.Roles, null);
    }

    /// <summary>
    /// With requiredRole null the message is generic; otherwise it names the role. For example,
    /// user id u1 and role Admin give "User 'u1' needs the role 'Admin'.". UserName holds the
    /// accessor's UserId, not a separate name.
    /// </summary>
    private ForbiddenException(string? userName, string[]? roles, string? requiredRole)
        : base(requiredRole == null
            ? $"User '{userName}' is not allowed to do this."
            : $"User '{userName}' needs the role '{requiredRole}'.")
    {
        UserName = userName;
        Roles = roles;
        RequiredRole = requiredRole;
    }
}

using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.UserAccess.Application.Common;
using Obbenix.UserAccess.Application.Common.Contracts;
namespace Obbenix.UserAccess.Application.Features;

/// <summary>
/// Controller for retrieving the current authenticated user's permissions.
/// </summary>
[ApiExplorerSettings(GroupName = "User Access")]
public class CurrentUserPermissionsController : ApiControllerBase
{
    /// <summary>
    /// Gets the permissions of the currently authenticated user.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token for the request.</param>
    /// <returns>A <see cref="CurrentUserPermissionsDto"/> containing the current user's ID and permissions.</returns>
    [Authorize]
    [HttpGet("/api/finance/v1/user-access/me/permissions")]
    public async Task<CurrentUserPermissionsDto> Get(CancellationToken cancellationToken)
        => await Mediator.Send(new GetCurrentUserPermissionsQuery() , cancellationToken);
}

/// <summary>
/// Query for retrieving the current authenticated user's permissions.
/// </summary>
public record GetCurrentUserPermissionsQuery : QueryBase<CurrentUserPermissionsDto>
{
}
/// <summary>
/// Data transfer object representing the current user's ID and permissions.
/// </summary>
/// <param name="UserId">The identifier of the current user.</param>
/// <param name="Permissions">A collection of permission keys assigned to the user.</param>
public record CurrentUserPermissionsDto(
	string UserId,
	IReadOnlyCollection<string> Permissions);
/// <summary>
/// Handler that retrieves the permissions of the current authenticated user via 
/// <see cref="IExecutionContextAccessor"/> and 
/// <see cref="Obbenix.Fa.BuildingBlocks.Application.Authorization.ICurrentUserAccountService"/>.
/// </summary>
/// <param name="executionContextAccessor">Provides access to the current user's execution context.</param>
/// <param name="currentUserPermissionService">Service that resolves the current user's permissions.</param>
internal sealed class GetCurrentUserPermissionsQueryHandler(
	IExecutionContextAccessor executionContextAccessor,
	Obbenix.Fa.BuildingBlocks.Application.Authorization.ICurrentUserAccountService currentUserPermissionService)
: IRequestHandler<GetCurrentUserPermissionsQuery, CurrentUserPermissionsDto>
{
    /// <summary>
    /// Only reachable through the Authorize endpoint, so the execution context is expected to carry
    /// an authenticated user id.
    /// </summary>
    public async Task<CurrentUserPermissionsDto> Handle(
		GetCurrentUserPermissionsQuery request,
		CancellationToken cancellationToken)
    {
		// The id comes from the execution context, not from the request, so a caller can only ever
		// read their own permissions.
		var userId = executionContextAccessor.UserId;
		var permissions = await currentUserPermissionService.GetPermissionsAsync(userId, cancellationToken);
		// Keys are sorted with the default string comparer so the order is stable between calls,
		// and duplicates are kept as returned by the service.
		var permissionKeys = permissions
			.Select(permission => permission.Value)
			.OrderBy(permission => permission)
			.ToArray();

		// The user id is echoed back so the client can match the permission list to the signed-in
		// account.
		return new CurrentUserPermissionsDto(
			userId,
			permissionKeys);
	}
}

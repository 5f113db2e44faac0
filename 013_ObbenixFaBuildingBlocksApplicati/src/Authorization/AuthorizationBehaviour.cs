/*
 * Enforces permission attributes on MediatR requests before the handler runs. The
 * RequirePermissionAttribute set for a request type is read by reflection and cached, and requests
 * without any attributes pass straight through. Otherwise the current user id must be non-blank,
 * and each required key is checked against the account service. PermissionKey trims and lowercases
 * keys so that attribute values and checked keys compare the same way.
 */
using System.Collections.Concurrent;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.BuildingBlocks.Application.Authorization;

public class AuthorizationBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
{
    /// <summary>
    /// This field is static in a generic class, so each closed TRequest/TResponse pair gets its own
    /// dictionary, holding just the entry for its TRequest.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, RequirePermissionAttribute[]> PermissionsCache = new();

    private readonly ICurrentUserAccountService _currentUserAccountService;
    private readonly IExecutionContextAccessor _executionContextAccessor;

    public AuthorizationBehaviour(
        ICurrentUserAccountService currentUserAccountService,
        IExecutionContextAccessor executionContextAccessor)
    {
        _currentUserAccountService = currentUserAccountService;
        _executionContextAccessor = executionContextAccessor;
    }

    public async Task<TResponse> Handle(
        TRequest request,
        RequestHandlerDelegate<TResponse> next,
        CancellationToken cancellationToken)
    {
        // inherit: true also counts attributes on base request classes. Reading the attributes
        // runs their constructors, so a blank key throws here.
        var requiredPermissions = PermissionsCache.GetOrAdd(
            typeof(TRequest),
            static requestType => requestType
                .GetCustomAttributes(typeof(RequirePermissionAttribute), inherit: true)
                .Cast<RequirePermissionAttribute>()
                .ToArray()
        );

        if (requiredPermissions.Length == 0)
        {
            return await next.Invoke(cancellationToken);
        }

        // The user is only checked when some permission is required. A blank id gives
        // UnauthorizedAccessException, not a permission failure.
        if (string.IsNullOrWhiteSpace(_executionContextAccessor.UserId))
        {
            throw new UnauthorizedAccessException("Current user is not available.");
        }

        // Every key must hold. Keys are checked one call at a time, and the first missing key
        // throws with that key, so later keys are not checked.
        foreach (var requiredPermission in requiredPermissions)
        {
            var hasPermission = await _currentUserAccountService.HasPermissionAsync(
                _executionContextAccessor.UserId,
                requiredPermission.PermissionKey,
                cancellationToken
            ).ConfigureAwait(false);

            if (!hasPermission)
            {
                throw new ForbiddenPermissionException(requiredPermission.PermissionKey);
            }
        }

        return await next.Invoke(cancellationToken);
    }
}

public interface ICurrentUserAccountService
{
    Task<bool> HasPermissionAsync(string userId, PermissionKey permission, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<PermissionKey>> GetPermissionsAsync(string userId, CancellationToken cancellationToken);

    /// <summary>
    /// Default members give no roles and language code "de" unless an implementer overrides them.
    /// </summary>
    public string[] GetUserRoles(string userId)
    {
        return [];
    }

    public string GetLanguageCode(string userId)
    {
        return "de";
    }
}

public readonly record struct PermissionKey
{
    public string Value { get; }

    public PermissionKey(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            throw new ArgumentException("Permission key cannot be empty.", nameof(value));
        }

        // Example: " Orders.Read " is stored as "orders.read".
        Value = Normalize(value);
    }

    public static PermissionKey Of(string value) => new(value);

    public static string Normalize(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            throw new ArgumentException("Permission key cannot be empty.", nameof(value));
        }

        return value.Trim().ToLowerInvariant();
    }

    public override string ToString() => Value;
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public sealed class RequirePermissionAttribute : Attribute
{
    public RequirePermissionAttribute(string permission)
    {
        Permission = PermissionKey.Normalize(permission);
    }

    public string Permission { get; }
    /// <summary>
    /// A new key is built on each access. Normalizing an already normalized value leaves it
    /// unchanged.
    /// </summary>
    public PermissionKey PermissionKey => PermissionKey.Of(Permission);
}

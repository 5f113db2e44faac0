/*
 * Wraps another execution context accessor and lets callers override the tenant, user and
 * language. Each property returns the forced value when one is set and otherwise delegates to the
 * wrapped accessor; AppId is always delegated. The Force methods return this instance so calls can
 * be chained, and an override stays in effect for the life of the instance.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.BuildingBlocks.Application.Services;

public class ForcableExecutionContextAccessor : IForcableExecutionContextAccessor, IExecutionContextAccessor
{
    private readonly IExecutionContextAccessor executionContextAccessor;
    private readonly ICurrentUserAccountService currentUserAccountService;

    private Guid? _forcedTenantId;
    private string? _forcedUserId;
    private string?[] _forcedRoles;
    private string? _forcedLanguageName;

    public ForcableExecutionContextAccessor(IExecutionContextAccessor executionContextAccessor, ICurrentUserAccountService currentUserAccountService)
    {
        this.executionContextAccessor = executionContextAccessor;
        this.currentUserAccountService = currentUserAccountService;
        _forcedRoles = [];
    }

    public Guid TenantId => _forcedTenantId ?? executionContextAccessor.TenantId;
    public string? UserId => _forcedUserId ?? executionContextAccessor.UserId;
    public string? AppId => executionContextAccessor.AppId;
    /// <summary>
    /// Roles switch on whether a non-empty user was forced, not on the forced role list, so a
    /// forced user with no roles yields an empty array instead of the wrapped roles.
    /// </summary>
    public string?[] Roles => !string.IsNullOrEmpty(_forcedUserId) ? _forcedRoles : executionContextAccessor.Roles;
    /// <summary>
    /// A forced tenant makes this report a tenant context even when the wrapped accessor does not.
    /// </summary>
    public bool IsTenantContext => _forcedTenantId.HasValue || executionContextAccessor.IsTenantContext;
    public string? LocalizationLanguageName => _forcedLanguageName ?? executionContextAccessor.LocalizationLanguageName;

    public IForcableExecutionContextAccessor ForceCurrentTenant(Guid tenantId)
    {
        _forcedTenantId = tenantId;
        return this;
    }

    public IForcableExecutionContextAccessor ForceCurrentUser(string userId)
    {
        _forcedUserId = userId;
        _forcedRoles = currentUserAccountService.GetUserRoles(userId);
        // Forcing a user also overwrites the language with that user's language. Call order
        // matters: ForceLocalization after ForceCurrentUser wins, and the reverse order loses.
        _forcedLanguageName = currentUserAccountService.GetLanguageCode(userId);
        return this;
    }

    public IForcableExecutionContextAccessor ForceLocalization(string languageCode)
    {
        _forcedLanguageName = languageCode;
        return this;
    }
}

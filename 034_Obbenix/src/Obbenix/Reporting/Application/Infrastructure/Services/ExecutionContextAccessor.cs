/*
 * Gives the current request's user id, roles, app id, tenant and language through
 * IExecutionContextAccessor. It reads the HTTP context again on every access. The user values come
 * from claims, and the tenant comes from the Tenant-Id header.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Infrastructure.Localization;
using System.Security.Claims;

namespace Obbenix.Reporting.Application.Infrastructure.Services;

public class ExecutionContextAccessor : IExecutionContextAccessor
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public const string TENANT_HEADER_KEY = "Tenant-Id";
    public ExecutionContextAccessor(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    /// <summary>
    /// Null when there is no HTTP context, no user, or no NameIdentifier claim.
    /// </summary>
    public string? UserId => _httpContextAccessor.HttpContext?.User?.FindFirstValue(ClaimTypes.NameIdentifier);

    public Guid TenantId
    {
        get
        {
            var headers = _httpContextAccessor.HttpContext?.Request.Headers;
            if (headers == null) 
                throw new ApplicationException("Http context and 'Tenant-Id' is not available");

            var v = headers[TENANT_HEADER_KEY];
            // A missing Tenant-Id header throws here instead of giving an empty Guid.
            if (v == StringValues.Empty)
                throw new ApplicationException("Http context and 'Tenant-Id' is not available");

            // Several header values are joined with commas and fail to parse, as does any non-GUID
            // text; both cases throw FormatException.
            return Guid.Parse(v!);
        }
    }

    /// <summary>
    /// Throws only when there is no context or user. A user with no role claims gets an empty
    /// array.
    /// </summary>
    public string[] Roles => _httpContextAccessor.HttpContext?.User?
            .FindAll(ClaimTypes.Role)
            .Select(x => x.Value)
            .ToArray() ?? throw new ApplicationException("User roles are not available");

    /// <summary>
    /// True whenever the header has a value, even one that is not a GUID, so TenantId can still
    /// throw.
    /// </summary>
    public bool IsTenantContext => (_httpContextAccessor.HttpContext?.Request.Headers[TENANT_HEADER_KEY] ?? StringValues.Empty) != StringValues.Empty;

    public string LocalizationLanguageName => 
        LocalizationHelper.GetCurrentLocalizationLanugageCode(_httpContextAccessor.HttpContext);

    /// <summary>
    /// Empty string rather than null when the context, user or "app_id" claim is missing.
    /// </summary>
    public string AppId => _httpContextAccessor.HttpContext?.User?.FindFirstValue("app_id") ?? string.Empty;
}

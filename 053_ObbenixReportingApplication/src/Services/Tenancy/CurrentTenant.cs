using Obbenix.Reporting.Application.API;

namespace Obbenix.Reporting.Application.Services.Tenancy;

public interface ICurrentTenant
{
    Guid Id { get; }
}

/// <summary>
/// The current request, as the host's execution context reads it: the tenant from the Tenant-Id
/// header, the language from Accept-Language.
/// </summary>
internal sealed class RequestContext(IHttpContextAccessor http, IExecutionContextAccessor executionContext)
    : ICurrentTenant, IRequestStream, ILanguageSetter
{
    public Guid Id => executionContext.TenantId;

    public string? GetStreamValue(Func<RequestStreamValues, string?> selector) =>
        selector(new RequestStreamValues(http.HttpContext?.Request.Headers.AcceptLanguage.ToString()));
}

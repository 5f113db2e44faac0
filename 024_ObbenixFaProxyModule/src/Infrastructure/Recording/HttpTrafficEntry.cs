namespace Obbenix.Fa.Proxy.Module.Infrastructure.Recording;

/// <summary>
/// One captured REST exchange: request metadata, the request body as Base64 and the response status.
/// </summary>
public sealed record HttpTrafficEntry(
    string ConnectionId,
    string Method,
    string PathAndQuery,
    string TenantId,
    string AcceptLanguage,
    string BodyBase64,
    int Status);

using Obbenix.Fa.Reporting.Contracts.Interfaces;

namespace Obbenix.Reporting.Application.API;

public static class ConstantHttpHeaders
{
    public const string MediaType = "application/json";

    /// <summary>
    /// The header that carries the bearer access token.
    /// </summary>
    public const string AccessToken = "Authorization";
}

/// <summary>
/// The module's internal attachment API for the legacy server: the reporting contract's
/// attachment calls, served by the module (LegacyReportingContractService).
/// </summary>
public interface IInternalAttachmentApi : ILegacyReportingService;

/// <summary>
/// Values of the current request.
/// </summary>
public interface IRequestStream
{
    string? GetStreamValue(Func<RequestStreamValues, string?> selector);
}

public sealed record RequestStreamValues(string? AcceptLanguage);

/// <summary>
/// The language of the current request; the attachments API takes it but sets nothing through it
/// yet.
/// </summary>
public interface ILanguageSetter;

/// <summary>
/// The answer of an action that succeeds with no value (200).
/// </summary>
public sealed record Ok;

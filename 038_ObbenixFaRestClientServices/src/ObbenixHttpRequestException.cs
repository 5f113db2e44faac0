using System.Net;
using System.Net.Http;

namespace Obbenix.Fa.Rest.Client.Services;

/// <summary>
/// Carries the Title and Detail parsed from a server error body, along with the status code.
/// </summary>
public class ObbenixHttpRequestException : HttpRequestException
{
    public string Title { get; }
    public string Detail { get; }

    public ObbenixHttpRequestException(string message, HttpStatusCode statusCode, string title, string detail)
#if NETFRAMEWORK
        // .NET Framework's HttpRequestException has no status code: its StatusCode stand-in reads it from Data.
        : base(message)
#else
        : base(HttpRequestError.HttpProtocolError, message, null, statusCode)
#endif
    {
#if NETFRAMEWORK
        Data[HttpRequestExceptionCompat.StatusCodeKey] = statusCode;
#endif
        Title = title;
        Detail = detail;
    }
}

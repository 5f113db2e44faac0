// Stand-in for HttpRequestException.StatusCode and HttpRequestError (.NET 5+/.NET 8), missing
// from .NET Framework 4.8: there the status travels in the exception's Data under "StatusCode".
namespace System.Net.Http
{
    public enum HttpRequestError
    {
        Unknown = 0,
        HttpProtocolError = 7,
    }

    public static class HttpRequestExceptionCompat
    {
        public const string StatusCodeKey = "StatusCode";

        extension(HttpRequestException exception)
        {
            public HttpStatusCode? StatusCode => exception.Data[StatusCodeKey] as HttpStatusCode?;
        }
    }
}

// Stand-in for HttpMethod.Patch (.NET Core 2.1+), missing from .NET Framework 4.8.
namespace System.Net.Http
{
    public static class HttpMethodCompat
    {
        extension(HttpMethod)
        {
            public static HttpMethod Patch => new("PATCH");
        }
    }
}

// Stand-in for HttpRequestMessage.Options (.NET 5+): on .NET Framework 4.8 the same per-request
// values live in Properties.
using System.Collections.Generic;

namespace System.Net.Http
{
    public static class HttpRequestMessageCompat
    {
        extension(HttpRequestMessage request)
        {
            public IDictionary<string, object> Options => request.Properties;
        }
    }
}

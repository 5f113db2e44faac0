// Stand-in for Owin's IAppBuilder, Microsoft.Owin.Builder.AppBuilder and Web API's UseWebApi
// extension (System.Web.Http.Owin): the builder keeps the one Web API handler it is given.
using System.Net.Http;
using System.Web.Http;
using Microsoft.Owin.Builder;

namespace Owin
{
    public interface IAppBuilder
    {
        IAppBuilder Use(object middleware, params object[] args);
    }

    public static class WebApiAppBuilderExtensions
    {
        public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpConfiguration configuration)
        {
            return builder.Use(new HttpServer(configuration));
        }
    }
}

namespace Microsoft.Owin.Builder
{
    public class AppBuilder : global::Owin.IAppBuilder
    {
        public HttpMessageHandler Handler { get; private set; }

        public global::Owin.IAppBuilder Use(object middleware, params object[] args)
        {
            Handler = (HttpMessageHandler)middleware;
            return this;
        }
    }
}

/*
 * Configures OWIN to host ASP.NET Web API with one conventional route.
 */
using Microsoft.Owin;
using System.Web.Http;
using Owin;
namespace Fusion.Inscribe.Printing.Service.WebApi
{
    public class WebApiStartup
    {
        public void Configuration(IAppBuilder appBuilder)
        {
            HttpConfiguration config = new HttpConfiguration();
           

            // Maps api/Printing to PrintingController; the trailing id segment is optional.
            config.Routes.MapHttpRoute("DefaultApi","api/{controller}/{id}", new { id = RouteParameter.Optional });
            appBuilder.UseWebApi(config);

        }
    }
}

/*
 * Base startup for the proxy host. It registers an IProxyInfo singleton built from AppSettings,
 * the pipe and health services, subclass services and gRPC. It then maps the subclass gRPC
 * endpoints plus a plain-text root page. The health check is armed while endpoints are configured,
 * so the single-instance check and the pipe listener run once the host reports it has started.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Obbenix.BaseProxy.Hosting
{
    public abstract class Startup<T> where T : Library.IProxyInfo, new()
    {
        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            // The factory runs on first resolution, so AppSettings.Port must hold a value by then
            // or .Value throws.
            services.AddSingleton<Library.IProxyInfo>(e =>
            {
                var res = new T();
                res.Id = AppSettings.Id;
                res.Port = AppSettings.Port.Value;
                return res;
            });
            

            services.AddSingleton<PipeService>();
            services.AddSingleton<HealthService>();

            // Subclass registrations come after the base singletons, so a later IProxyInfo
            // registration is the one a single resolve returns.
            OnConfigureServices(services);

            services.AddGrpc();
        }

        protected abstract void OnConfigureServices(IServiceCollection services);

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, HealthService healthService, Library.IProxyInfo proxyInfo)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            app.UseRouting();

            app.UseEndpoints(endpoints =>
            {
                OnMapGrpcService(endpoints);

                endpoints.MapGet("/", async context =>
                {
                    await context.Response.WriteAsync(proxyInfo.DisplayName + " GRPC Service");
                });

                healthService.Health();
            });
        }

        protected abstract void OnMapGrpcService(IEndpointRouteBuilder endpoints);
    }
}

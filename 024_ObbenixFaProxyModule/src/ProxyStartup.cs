/*
 * Wires the proxy module into an ASP.NET Core app through static state that all the extension
 * methods share. AddProxyModule registers the reverse proxy with a provider factory that works
 * only after UseProxyModule has set the static provider. UseProxyModule therefore has to run
 * before the provider is first resolved. UseProxyModule builds the settings, the config provider
 * and the TcpHost, adds the refresh middleware, and ties TcpHost start and stop to the host's
 * ApplicationStarted and ApplicationStopping events. A restart raised through the settings stops
 * the TcpHost, reapplies the configure delegate and starts it again.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using Obbenix.Fa.Proxy.Module.Infrastructure;
using Obbenix.Fa.Proxy.Module.Infrastructure.Proxy;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Obbenix.Fa.Legacy.Types.Shared.Infrastructure;
using Obbenix.Fa.Proxy.Module.Infrastructure.Recording;
using Yarp.ReverseProxy.Configuration;

namespace Obbenix.Fa.Proxy.Module
{
    public static class ProxyStartup
    {
        private static TcpHost? _tcpHost;
        private static TcpProxySettings? _settings;
        private static ProxyConfigProvider? _proxyConfigProvider;
        /// <summary>
        /// Root token that is linked with the host's stopping or stopped token for each start and
        /// stop.
        /// </summary>
        private static CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// Set when the app starts so that RestartAsync can tie a restart to application shutdown;
        /// it is the default token until then.
        /// </summary>
        static CancellationToken _applicationStoppingToken;
        static CancellationToken _applicationStoppedToken;
        public static IServiceCollection AddProxyModule(this IServiceCollection services)
        {
            // The factory runs at first resolution, not at registration, so it picks up the
            // provider that UseProxyModule sets later.
            services.AddSingleton<IProxyConfigProvider>(_ =>
                            _proxyConfigProvider ?? throw new Exception("Module is not configure you should call  UseProxyModule"));
            services.AddReverseProxy();
            return services;
        }

        public static IServiceCollection AddTrafficRecording(this IServiceCollection services, IConfiguration configuration)
        {
            services.AddOptions<TrafficRecordingOptions>()
                    .Bind(configuration.GetSection("TrafficRecording"));
            // TryAdd keeps any TimeProvider or recorder that was registered earlier.
            services.TryAddSingleton(TimeProvider.System);
            services.TryAddSingleton<ITrafficRecorder, TrafficRecorder>();
            return services;
        }

        public static IApplicationBuilder UseTrafficRecording(this IApplicationBuilder app)
            => app.UseMiddleware<TrafficRecordingMiddleware>();
        public static IApplicationBuilder UseProxyModule(this IApplicationBuilder app, Action<TcpProxySettings> configure)
        {
            var discovery = app.ApplicationServices.GetService<IServiceDiscovery>();
            if (discovery == null)
            {
                throw new Exception("IServiceDiscovery is not registered");
            }

            var lifeTime = app.ApplicationServices.GetService<IHostApplicationLifetime>() ?? throw new Exception("IHostApplicationLifetime is not registered");

            var logger = app.ApplicationServices.GetService<ILogger>() ?? throw new Exception("ILogger is not registered");
            // A new settings object on each call. The provider and the TcpHost share this
            // instance, and RestartAsync reconfigures it in place.
            _settings = new TcpProxySettings();
            configure.Invoke(_settings);
            // The host raises this when the legacy server restarts: the settings are taken again
            // (a changed listen port among them) and the TCP host starts over on them.
            _settings.OnRestartNeeded = () => _ = RestartAsync(configure);

            _proxyConfigProvider = new ProxyConfigProvider(discovery)
            {
                ProxySettings = _settings,
            };

            // Pick up a moved legacy REST API on every request.
            var proxyConfigProvider = _proxyConfigProvider;
            // The middleware sits wherever UseProxyModule is called in the pipeline; requests that
            // earlier middleware ends do not trigger a refresh.
            app.Use(async (context, next) =>
            {
                proxyConfigProvider.RefreshIfLegacyUrlChanged();
                await next(context);
            });

            // GetService returns null for an unregistered service, so the recorder is null when
            // AddTrafficRecording was not called.
            _tcpHost = new TcpHost(logger, _settings, app.ApplicationServices.GetService<ITrafficRecorder>());
            // Register takes an Action, so the async lambda hands control back to the host at its
            // first await and the start continues in the background.
            lifeTime.ApplicationStarted.Register(async () =>
            {
                _applicationStoppingToken = lifeTime.ApplicationStopping;
                await StartAsync(CancellationTokenSource
                       .CreateLinkedTokenSource(_cts.Token, _applicationStoppingToken).Token);
            });

            lifeTime.ApplicationStopping.Register(async () =>
            {
                _applicationStoppedToken = lifeTime.ApplicationStopped;
                await StopAsync(CancellationTokenSource
                       .CreateLinkedTokenSource(_cts.Token, _applicationStoppedToken).Token);

            });
            return app;
        }
        public static async Task StartAsync(CancellationToken cancellationToken)
        {
            ArgumentNullException.ThrowIfNull(_tcpHost, "TCP Host is not created. Call UseProxyModule");
            ArgumentNullException.ThrowIfNull(_settings, "TcpProxySettings is not configured. Call AddProxyModule");
            // Listen and target values are copied from the settings on every start, which is how a
            // restart picks up changed ports.
            _tcpHost!.ListenAddress = _settings.ProxyListenAddress;
            _tcpHost!.ListenPort = _settings.ProxyListenPort;
            _tcpHost!.ObbenixPort = _settings.ServerPort;
            _tcpHost!.RestApiPort = _settings.RestApiPort;
            _tcpHost!.CertThumbprint = _settings.CertThumbprint;
            await _tcpHost.StartAsync(cancellationToken);
        }
        private static async Task RestartAsync(Action<TcpProxySettings> configure)
        {
            // Stops without a token, then reapplies configure to the same settings object before
            // starting again.
            await StopAsync(default);
            configure.Invoke(_settings!);
            await StartAsync(CancellationTokenSource
                   .CreateLinkedTokenSource(_cts.Token, _applicationStoppingToken).Token);
        }
        public static IEndpointRouteBuilder MapProxy(this IEndpointRouteBuilder builder)
        {
            builder.MapReverseProxy();
            return builder;
        }
        public static async Task StopAsync(CancellationToken cancellationToken)
        {
            ArgumentNullException.ThrowIfNull(_tcpHost, "TCP Host is not created. Call UseProxyModule");
            await _tcpHost.StopAsync(default);
        }
    }
}

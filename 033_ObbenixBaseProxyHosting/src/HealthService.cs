/*
 * Guards against a second running instance by using the wait handle from IProxyInfo as a "started"
 * flag. Health registers a callback that runs once the host has started. If the handle is
 * unsignalled, the callback sets it and starts the pipe listener; otherwise the process exits with
 * code 1. Dispose resets the handle.
 */
using Grpc.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;

namespace Obbenix.BaseProxy.Hosting
{
    public class HealthService : IDisposable
    {
        private readonly Library.IProxyInfo _proxyInfo;
        private readonly ILogger<HealthService> _logger;
        private readonly PipeService _pipeService;
        private readonly IHost _host;

        public HealthService(ILogger<HealthService> logger, PipeService pipeService, Library.IProxyInfo proxyInfo, IHost host)
        {
            _logger = logger;
            _pipeService = pipeService;
            _proxyInfo = proxyInfo;
            _host = host;
        }

        public void Dispose()
        {
            _logger.LogInformation("HealthService.Dispose");
            _proxyInfo.GetWaitHandle().Reset();
        }

        public void Health()
        {
            var lifetime = _host.Services.GetService<IHostApplicationLifetime>();
            lifetime.ApplicationStarted.Register(state =>
            {
                var wait = _proxyInfo.GetWaitHandle();
                // WaitOne(0) only polls without blocking. A true result means the handle was
                // already signalled, so another start has already claimed it.
                var runState = !wait.WaitOne(0, false);

                _logger.LogInformation($"HealthService.Health: {runState}");
                if (runState)
                {
                    wait.Set();
                    _pipeService.Listen();
                }
                else
                {
                    _logger.LogWarning("Service allready started. Exit...");
                    Environment.Exit(1);
                }

            }, null);
        }
    }
}

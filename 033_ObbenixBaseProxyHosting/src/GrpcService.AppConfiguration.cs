using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace Obbenix.BaseProxy.Hosting
{
    public partial class GrpcService<TStartup, T>
    {
        /// <summary>
        /// Takes the start arguments that BaseProxy passes (--id, --pid, --port) into AppSettings,
        /// with the proxy info's own Id and Port where one is missing, and binds Kestrel to that
        /// port on this machine, HTTP/2 only, as gRPC needs. Runs at each build of the host, so a
        /// port moved after a clash is used by the next try.
        /// </summary>
        private void OnConfigureAppConfiguration(HostBuilderContext context, IConfigurationBuilder config, string[] args)
        {
            var arguments = new ConfigurationBuilder().AddCommandLine(args).Build();
            var defaults = new T();

            AppSettings.Id ??= arguments["id"] ?? defaults.Id;

            if (AppSettings.PID == null && int.TryParse(arguments["pid"], out var pid))
                AppSettings.PID = pid;

            AppSettings.Port ??= ushort.TryParse(arguments["port"], out var port) ? port : defaults.Port;

            config.AddInMemoryCollection(new Dictionary<string, string>
            {
                ["Kestrel:Endpoints:Grpc:Url"] = $"http://localhost:{AppSettings.Port}",
                ["Kestrel:Endpoints:Grpc:Protocols"] = "Http2"
            });
        }
    }
}

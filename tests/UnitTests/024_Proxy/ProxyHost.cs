using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Obbenix.Fa.Proxy.Module;

namespace UnitTests.Proxy;

/// <summary>
/// The proxy module joined to a test web host the way 034's ObbenixAppHostBuilder joins it
/// (AddProxyModule, AddTrafficRecording, UseTrafficRecording, UseProxyModule, the local service
/// discovery pointed at the legacy REST API, MapProxy), in the Development environment with
/// recording on. What the host hands in stands on loopback here: two legacy REST backends (the
/// second one for a moved REST API) and a legacy server socket.
/// </summary>
public sealed class ProxyHost : IAsyncLifetime
{
    public WebApplication App { get; private set; } = null!;
    public HttpClient Client { get; private set; } = null!;
    public LegacyRest Rest { get; } = new("rest-1");
    public LegacyRest MovedRest { get; } = new("rest-2");
    public TcpListener LegacyServer { get; } = new(IPAddress.Loopback, 0);
    public int ProxyPort { get; set; }
    public TcpProxySettings Settings { get; private set; } = null!;
    public int RestPort { get; set; }
    public string RecordingDirectory { get; } = Path.Combine(Path.GetTempPath(), "proxy-recording-" + Guid.NewGuid().ToString("N"));

    public async Task InitializeAsync()
    {
        await Rest.StartAsync();
        await MovedRest.StartAsync();
        RestPort = Rest.Port;
        LegacyServer.Start();
        ProxyPort = FreePort();

        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { EnvironmentName = Environments.Development });
        builder.WebHost.UseTestServer();
        builder.Configuration.AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["TrafficRecording:Enabled"] = "true",
            ["TrafficRecording:OutputDirectory"] = RecordingDirectory,
        });
        var discovery = new LocalServiceDiscovery();
        builder.Services
            .AddProxyModule()
            .AddTrafficRecording(builder.Configuration)
            .AddSingleton<ILogger>(NullLogger.Instance)
            .AddSingleton<IServiceDiscovery>(discovery);

        App = builder.Build();
        App.UseTrafficRecording();
        App.UseRouting();
        App.UseProxyModule(settings =>
        {
            Settings = settings;
            settings.ProxyListenAddress = "127.0.0.1";
            settings.ProxyListenPort = (ushort)ProxyPort;
            settings.ServerPort = (ushort)((IPEndPoint)LegacyServer.LocalEndpoint).Port;
            settings.RestApiPort = (ushort)Rest.Port;
        });
        discovery.SetLegacyRestConfiguration(() => ("127.0.0.1", RestPort, false));
        App.MapProxy();
        await App.StartAsync();
        Client = App.GetTestClient();
    }

    /// <summary>The lines recorded so far, waiting up to five seconds for one that contains the text.</summary>
    public async Task<string[]> RecordedLinesWith(string text)
    {
        for (var i = 0; i < 50; i++)
        {
            var lines = Directory.Exists(RecordingDirectory)
                ? Directory.GetFiles(RecordingDirectory, "traffic-*.jsonl").SelectMany(ReadShared).ToArray()
                : [];
            if (lines.Any(l => l.Contains(text)))
                return lines;
            await Task.Delay(100);
        }
        return [];
    }

    private static IEnumerable<string> ReadShared(string path)
    {
        using var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
        return reader.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    public async Task DisposeAsync()
    {
        await App.StopAsync();
        await App.DisposeAsync();
        LegacyServer.Stop();
        await Rest.DisposeAsync();
        await MovedRest.DisposeAsync();
        if (Directory.Exists(RecordingDirectory))
            Directory.Delete(RecordingDirectory, true);
    }

    /// <summary>A loopback HTTP server standing for the legacy REST API: it answers "name method path?query body".</summary>
    public sealed class LegacyRest(string name) : IAsyncDisposable
    {
        private WebApplication _app = null!;
        public ConcurrentQueue<string> Requests { get; } = new();
        public int Port { get; private set; }

        public async Task StartAsync()
        {
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            builder.Logging.ClearProviders();
            _app = builder.Build();
            _app.Run(async context =>
            {
                var body = await new StreamReader(context.Request.Body).ReadToEndAsync();
                var line = $"{name} {context.Request.Method} {context.Request.Path}{context.Request.QueryString} {body}";
                Requests.Enqueue(line);
                await context.Response.WriteAsync(line);
            });
            await _app.StartAsync();
            Port = new Uri(_app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First()).Port;
        }

        public async ValueTask DisposeAsync() => await _app.DisposeAsync();
    }
}

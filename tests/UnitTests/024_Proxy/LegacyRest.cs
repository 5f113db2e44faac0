using System.Collections.Concurrent;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace UnitTests.Proxy;

/// <summary>A loopback HTTP server standing for the legacy REST API: it answers "name method path?query body".</summary>
public sealed class LegacyRest(string name) : IAsyncDisposable
{
    private WebApplication _app = null!;
    public ConcurrentQueue<string> Requests { get; } = new();
    public int Port { get; private set; }

    public async Task StartAsync()
    {
        var builder = WebApplication.CreateBuilder();
        // Port 0 lets the system pick a free port. The port actually bound is read back after
        // start.
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        builder.Logging.ClearProviders();
        _app = builder.Build();
        _app.Run(async context =>
        {
            var body = await new StreamReader(context.Request.Body).ReadToEndAsync();
            // The answer echoes the request line headed by the server's name. Tests compare the
            // text to see which instance served a request and what reached it.
            var line = $"{name} {context.Request.Method} {context.Request.Path}{context.Request.QueryString} {body}";
            Requests.Enqueue(line);
            await context.Response.WriteAsync(line);
        });
        await _app.StartAsync();
        Port = new Uri(_app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First()).Port;
    }

    public async ValueTask DisposeAsync() => await _app.DisposeAsync();
}

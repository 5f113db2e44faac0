using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text;
using System.Text.RegularExpressions;
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Obbenix.Fa.Admin.Application;
using Obbenix.Fa.Admin.Application.Authentication;

namespace UnitTests.Admin;

public record ApiRequest(string Method, string PathAndQuery, string? Authorization, string? Tenant, string Body);

/// <summary>The modules REST API, played by an HttpListener on localhost that answers from a script.</summary>
public sealed class LoopbackApi : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly Func<ApiRequest, (HttpStatusCode, string)> _answer;

    public int Port { get; }
    public List<ApiRequest> Requests { get; } = [];

    public LoopbackApi(Func<ApiRequest, (HttpStatusCode, string)> answer)
    {
        _answer = answer;
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        _listener.Prefixes.Add($"http://localhost:{Port}/");
        _listener.Start();
        _ = Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await _listener.GetContextAsync(); }
            catch { return; }
            var request = context.Request;
            var seen = new ApiRequest(request.HttpMethod, request.Url!.PathAndQuery, request.Headers["Authorization"],
                request.Headers["Tenant-Id"], new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
            lock (Requests)
                Requests.Add(seen);
            var (status, body) = _answer(seen);
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    public void Dispose() => _listener.Close();
}

/// <summary>
/// The admin pages joined to a test web host the way 034's ObbenixAppHostBuilder joins them
/// (NORTENIX_PORT/NORTENIX_HTTPS, AddAdminModule, UseRouting, UseAuthorization, UseAntiforgery,
/// UseAdminModule, MapAdminModule), with the modules REST API on a LoopbackApi at that port.
/// With <c>signedIn</c>, each request's AdminAuthState holds an administrator, as the login page
/// leaves it for the circuit.
/// </summary>
public sealed class AdminHost : IAsyncDisposable
{
    public const string Token = "admin-token";

    private WebApplication _app = null!;

    public LoopbackApi Api { get; }
    public List<ApiRequest> Requests => Api.Requests;
    public HttpClient Client { get; private set; } = null!;

    private AdminHost(LoopbackApi api) => Api = api;

    public static async Task<AdminHost> StartAsync(bool signedIn, Func<string, (HttpStatusCode, string)> answer)
    {
        var host = new AdminHost(new LoopbackApi(request => answer(request.PathAndQuery)));
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseTestServer();
        builder.Configuration["NORTENIX_PORT"] = host.Api.Port.ToString();
        builder.Configuration["NORTENIX_HTTPS"] = false.ToString();
        builder.Services.AddAdminModule();
        builder.Services.AddAuthorization();

        var app = host._app = builder.Build();
        app.UseRouting();
        app.UseAuthorization();
        app.UseAntiforgery();
        if (signedIn)
        {
            app.Use((context, next) =>
            {
                var identity = new ClaimsIdentity([new Claim(ClaimTypes.Name, "admin"), new Claim(ClaimTypes.Role, "Administrator")],
                    "ObbenixAdmin", ClaimTypes.Name, ClaimTypes.Role);
                context.RequestServices.GetRequiredService<AdminAuthState>().SignIn(new ClaimsPrincipal(identity), Token);
                return next(context);
            });
        }
        app.UseAdminModule();
        app.MapAdminModule();
        await app.StartAsync();
        host.Client = app.GetTestClient();
        return host;
    }

    /// <summary>Renders a page and returns its visible text: tags and comments dropped, spaces collapsed.</summary>
    public async Task<string> TextOf(string path)
    {
        var html = await Client.GetStringAsync(path);
        html = Regex.Replace(html, "<!--.*?-->|<[^>]*>", " ", RegexOptions.Singleline);
        return Regex.Replace(WebUtility.HtmlDecode(html), @"\s+", " ");
    }

    public async ValueTask DisposeAsync()
    {
        await _app.DisposeAsync();
        Api.Dispose();
    }
}

/// <summary>
/// A server circuit, played by bUnit, with the services AddAdminModule registers and the modules
/// REST API on a LoopbackApi: for the jobs that start from a click.
/// </summary>
public static class AdminCircuit
{
    public static BunitContext Create(LoopbackApi api)
    {
        var context = new BunitContext();
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["NORTENIX_PORT"] = api.Port.ToString(),
            ["NORTENIX_HTTPS"] = "false",
        }).Build());
        // The host's environment, which the Razor components services read.
        context.Services.AddSingleton(WebApplication.CreateBuilder().Environment);
        context.Services.AddAdminModule();
        // The browser's side of the circuit (JS interop, navigation) as bUnit plays it.
        context.Services.AddSingleton<IJSRuntime>(context.JSInterop.JSRuntime);
        context.Services.AddSingleton<NavigationManager>(services => services.GetRequiredService<BunitNavigationManager>());
        return context;
    }
}

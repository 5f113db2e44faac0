using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text;
using System.Text.RegularExpressions;
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Obbenix.Fa.Admin.Application;
using Obbenix.Fa.Admin.Application.Authentication;
using Obbenix.Fa.Admin.Application.Components.Layout;
using Obbenix.Fa.Admin.Application.Components.Pages;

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
/// A server circuit, played by bUnit, with the services AddAdminModule registers and the modules
/// REST API on a LoopbackApi: for the jobs that start from a click.
/// </summary>
public static class AdminCircuit
{
    public const string Token = "admin-token";

    public static BunitContext Create(LoopbackApi api)
    {
        // The pages' renders wait for the loopback API; on a busy machine that takes more than a second.
        BunitContext.DefaultWaitTimeout = TimeSpan.FromSeconds(15);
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

    /// <summary>Renders the page inside MainLayout (its dialog and popover providers) for a signed-in administrator.</summary>
    public static IRenderedComponent<MainLayout> Open<TPage>(BunitContext circuit, Guid? tenantId = null) where TPage : IComponent
    {
        circuit.Services.GetRequiredService<AdminAuthState>().SignIn(
            new ClaimsPrincipal(new ClaimsIdentity([new Claim(ClaimTypes.Role, "Administrator")], "ObbenixAdmin")), Token);
        RenderFragment body = builder =>
        {
            builder.OpenComponent<TPage>(0);
            if (tenantId is not null)
                builder.AddComponentParameter(1, nameof(TenantDetail.TenantId), tenantId.Value);
            builder.CloseComponent();
        };
        return circuit.Render<MainLayout>(layout => layout.Add(l => l.Body, body));
    }

    /// <summary>The page's visible text: tags and comments dropped, spaces collapsed.</summary>
    public static string TextOf(IRenderedComponent<MainLayout> page)
    {
        var html = Regex.Replace(page.Markup, "<!--.*?-->|<[^>]*>", " ", RegexOptions.Singleline);
        return Regex.Replace(WebUtility.HtmlDecode(html), @"\s+", " ");
    }
}

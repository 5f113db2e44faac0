using System.Net;
using LORRADEX;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Exchange;

namespace UnitTests.Proxy;

/// <summary>
/// The bridge to the accounting engine: AlibabaProxyClient in the caller, AlibabaProxyServer behind a
/// gRPC Exchange service on a loopback Kestrel, and the engine's stand-in FibuNT under it.
/// </summary>
public class ExchangeBridgeTests : IAsyncLifetime
{
    private WebApplication _proxy = null!;

    public async Task InitializeAsync()
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, 0, l => l.Protocols = HttpProtocols.Http2));
        builder.Services.AddGrpc();
        builder.Services.AddSingleton<IExchangeService, AlibabaProxyServer>();
        _proxy = builder.Build();
        _proxy.MapGrpcService<ExchangeGrpcService>();
        await _proxy.StartAsync();
        ExchangeProxyService.Url = _proxy.Urls.Single();
    }

    public async Task DisposeAsync() => await _proxy.DisposeAsync();

    [Fact]
    public void CallsReachTheEngineThroughTheBridge()
    {
        using var client = new AlibabaProxyClient();
        Assert.Equal(string.Empty, client.Init());

        var mandant = (IAlibabaObject)client.CreateMandant().Result;
        Assert.Equal("Mandant", client.ObjectName(mandant).Result);
        client.SetProperty(mandant, "Name", "Muster AG");
        Assert.Equal("Muster AG", client.GetProperty(mandant, "Name").Result);

        // The engine's cursor comes back as an object the server keeps; the typed view calls it by ID.
        var waehrung = new AlibabaWaehrung(client.InvokeMethod(mandant, "Waehrung", null).Result);
        Assert.Equal((short)0, waehrung.InvokeMethod("Einfuegen", new object[] { "EUR", 0.93f, (short)1, "1100" }));
        Assert.Equal((short)0, waehrung.InvokeMethod("Einfuegen", new object[] { "USD", 0.88f, (short)100, "1101" }));

        Assert.Equal(0, waehrung.LoadByID("EUR"));
        Assert.Equal((0.93f, (short)1, "1100"), (waehrung.Kurs, waehrung.Einheit, waehrung.Konto));
        Assert.Equal(1, waehrung.LoadByID("GBP"));
        Assert.Equal(new[] { "EUR", "USD" }, new AlibabaEnumerable<AlibabaWaehrung>(waehrung).Select(w => w.ID).ToArray());
    }

    [Fact]
    public void EngineFaultsComeBackAsErrorsAndUnknownObjectsAsNothing()
    {
        using var client = new AlibabaProxyClient();
        client.Init();
        var mandant = (IAlibabaObject)client.CreateMandant().Result;

        var fault = Assert.Throws<Exception>(() => client.InvokeMethod(mandant, "Loeschen", null));
        Assert.Equal("Can not get method Loeschen of object Mandant", fault.Message);

        using var service = new ExchangeProxyService();
        Assert.Null(service.GetProperty(new AlibabaObject("no such id"), "Name").Result);

        // Done drops the server's objects: the mandant's ID is unknown afterwards.
        client.Done();
        Assert.Null(service.GetProperty(mandant, "Name").Result);
    }
}

using System.Net;
using System.Net.Sockets;
using IxtaVik;

namespace UnitTests.ModulesServer;

/// <summary>
/// The started modules server answers on each module's route, serves the admin pages and its
/// health, and its proxy port takes the desktop client's login over the legacy protocol (TzQuery
/// packets on the plain TCP stream, a GlobalLogin row in a Login query) to the legacy server.
/// </summary>
[Collection(ModulesHost.Collection)]
public class ModulesHostTests(ModulesHost host)
{
    [Theory]
    [InlineData("/api/finance/v1/vat/control/ranges?from=2024-01-01&until=2024-12-31")]
    [InlineData("/api/finance/v1/reporting/reports/all")]
    [InlineData("/api/finance/v1/tenants/{tenant}/provisioning-status")]
    [InlineData("/api/finance/v1/user-access/me/permissions")]
    public async Task Each_modules_route_is_served_to_signed_in_users_only(string path)
    {
        path = path.Replace("{tenant}", ModulesHost.Tenant.ToString());

        Assert.Equal(HttpStatusCode.Unauthorized, (await host.Client.GetAsync(path)).StatusCode);
        Assert.NotEqual(HttpStatusCode.Unauthorized, (await host.Client.SendAsync(host.Request(HttpMethod.Get, path))).StatusCode);
    }

    [Fact]
    public async Task The_admin_pages_and_the_health_are_served()
    {
        var admin = await host.Client.GetAsync("/admin/login");
        var health = await host.Client.GetStringAsync("/health");

        Assert.Equal(HttpStatusCode.OK, admin.StatusCode);
        Assert.Contains("Obbenix Administration", await admin.Content.ReadAsStringAsync());
        Assert.Equal("Healthy", health);
    }

    private TzQuery Login(string login, string password, bool isSysLogin)
    {
        using var tcp = new TcpClient();
        for (int i = 0; !tcp.Connected; i++)
        {
            try { tcp.Connect(IPAddress.Loopback, host.ProxyPort); }
            catch (SocketException) when (i < 100) { Thread.Sleep(100); }
        }
        NetworkStream stream = tcp.GetStream();
        stream.ReadTimeout = 60000;
        var query = ModulesHost.LoginQuery(login, password, isSysLogin);
        return ModulesHost.Exchange(stream, query);
    }

    [Fact]
    public void A_users_login_through_the_proxy_is_answered_that_the_master_database_is_not_connected()
    {
        // The legacy server keeps retrying its start at the master database; a user login waits
        // for it and is then refused, since no database is ready.
        Assert.Equal(TzCommandError.DB_NOT_CONNECTED, Login("anna", "s3cret", false).Result);
    }

    [Fact]
    public void The_system_login_through_the_proxy_is_checked_against_the_instance_settings()
    {
        TzQuery answer = Login("ADMIN", ModulesHost.SysPassword, true);

        Assert.Equal(TzCommandError.Done, answer.Result);
        Assert.Equal(ModulesHost.SysLogin, answer.DS.Tables["Info"].Rows[0]["login"]);
        Assert.Equal(TzCommandError.USER_VALIDATION_ERROR, Login(ModulesHost.SysLogin, "wrong", true).Result);
    }
}

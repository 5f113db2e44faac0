using System.Net;
using System.Net.Sockets;
using IxtaVik;
using Moq;
using ObbenixLib;

namespace UnitTests.SqlManager;

/// <summary>TzSQLManager without a SQL Server: the connect job reaches the connection and reports it refused.</summary>
public class SqlManagerTests
{
    [Fact]
    public async Task Connecting_to_an_instance_that_does_not_answer_reports_the_failure_and_is_no_login_failure()
    {
        // Port 0 gets a free port, and stopping the listener leaves nothing listening on it, so
        // the connection is refused.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using var manager = new TzSQLManager(Mock.Of<ISqlServerInfoService>());
        var timeout = TzTypesSettings.SqlConnectTimeout;
        // The timeout is a static setting, so it is restored in finally. Otherwise later tests
        // would inherit 2.
        TzTypesSettings.SqlConnectTimeout = 2;

        string message;
        try { message = await manager.ConnectAsync($"tcp:127.0.0.1,{closedPort}", false, "sa", "none"); }
        finally { TzTypesSettings.SqlConnectTimeout = timeout; }

        Assert.False(string.IsNullOrEmpty(message));
        Assert.False(manager.IsConnected);
        Assert.False(manager.IsLoginFailed);
    }
}

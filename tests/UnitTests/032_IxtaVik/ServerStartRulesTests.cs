using System.Net;
using System.Net.Sockets;
using IxtaVik;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

/// <summary>What the legacy server's start rests on: the free port it listens on, and the SQL server whose report service the databases of a server use.</summary>
public class ServerStartRulesTests
{
    [Fact]
    public void AvailablePortSkipsPortsInUseAndExcludedOnes()
    {
        // Port 0 lets the OS pick a free port, which stays in use until Stop.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            ushort used = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
            // The port found lies above the one in use, and each further argument is a port to
            // skip.
            ushort free = TzUtils.GetAvailablePort(used);
            Assert.True(free > used);
            Assert.True(TzUtils.GetAvailablePort(used, free) > free);
        }
        finally
        {
            listener.Stop();
        }
    }

    [Fact]
    public void ServersUseTheirOwnReportServiceElseTheReportMasters()
    {
        // The lock keeps parallel tests from initializing the process-wide ServiceLocator twice.
        lock (typeof(ServiceLocator))
            if (!ServiceLocator.Initialized)
                ServiceLocator.Initialize(new NullRuntimePlatform(), new NullLicenseServer(), new NullLocalizationService(), initLogDir: false);
        var settings = new TzDBSettings();
        // SQL1 has no services of its own, while SQL2 keeps the default SBTypes.
        settings.AddServer(new ObbenixSQLServer { Name = "SQL1", SBTypes = SBType.None });
        settings.AddServer(new ObbenixSQLServer { Name = "SQL2" });
        settings.AddServer(new ObbenixSQLServer { Name = "SQL3", SBTypes = SBType.ReportMaster });
        string ReportServer(string id) =>
            settings.FindServerWithServices(id).First(s => s.SBTypes is SBType.ReportMaster or SBType.ReportSingle).Name;

        // SQL1 falls back to the report master SQL3. SQL2 serves itself and is found as "sql2"
        // regardless of case.
        Assert.Equal("SQL3", ReportServer("SQL1"));
        Assert.Equal("SQL2", ReportServer("sql2"));
        Assert.Equal("SQL3", ReportServer("SQL3"));
    }
}

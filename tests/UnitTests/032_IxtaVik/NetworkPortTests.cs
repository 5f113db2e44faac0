using System.Net;
using System.Net.Sockets;
using IxtaVik;

namespace UnitTests.IxtaVikTests;

public class NetworkPortTests
{
    [Fact]
    public void The_available_port_skips_ports_in_use_and_the_excluded_ones()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            var used = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
            var excluded = (ushort)(used + 1);

            var port = TzUtils.GetAvailablePort(used, excluded);

            Assert.True(port > excluded);
        }
        finally
        {
            listener.Stop();
        }
    }
}

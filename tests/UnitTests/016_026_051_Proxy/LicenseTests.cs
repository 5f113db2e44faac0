using Obbenix.License;

namespace UnitTests.Proxy;

public class LicenseTests
{
    /// <summary>
    /// A 64-bit process reaches the licence through the proxy program: LicenseService starts it (here
    /// the stand-in "OBBENIX License", from the test's folder) and asks it over gRPC on loopback.
    /// </summary>
    [Fact]
    public void LicenceQueryIsRefusedByTheLicenceServerStandIn()
    {
        using var license = new LicenseService();

        string session = "Obbenix", licenseFile = LicenseProxyInfo.LicensePath;
        Assert.True(license.OpenSession(ref session, ref licenseFile) < 0);

        string query = "Modules", result = "kept?";
        Assert.True(license.QueryProperty(ref query, ref result) < 0);
        Assert.Equal(string.Empty, result);

        string message = null!;
        var helpContext = 0;
        Assert.Equal(0, license.GetLastException(ref message, ref helpContext));
        Assert.Contains("refused", message);
    }
}

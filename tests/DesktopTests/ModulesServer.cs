using System.Diagnostics;
using System.IO;
using System.Threading;
using IxtaVik;
using PelvaTor;

/// <summary>
/// The modules server (034) from its build, started once for the test run as its own process
/// (`dotnet Obbenix.Modules.Api.dll`, the README's start) with its proxy and REST ports moved to
/// free loopback ports by command-line settings; everything else is its appsettings.json. The jobs
/// that talk to the legacy server log in through the proxy port, as the desktop programs do.
/// </summary>
internal static class ModulesServer
{
    private static readonly Lazy<string> address = new Lazy<string>(Start, LazyThreadSafetyMode.ExecutionAndPublication);
    private static Process process;

    /// <summary>"127.0.0.1:port" of the server's proxy, the address the client manager logs in to.</summary>
    public static string Address => address.Value;

    /// <summary>The folder of the legacy server's logs (its log viewer lists the files in it).</summary>
    public static string LogFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Obbenix", "Logs");

    /// <summary>A client manager logged in as the instance administrator ("sys", no password), as the admin screens' example does.</summary>
    public static TzBaseClientManager SysLogin()
    {
        var manager = new TzBaseClientManager(true, false) { IsSysLogin = true };
        Assert.True(manager.ConnectAndLogin(Address, "sys", "", out string message), message);
        return manager;
    }

    private static string Start()
    {
        // tests/DesktopTests/bin/<Configuration>/net48 → the repository root.
        var bin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        string configuration = bin.Parent.Name;
        string root = bin.Parent.Parent.Parent.Parent.Parent.FullName;
        string folder = Path.Combine(root, "034_Obbenix", "bin", configuration, "net10.0");
        // Below the range the system hands out for outgoing connections and port 0 (32768 up on
        // Linux), so that no connection of the tests running beside takes them before the server binds.
        ushort proxyPort = TzUtils.GetAvailablePort(29000), restPort = TzUtils.GetAvailablePort(29000, proxyPort);
        // The shell ends the server when its input closes, which the test host's end does too,
        // however it ends (the test host may exit without running ProcessExit handlers).
        string command = $"dotnet Obbenix.Modules.Api.dll --ASPNETCORE_URLS=http://127.0.0.1:{proxyPort} --ObbenixFaApiConfiguration:RestPort={restPort}";
        var start = new ProcessStartInfo("sh", $"-c \"{command} & cat >/dev/null; kill $!\"")
        {
            WorkingDirectory = folder,
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        process = Process.Start(start);
        process.OutputDataReceived += (s, e) => { };
        process.ErrorDataReceived += (s, e) => { };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop();

        // Ready when the instance administrator's login passes the proxy to the legacy server.
        string server = "127.0.0.1:" + proxyPort;
        string message = null;
        for (int i = 0; i < 120 && !process.HasExited; i++)
        {
            using (var manager = new TzBaseClientManager(true, false) { IsSysLogin = true })
                if (manager.ConnectAndLogin(server, "sys", "", out message))
                    return server;
            Thread.Sleep(500);
        }
        Stop();
        throw new InvalidOperationException("The modules server did not take the system login: " + message);
    }

    private static void Stop()
    {
        try
        {
            if (process != null && !process.HasExited)
                process.StandardInput.Close();
        }
        catch (InvalidOperationException)
        {
        }
    }
}

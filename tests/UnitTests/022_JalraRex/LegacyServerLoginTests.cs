using System.Net;
using System.Net.Sockets;
using IxtaVik;
using JalraRex;
using JalraRex.Configurations;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

namespace UnitTests.JalraRex;

/// <summary>
/// The legacy server started the way its host module starts it (050's LegacyServerStartup: the
/// legacy services, the server's locator with its settings, a new TzServer with its port set,
/// StartAsync), with the master database at 127.0.0.1 where no SQL Server runs. A client logs in
/// over the legacy protocol: TzQuery packets on the plain TCP stream, as the desktop client sends
/// them (a GlobalLogin row in a Login query).
/// </summary>
public class LegacyServerLoginTests : IClassFixture<LegacyServerLoginTests.Server>
{
    public sealed class Server : IDisposable
    {
        public readonly TzServer Instance;
        public readonly ushort Port = TzUtils.GetAvailablePort(40000);

        public Server()
        {
            lock (typeof(ServiceLocator))
                if (!ServiceLocator.Initialized)
                    ServiceLocator.Initialize(new NullRuntimePlatform(), new NullLicenseServer(), new NullLocalizationService(), initLogDir: false);
            if (!ServerServiceLocator.Initialized)
                ServerServiceLocator.InitNullServices(new InMemoryTestSettingsProvider());
            ObbenixInstance settings = ServerServiceLocator.SettingsProvider.Settings.Current;
            settings.ServerIP = "127.0.0.1";
            settings.SysLogin = "admin";
            settings.SysPassword = "secret";
            settings.DBSettings.MasterDb = new ObbenixDB { Instance = "127.0.0.1", Database = "ObbenixMaster", Login = "sa", Password = "none", SSPI = false };
            // The licence folder is watched while the server listens (the installation makes it).
            Directory.CreateDirectory(Path.GetDirectoryName(TzTypesSettings.LicFilePath)!);
            Instance = new TzServer(false) { ServerPort = Port };
            _ = Instance.StartAsync(CancellationToken.None);
        }

        public void Dispose() => Instance.Dispose();
    }

    private readonly Server server;

    public LegacyServerLoginTests(Server server) => this.server = server;

    private TzQuery Login(string login, string password, bool isSysLogin)
    {
        using var tcp = new TcpClient();
        for (int i = 0; !tcp.Connected; i++)
        {
            try { tcp.Connect(IPAddress.Loopback, server.Port); }
            catch (SocketException) when (i < 100) { Thread.Sleep(100); }
        }
        NetworkStream stream = tcp.GetStream();
        stream.ReadTimeout = 60000;
        var query = new TzQuery(TzCommand.Login);
        var row = new TzDataRow(TzTable.GlobalLogin);
        row[TzGlobalLoginFilter.Login].Value = login;
        row[TzGlobalLoginFilter.Password].Value = password;
        row[TzGlobalLoginFilter.IsSysLogin].Value = isSysLogin;
        row[TzGlobalLoginFilter.LoginVersion].Value = TzTypesSettings.LoginVersion.ToString();
        query.DS.Tables.Add(row.ExportToDataTable());
        Assert.True(query.Send(stream));
        while (true)
        {
            var answer = new TzQuery();
            Assert.True(answer.Read(stream));
            if (answer.CmdGUID == query.CmdGUID)
                return answer;
        }
    }

    [Fact]
    public void UserLoginIsAnsweredThatTheMasterDatabaseIsNotConnected()
    {
        // The server keeps retrying its start at the master database; a user login waits for it
        // and is then refused, since no database is ready.
        Assert.Equal(TzCommandError.DB_NOT_CONNECTED, Login("anna", "secret", false).Result);
    }

    [Fact]
    public void AdminLoginIsCheckedAgainstTheInstanceSettings()
    {
        // The administrator's login needs no database: the instance settings hold it.
        TzQuery answer = Login("ADMIN", "secret", true);
        Assert.Equal(TzCommandError.Done, answer.Result);
        Assert.Equal("admin", answer.DS.Tables["Info"].Rows[0]["login"]);
        Assert.Equal(TzCommandError.USER_VALIDATION_ERROR, Login("admin", "wrong", true).Result);
    }
}

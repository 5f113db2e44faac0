using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using IxtaVik;
using PelvaTor;

/// <summary>
/// The legacy client manager (009) against a server on loopback that speaks the TzQuery protocol:
/// connect, login refused or accepted as the answer says, the version rule, and a drop of the
/// connection.
/// </summary>
public class ClientManagerTests
{
    /// <summary>
    /// A one-connection server: it answers each query with the result the handler gives, under the
    /// query's command and id, and records the queries it read; Push sends a notice unasked.
    /// </summary>
    internal sealed class LoopbackServer : IDisposable
    {
        /// <summary>
        /// Port 0 takes any free port; Port reads back the one chosen.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Func<TzQuery, TzQuery> handler;
        private TcpClient connection;
        private readonly object sending = new object();
        public readonly List<TzQuery> Received = new List<TzQuery>();

        public LoopbackServer(Func<TzQuery, TzQuery> handler)
        {
            this.handler = handler;
            listener.Start();
            // Serve accepts a single connection only; a second client would never be answered.
            Task.Run(Serve);
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        private void Serve()
        {
            try
            {
                connection = listener.AcceptTcpClient();
                NetworkStream stream = connection.GetStream();
                while (true)
                {
                    var query = new TzQuery();
                    // Read gives false once the client has closed the stream, which ends serving.
                    if (!query.Read(stream))
                        return;
                    lock (Received)
                        Received.Add(query);
                    TzQuery answer = handler(query);
                    // A null answer drops the connection, as a server that goes away would.
                    if (answer == null)
                    {
                        connection.Close();
                        return;
                    }
                    // The answer carries the query's command and GUID so that the client can match
                    // it to its pending query.
                    answer.Cmd = query.Cmd;
                    answer.CmdGUID = query.CmdGUID;
                    // The same lock as Push, so an answer and a notice never interleave on the
                    // stream.
                    lock (sending)
                        answer.Send(stream);
                }
            }
            catch (Exception) when (!listener.Server.IsBound || connection == null || !connection.Connected)
            {
            }
        }

        /// <summary>Sends the query to the logged-in client unasked, as the server sends its notices.</summary>
        public void Push(TzQuery query)
        {
            // Call this only after the client has connected: connection stays null until then.
            lock (sending)
                query.Send(connection.GetStream());
        }

        public void Dispose()
        {
            // Closing makes Serve's blocked accept or read throw, and the filter on its catch
            // swallows that.
            connection?.Close();
            listener.Stop();
        }
    }

    private static TzQuery Answer(TzCommandError result, string productVersion = null)
    {
        var answer = new TzQuery { Result = result };
        // An Info row carries the product version the client checks against its own.
        if (productVersion != null)
        {
            DataTable info = answer.DS.Tables.Add("Info");
            info.Columns.Add("productVersion", typeof(string));
            info.Rows.Add(productVersion);
        }
        return answer;
    }

    private static TzBaseClientManager NewManager() => new TzBaseClientManager(true, false);

    [Fact]
    public void LoginAcceptedAndRefusedAsTheModulesServerAnswers()
    {
        using (var manager = new TzBaseClientManager(true, false) { IsSysLogin = true })
        {
            // A wrong password is refused with a message that is not empty.
            Assert.False(manager.ConnectAndLogin(ModulesServer.Address, "sys", "wrong", out string refused));
            Assert.False(manager.IsLogined);
            Assert.False(string.IsNullOrEmpty(refused));
        }
        using (TzBaseClientManager manager = ModulesServer.SysLogin())
        {
            Assert.True(manager.IsLogined);
            Assert.True(manager.IsConnected);
            Assert.Equal(ModulesServer.Address, manager.ServerIP + ":" + manager.ServerPort);
        }
    }

    // The tests below need a server that answers as the legacy server can't be made to: another
    // product version, a connection dropped after the login. The loopback server stands in there.
    [Fact]
    public void LoginToAServerOfAnotherVersionIsRefused()
    {
        using (var server = new LoopbackServer(q => Answer(TzCommandError.Done, "99.0.0.0")))
        using (var manager = NewManager())
        {
            Assert.False(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message));
            Assert.False(manager.IsLogined);
            Assert.Contains("99.0.0.0", message);
        }
    }

    [Fact]
    public void ConnectToNoServerFails()
    {
        // The port is bound and released again, so that nothing listens on it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        using (var manager = NewManager())
        {
            Assert.False(manager.ConnectAndLogin("127.0.0.1:" + port, "anna", "secret", out string message));
            Assert.False(manager.IsConnected);
            Assert.False(string.IsNullOrEmpty(message));
        }
    }

    [Fact]
    public void AQueryAfterTheServerDroppedTheConnectionComesBackWithoutResult()
    {
        int count = 0;
        // Only the first query, the login, is answered; any later one makes the server close the
        // connection.
        using (var server = new LoopbackServer(q => Interlocked.Increment(ref count) == 1 ? Answer(TzCommandError.Done) : null))
        using (var manager = NewManager())
        {
            // With reconnecting off, the drop shows in the query's result.
            manager.UseAutoReconnect = false;
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            using (var query = new TzQuery(TzCommand.Logout))
            using (TzQuery result = manager.ProcessQuery(query, false))
            {
                Assert.NotEqual(TzCommandError.Done, result.Result);
            }
        }
    }

    [Fact]
    public void AQueryInProgressIsLeftAloneWhenAControlUnregistersItsCallbacks()
    {
        // The server holds back the GetVat answer for up to 10 s until the task has unregistered,
        // so the unregistering happens while that query is pending.
        using (var answer = new ManualResetEventSlim(false))
        using (var server = new LoopbackServer(q => { if (q.Cmd == TzCommand.GetVat) answer.Wait(10000); return Answer(TzCommandError.Done); }))
        using (var manager = NewManager())
        using (var control = new System.Windows.Forms.Control())
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            Task unregister = Task.Run(() =>
            {
                // One item means the GetVat query is pending.
                SpinWait.SpinUntil(() => manager.QueryItems.Length == 1, 10000);
                manager.UnregisterCallbacks(control);
                answer.Set();
            });
            using (var query = new TzQuery(TzCommand.GetVat))
            using (TzQuery result = manager.ProcessQuery(query, false))
            {
                // The pending query still completes after the unregistering.
                Assert.Equal(TzCommandError.Done, result.Result);
            }
            unregister.Wait();
        }
    }
}

/// <summary>
/// The login window, shown in a real window (under Xvfb on Linux): the manager's server and user,
/// and the captions of the product language's string table.
/// </summary>
public class LoginFormTests
{
    [Fact]
    public void LoginFormShowsTheManagersServerAndUserAndItsCaptions()
    {
        using (var manager = new TzBaseClientManager(true, false))
        {
            manager.Settings.AddSLP("127.0.0.1:9600", "anna", null, null, false, false, false, true);
            manager.ServerAddress = "127.0.0.1:9600";
            manager.LoginName = "anna";
            using (var form = new DradaVel.TzFormLogin(manager))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                Assert.Contains("Login", form.Text);
                var servers = form.Controls.Find("cb_Servers", true).Single();
                var users = form.Controls.Find("cb_Users", true).Single();
                Assert.Equal("127.0.0.1:9600", servers.Text);
                Assert.Equal("anna", users.Text);
                Assert.Equal("User Name", form.Controls.Find("lbl_UserName", true).Single().Text);
                Assert.Equal("Password", form.Controls.Find("lbl_Password", true).Single().Text);
                Assert.Equal("OK", form.Controls.Find("btn_OK", true).Single().Text);
                form.Close();
            }
        }
    }
}

using System.Data;
using IxtaVik;
using PelvaTor;

/// <summary>The update screen of 010 (under Xvfb on Linux), asking a loopback server for its versions.</summary>
public class UpdateWindowTests
{
    [Fact]
    public void CheckUpdatesFindsTheServersNewestVersionAndNoneWhenItIsNotNewer()
    {
        string[] versions = { "1.0", "setup", "999.1.2", "999.0" };
        using (var server = new ClientManagerTests.LoopbackServer(q =>
        {
            var answer = new TzQuery { Result = TzCommandError.NoError };
            if (q.Cmd == TzCommand.TzGetVersions)
            {
                DataTable table = answer.DS.Tables.Add("Versions");
                table.Columns.Add("version", typeof(string));
                foreach (string version in versions)
                    table.Rows.Add(version);
            }
            return answer;
        }))
        using (var manager = new TzBaseClientManager(true, false))
        using (var window = new UpdateWindow(manager, null))
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);

            // Folders that name no version are skipped.
            Assert.Equal(new Version(999, 1, 2), window.CheckUpdates(out string msg));
            Assert.Equal(string.Empty, msg);
            TzQuery request;
            lock (server.Received)
                request = server.Received.First(q => q.Cmd == TzCommand.TzGetVersions);
            Assert.Equal(Environment.Is64BitProcess, (bool)request.DS.Tables["CurrentDir"].Rows[0]["is64"]);

            versions = new[] { "0.1" };
            Assert.Null(window.CheckUpdates(out msg));
            Assert.Equal("You have latest version of Obbenix", msg);
        }
    }
}

using System.Data;
using System.Windows.Forms;
using IxtaVik;
using PelvaTor;

/// <summary>The log viewer of 010 (under Xvfb on Linux), listing the logs of a loopback server.</summary>
public class LogViewerTests
{
    [Fact]
    public void ViewerListsTheServersCurrentLogsWithoutTheirArchives()
    {
        using (var server = new ClientManagerTests.LoopbackServer(q =>
        {
            var answer = new TzQuery { Result = TzCommandError.NoError };
            DataTable logs = answer.DS.Tables.Add("Logs");
            logs.Columns.Add("value");
            if (q.Cmd == TzCommand.SMQ_GetLogs)
            {
                logs.Rows.Add("/srv/logs/Server.log");
                logs.Rows.Add("/srv/logs/Server-20261212.log");
            }
            return answer;
        }))
        using (var manager = new TzBaseClientManager(true, false))
        using (var form = new Form())
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            var viewer = new LogViewerControl(new ServerLogRetreiver(manager)) { Dock = DockStyle.Fill };
            form.Controls.Add(viewer);
            form.Show();

            // Archives are not listed; they are read when the user scrolls back. (Showing a log
            // reads the text box's scroll position through user32, which Mono does not have.)
            LogInfo log = viewer.GetLogInfos().Single();
            Assert.Equal("Server", log.LogName);
            Assert.Equal("/srv/logs/Server.log", log.FileName);
        }
    }
}

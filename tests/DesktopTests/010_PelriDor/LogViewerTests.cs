using System.Windows.Forms;
using IxtaVik;
using PelvaTor;

/// <summary>The log viewer of 010 (under Xvfb on Linux), listing the logs of the modules server's legacy server (logged in as "sys").</summary>
public class LogViewerTests
{
    [Fact]
    public void ViewerListsTheServersLogFiles()
    {
        using (TzBaseClientManager manager = ModulesServer.SysLogin())
        using (var form = new Form())
        {
            var viewer = new LogViewerControl(new ServerLogRetreiver(manager)) { Dock = DockStyle.Fill };
            form.Controls.Add(viewer);
            form.Show();

            // The server's current logs, one a day; archives are read when the user scrolls back.
            // (Showing a log reads the text box's scroll position through user32, which Mono does
            // not have.)
            string[] files = Directory.GetFiles(ModulesServer.LogFolder, "*.log").OrderBy(f => f).ToArray();
            Assert.NotEmpty(files);
            Assert.Equal(files, viewer.GetLogInfos().Select(l => l.FileName).OrderBy(f => f));
        }
    }
}

using IxtaVik;
using PelvaTor;

/// <summary>
/// The update screen of 010 (under Xvfb on Linux), asking the modules server (034) for its versions
/// as the instance administrator (TzGetVersions, the legacy server's setup version list).
/// </summary>
public class UpdateWindowTests
{
    [Fact]
    public void CheckUpdatesReportsTheServersAnswerThatItHasNoSetupFile()
    {
        using (TzBaseClientManager manager = ModulesServer.SysLogin())
        using (var window = new UpdateWindow(manager, null))
        {
            // The server's build folder holds no setup program, which the server answers as such.
            Assert.Null(window.CheckUpdates(out string msg));
            Assert.Equal("Exception: " + TzErrorProvider.ErrorMessage(TzCommandError.TZ_ERROR_SERVER_FILE_NOT_FOUND), msg);
        }
    }
}

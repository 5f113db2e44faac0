using System.Windows.Forms;
using IxtaVik;
using PelvaTor;
using TelbeNix;
using Timer = System.Windows.Forms.Timer;

/// <summary>
/// The database backup dialog of 010 (under Xvfb on Linux) against the modules server's legacy
/// server, opened as the admin screens' example opens it (logged in as "sys").
/// </summary>
public class DatabaseBackupTests
{
    [Fact]
    public void BackupGetsTheServersAnswerForTheMissingSqlServer()
    {
        string oldData = TzTypesSettings.DataDirectory, oldBackup = TzTypesSettings.BackupPath;
        TzTypesSettings.DataDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        TzTypesSettings.BackupPath = null;
        Directory.CreateDirectory(Path.Combine(TzTypesSettings.DataDirectory, "Backup"));
        string caption = null, text = null;
        try
        {
            using (TzBaseClientManager manager = ModulesServer.SysLogin())
            using (var ui = new UiThread())
            using (var dialog = new TzFormDBBackup(manager))
            using (var timer = new Timer { Interval = 50 })
            {
                // The server's answer comes up as a message box over the dialog (Mono's draws its
                // text itself): its caption and text are kept, and it is closed.
                timer.Tick += (sender, e) =>
                {
                    Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != dialog);
                    if (message == null)
                        return;
                    caption = message.Text;
                    text = message.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(message) as string;
                    message.Close();
                };
                timer.Start();
                // The dialog fills its path once shown (posted to the UI context, run here), then
                // its backup button is pressed.
                dialog.Show();
                Control path = dialog.Controls.Find("tb_BackupPath", true).Single();
                ui.Until(() => path.Text.Length > 0);
                ((Button)dialog.Controls.Find("btn_Backup", true).Single()).PerformClick();
                ui.Until(() => caption != null);
                dialog.Close();
            }
            // The server's backup handler answers, failing at the connection to SQL Server: its
            // message is the innermost exception's (here the socket error's text, "Success").
            Assert.Equal(TzLocalization.GetEnumText(TzCommand.DBBackUp), caption);
            Assert.False(string.IsNullOrEmpty(text));
            Assert.NotEqual(TzErrorProvider.ErrorMessage(TzCommandError.NotImplemented), text);
        }
        finally
        {
            TzTypesSettings.DataDirectory = oldData;
            TzTypesSettings.BackupPath = oldBackup;
        }
    }
}

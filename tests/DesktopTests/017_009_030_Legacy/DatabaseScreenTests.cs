using System.IO;
using System.Windows.Forms;
using IxtaVik;
using TelbeNix;

/// <summary>The database screens of 010 in a real window (under Xvfb on Linux).</summary>
public class DatabaseScreenTests
{
    [Fact]
    public void BackupProposesAFileInTheBackupFolderAndFollowsTheZipChoice()
    {
        string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        string oldData = TzTypesSettings.DataDirectory, oldBackup = TzTypesSettings.BackupPath;
        TzTypesSettings.DataDirectory = data;
        TzTypesSettings.BackupPath = null;
        // TzForm posts OnShowed to the current synchronization context: here the WinForms one, not the
        // test runner's.
        var oldContext = System.Threading.SynchronizationContext.Current;
        System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        try
        {
            using (var form = new TzFormDBBackup(null))
            {
                form.Show();
                Control path = form.Controls.Find("tb_BackupPath", true).Single();
                // The form fills the path once it has been shown: OnShown posts OnShowed to the UI loop.
                // Under the test runner Mono does not always run that post on this thread, so after a
                // while the test makes the posted call itself.
                for (int i = 0; i < 200 && path.Text.Length == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                if (path.Text.Length == 0)
                    typeof(PelriDor.TzForm).GetMethod("OnShowed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(form, new object[] { EventArgs.Empty });
                var backup = (Button)form.Controls.Find("btn_Backup", true).Single();
                Assert.Equal(Path.Combine(data, "Backup", "Obbenix.backup"), path.Text);
                // The folder does not exist yet: nothing can be written there.
                Assert.False(backup.Enabled);

                ((CheckBox)form.Controls.Find("chb_ZIP", true).Single()).Checked = true;
                Assert.Equal(Path.Combine(data, "Backup", "Obbenix.zip"), path.Text);
                Assert.Equal(path.Text, TzTypesSettings.BackupPath);

                Directory.CreateDirectory(Path.Combine(data, "Backup"));
                path.Text = Path.Combine(data, "Backup", "other.zip");
                form.Controls.Find("btn_Cancel", true).Single().Focus();
                Application.DoEvents();
                Assert.True(backup.Enabled);
            }
        }
        finally
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(oldContext);
            TzTypesSettings.DataDirectory = oldData;
            TzTypesSettings.BackupPath = oldBackup;
            if (Directory.Exists(data))
                Directory.Delete(data, true);
        }
    }
}

using System.IO;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using IxtaVik;
using PelvaTor;
using TelbeNix;
using WindowsTaskScheduler;

/// <summary>
/// The XML wizard's automation window of 010 (under Xvfb on Linux), opened as the wizard opens it
/// (with the wizard's settings and manager); its scheduled task goes to the stand-in Task Scheduler's
/// folder, here a temporary %WINDIR%.
/// </summary>
public class XmlWizardAutomationTests
{
    private const string TaskName = "ObbenixXMLWizard_42ABC653-90DC-48dc-AE89-B72739E898D7";

    // The trigger list paints its border through user32's GetWindowDC, which Mono lacks. Unhandled,
    // that would end the message loop and close every window, also after this test while its window's
    // last messages come in. Other faults end the loop as Mono does when no handler is set.
    static XmlWizardAutomationTests()
    {
        Application.ThreadException += (sender, e) =>
        {
            if (!(e.Exception is EntryPointNotFoundException && e.Exception.Message.StartsWith("GetWindowDC")))
                Application.Exit();
        };
    }

    private static void Pump(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
    }

    [Fact]
    public void SchedulingTheBackupSavesTheTaskWithTheWizardsCommandLineAndListsItsTrigger()
    {
        string windows = Path.Combine(Path.GetTempPath(), "windir-" + Guid.NewGuid().ToString("N"));
        string previous = Environment.GetEnvironmentVariable("WINDIR");
        Environment.SetEnvironmentVariable("WINDIR", windows);
        try
        {
            using (var server = new ClientManagerTests.LoopbackServer(q => new TzQuery { Result = TzCommandError.NoError }))
            using (var manager = new TzBaseClientManager(true, false))
            using (var timer = new Timer { Interval = 50 })
            {
                Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
                var settings = new TzXMLWizardSettings { WizardType = TzXMLWizardType.Backup, ServerAddress = "127.0.0.1:" + server.Port, LoginName = "anna", BackupPath = "/srv/backups" };
                using (var form = new TzAutomationForm(settings, manager))
                {
                    form.Show();
                    var useScheduler = (CheckBox)form.Controls.Find("chb_UseScheduler", true).Single();
                    var triggers = (ListBox)form.Controls.Find("lbx_triggers", true).Single();
                    // No task yet: the scheduler option is off and no trigger is listed.
                    Assert.False(useScheduler.Checked);
                    Assert.Empty(triggers.Items);

                    // Ticking it creates the task with a daily trigger and opens the task's
                    // property sheet, which is confirmed from within its loop.
                    timer.Tick += (sender, e) =>
                    {
                        Form sheet = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == TaskName);
                        if (sheet == null)
                            return;
                        timer.Stop();
                        ((Button)sheet.Controls.Find("btn_OK", true).Single()).PerformClick();
                    };
                    timer.Start();
                    useScheduler.Checked = true;

                    Assert.Equal(new[] { "At 23:00 every day" }, triggers.Items.Cast<string>());
                    SchedulerTask task = new ScheduledTasks().OpenTask(TaskName);
                    Assert.Equal(TzTypesSettings.ObbenixXMLWizardPath, task.ApplicationName);
                    Assert.Equal(settings.ToString(), task.Parameters);
                    Assert.Contains("-backup -server=\"127.0.0.1:" + server.Port + "\" -login=\"anna\"", task.Parameters);

                    // Unticking deletes the task again.
                    useScheduler.Checked = false;
                    Assert.Empty(new ScheduledTasks().GetTaskNames());
                    Assert.Empty(triggers.Items);
                    form.Size = new System.Drawing.Size(form.Width + 40, form.Height);
                    form.Close();
                }
                // Closing keeps the window's layout, and the window opens again with it.
                using (var again = new TzAutomationForm(settings, manager))
                {
                    int width = again.Width;
                    again.Show();
                    Assert.Equal(width + 40, again.Width);
                }
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("WINDIR", previous);
            if (Directory.Exists(windows))
                Directory.Delete(windows, true);
        }
    }
}

using System.Reflection;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using IxtaVik;
using PelvaTor;

/// <summary>
/// The licence screen of 010 (under Xvfb on Linux) against the modules server (034), as the instance
/// administrator: it asks for the server's licence (GetServerLicense, the legacy server's
/// GetLicenseInfo), which the server's own licence service answers.
/// </summary>
public class LicenseInfoTests
{
    [Fact]
    public void TheServersAnswerWithoutALicenceIsReportedAsALicenceThatDoesNotLoad()
    {
        using (TzBaseClientManager manager = ModulesServer.SysLogin())
        using (var owner = new Form())
        using (var control = new TzControlLicenseInfo { manager = manager, Dock = DockStyle.Fill })
        using (var timer = new Timer { Interval = 50 })
        {
            owner.Controls.Add(control);
            owner.Show();
            string message = null;
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                timer.Stop();
                // Mono's message box keeps its text in this field.
                message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            };
            timer.Start();

            // The server holds no licence: its licence XML is empty, which the screen reports as
            // its loading error.
            control.ShowLicenseInfo();
            Assert.Equal("Root element is missing.", message);
        }
    }
}

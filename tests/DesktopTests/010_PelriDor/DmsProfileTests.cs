using System.Collections.Generic;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using PelvaTor;
using TelbeNix;
using TelbeNix.DMS;

/// <summary>
/// The DMS profile screens of 010 (under Xvfb on Linux) against the modules server (034), as the
/// instance administrator: a storage of a profile of the server's own archive, opened in its wizard
/// as the storage screen opens it (DMSProfileWizardForm.ShowSettingsWizard), logs its profile in
/// through the server (GetDMSSettings); the storage screen lists the profile read back from the
/// saved settings.
/// </summary>
public class DmsProfileTests
{
    private static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    [Fact]
    public void ProfileLogsInThroughTheServerAndIsSavedAndReadBack()
    {
        using (TzBaseClientManager manager = ModulesServer.SysLogin())
        using (var timer = new Timer { Interval = 50 })
        {
            var dms = new DMSManager();
            dms.Activate(DMSType.Obbenix);
            DMSProfileSettings created = dms.GetProvider(DMSType.Obbenix).AddProfile();
            created.GeneralSettings.Name = "Archive";
            created.TransactionSettings = created.CreateTransactionSettings();

            bool loggedIn = false;
            timer.Tick += (sender, e) =>
            {
                // A refused login's message comes first; closed, it leaves Finish off.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    box.Close();
                DMSProfileWizardForm wizard = Application.OpenForms.OfType<DMSProfileWizardForm>().FirstOrDefault();
                if (wizard == null)
                    return;
                timer.Stop();
                // The wizard logged the profile in as it opened: Finish is on only after the
                // server's answer.
                var finish = (Button)All(wizard).Single(c => c.Name == "btnNext");
                loggedIn = finish.Enabled;
                if (loggedIn)
                    finish.PerformClick();
                else
                    wizard.Close();
            };
            timer.Start();
            Assert.True(DMSProfileWizardForm.ShowSettingsWizard(dms, manager, created.TransactionSettings));
            Assert.True(loggedIn);

            // Saved with the manager's settings and read back.
            var readBack = new DMSManager(dms.GetDMSManagerSettings());
            DMSProfileSettings profile = readBack.GetProfiles().Single();
            Assert.Equal(DMSType.Obbenix, profile.DMSSProviderType);
            Assert.Equal("Archive", profile.Name);

            // The storage screen lists it.
            using (var owner = new Form())
            using (var storages = new DMSStoragesControl { Dock = DockStyle.Fill })
            {
                owner.Controls.Add(storages);
                storages.Init(readBack, manager, "ACME");
                owner.Show();
                storages.RefreshControls();
                var tree = (TreeView)All(storages).Single(c => c.Name == "tv_Storages");
                Assert.Equal("Archive (Archive)", tree.Nodes.Cast<TreeNode>().Single().Text);
            }
        }
    }

    [Fact]
    public void StorageScreenFollowsAccessUpdatesAfterItIsPlacedAgain()
    {
        using (var owner = new Form())
        using (var storages = new DMSStoragesControl { Dock = DockStyle.Fill })
        {
            var toolbar = All(storages).Single(c => c.Name == "tb_Main");
            owner.Show();
            for (int placed = 0; placed < 2; placed++)
            {
                owner.Controls.Add(storages);
                // An access update sets the toolbar to the user's rights again.
                toolbar.Enabled = !storages.Accessed;
                IxtaVik.TzAccessManager.Refresh();
                Assert.Equal(storages.Accessed, toolbar.Enabled);
                owner.Controls.Remove(storages);
            }
        }
    }

    [Fact]
    public void EloUrlTypedWithoutSchemeGetsItsRepositoryAndAPortChangeKeepsIt()
    {
        using (var manager = new TzBaseClientManager(true, false))
        using (var owner = new Form())
        {
            var dms = new DMSManager();
            dms.Activate(DMSType.Elo);
            DMSProfileSettings profile = dms.GetProvider(DMSType.Elo).AddProfile();
            // The wizard's profile page, as it builds it for an ELO profile (without logging in).
            Control page = DMSEditorProviderItem.GetByItem(dms.GetProvider(profile), manager).GetProfileControl(profile, false);
            page.Dock = DockStyle.Fill;
            owner.Controls.Add(page);
            owner.Show();
            var url = (TextBox)All(page).Single(c => c.Name == "tb_Url");
            var user = All(page).Single(c => c.Name == "tb_User");
            var port = All(page).Single(c => c.Name == "tb_Port");

            // The URL is typed without a scheme, then the user moves on to the user box.
            url.Focus();
            url.Text = "elo.example.com/ix";
            user.Focus();
            Assert.Equal("elo.example.com/ix/rest-Archive/", url.Text);

            port.Text = "8080";
            Assert.Equal("elo.example.com/ix/rest-Archive/", url.Text);
            Assert.Equal("elo.example.com/ix/rest-Archive/", ((EloLoginSettings)profile.GeneralSettings).Url);
        }
    }
}

using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using IxtaVik;
using PelvaTor;
using TelbeNix;
using TelbeNix.DMS;

/// <summary>
/// The DMS profile screens of 010 (under Xvfb on Linux): a profile's wizard, opened as the storage
/// screen opens it (DMSProfileWizardForm.ShowProfileWizard), logs the profile in through a loopback
/// server; the storage screen lists the profile read back from the saved settings.
/// </summary>
public class DmsProfileTests
{
    private static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    [Fact]
    public void ProfileLogsInThroughTheServerAndIsSavedAndReadBackWithItsLogin()
    {
        int logins = 0;
        using (var server = new ClientManagerTests.LoopbackServer(q =>
        {
            var answer = new TzQuery { Result = TzCommandError.NoError };
            if (q.Cmd == TzCommand.GetDMSSettings)
            {
                // The server checks the login against the DMS and answers with the profile's
                // general settings and the DMS's lists.
                logins++;
                var profile = RenvaVex.Settings.Deserialize<DMSProfileSettings>((string)q.DS.Tables["Settings"].Rows[0]["dmsSettings"]);
                DataTable settings = answer.DS.Tables.Add("Settings");
                settings.Columns.Add("dmsSettings", typeof(string));
                settings.Rows.Add(RenvaVex.Settings.Serialize(profile.GeneralSettings));
                DataTable lists = answer.DS.Tables.Add("FileSettings");
                lists.Columns.Add("fileSettings", typeof(string));
                lists.Rows.Add(RenvaVex.Settings.Serialize<IDMSFileSettings>(new BaseListTransactionDMSSettings<DocuwareFilesProxySettings> { ListID = "7", ListName = "Invoices" }));
            }
            return answer;
        }))
        using (var manager = new TzBaseClientManager(true, false))
        using (var timer = new Timer { Interval = 50 })
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            var dms = new DMSManager();
            dms.Activate(DMSType.DocuWare);
            DMSProfileSettings created = dms.GetProvider(DMSType.DocuWare).AddProfile();

            bool stayedWithoutUrl = false;
            timer.Tick += (sender, e) =>
            {
                DMSProfileWizardForm wizard = Application.OpenForms.OfType<DMSProfileWizardForm>().FirstOrDefault();
                if (wizard == null)
                    return;
                timer.Stop();
                // The profile page: the profile's name and the DocuWare login below it.
                Control page = All(wizard).OfType<DMSProfileSettingsControl>().Single();
                Control Find(string name) => All(name == "btnNext" ? wizard : page).Single(c => c.Name == name);
                Find("tb_Name").Text = "Archive";
                Find("tb_User").Text = "anna";
                Find("tb_Password").Text = "secret";
                // Without an address the login is incomplete: nothing is sent and Finish stays off.
                ((Button)Find("btn_Login")).PerformClick();
                stayedWithoutUrl = !Find("btnNext").Enabled && logins == 0;
                Find("tb_Url").Text = "https://127.0.0.1/docuware";
                ((Button)Find("btn_Login")).PerformClick();
                ((Button)Find("btnNext")).PerformClick();
            };
            timer.Start();
            Assert.True(DMSProfileWizardForm.ShowProfileWizard(dms, manager, created));

            Assert.True(stayedWithoutUrl);
            Assert.Equal(1, logins);
            // Saved with the manager's settings and read back.
            var readBack = new DMSManager(dms.GetDMSManagerSettings());
            DMSProfileSettings profile = readBack.GetProfiles().Single();
            Assert.Equal(DMSType.DocuWare, profile.DMSSProviderType);
            Assert.Equal("Archive", profile.Name);
            var login = (DocuwareLoginSettings)profile.GeneralSettings;
            Assert.Equal("https://127.0.0.1/docuware", login.Url);
            Assert.Equal("anna", login.UserName);

            // The storage screen lists it (greyed: no licence here allows changing it).
            using (var owner = new Form())
            using (var storages = new DMSStoragesControl { Dock = DockStyle.Fill })
            {
                owner.Controls.Add(storages);
                storages.Init(readBack, manager, "ACME");
                owner.Show();
                storages.RefreshControls();
                var tree = (TreeView)All(storages).Single(c => c.Name == "tv_Storages");
                TreeNode node = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Archive (anna@https://127.0.0.1/docuware)", node.Text);
                Assert.False(profile.IsAccessed);
            }
        }
    }
}

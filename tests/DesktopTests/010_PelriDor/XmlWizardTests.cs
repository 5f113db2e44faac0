using System.Data;
using System.IO;
using System.Windows.Forms;
using IxtaVik;
using PelriDor;
using PelvaTor;
using TelbeNix;

/// <summary>
/// The XML wizard of 010 (under Xvfb on Linux), opened as a caller with a logged-in manager opens
/// it (TzXMLWizardForm.GetWizardWindow), against a loopback server.
/// </summary>
public class XmlWizardTests
{
    private static DataTable Clients(DataSet ds)
    {
        DataTable clients = ds.Tables.Add(TzTableProvider.Instance.GetTableName(TzTable.Client));
        clients.Columns.Add(new TzFieldInfo(TzClientFilter.GUID).Name, typeof(Guid));
        clients.Columns.Add(new TzFieldInfo(TzClientFilter.Code).Name, typeof(string));
        clients.Columns.Add(new TzFieldInfo(TzClientFilter.CompanyName).Name, typeof(string));
        clients.Columns.Add(new TzFieldInfo(TzClientFilter.Tag).Name, typeof(string));
        clients.Columns.Add(new TzFieldInfo(TzClientFilter.XMLBackupState).Name, typeof(int));
        return clients;
    }

    [Fact]
    public void RestoreWizardShowsTheClientsWithTheirFilesAndSendsTheTickedOnesFile()
    {
        string folder = Path.Combine(Path.GetTempPath(), "xmlwizard-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Guid acme = Guid.NewGuid();
        // The backup of ACME is in the folder; the one of Beta is not (no file chosen for it).
        string acmeFile = Path.Combine(folder, TzUtils.CreateClientXMLName("ACME", "100") + ".xml");
        File.WriteAllText(acmeFile, "<Export><Client><name>ACME</name></Client></Export>");
        byte[] sent = null;
        using (var server = new ClientManagerTests.LoopbackServer(q =>
        {
            var answer = new TzQuery { Result = TzCommandError.NoError };
            if (q.Cmd == TzCommand.XMLRestoreWizard)
            {
                DataTable clients = Clients(answer.DS);
                clients.Rows.Add(acme, "100", "ACME", "", (int)TzXMLBackupState.Always);
                clients.Rows.Add(Guid.NewGuid(), "200", "Beta", "", (int)TzXMLBackupState.Always);
            }
            else if (q.Cmd == TzCommand.XMLRestore)
                sent = File.ReadAllBytes(q.Attachments["xmlrestore"].filePath);
            return answer;
        }))
        using (var manager = new TzBaseClientManager(true, false))
        // The wizard's worker reports to the context it starts on, as a program's message loop has it.
        using (var ui = new UiThread())
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            using (TzXMLWizardForm form = TzXMLWizardForm.GetWizardWindow(TzXMLWizardType.Restore, manager, @"Software\Obbenix Software\Obbenix\Obbenix XML Wizard"))
            {
                form.Settings.BackupPath = folder;
                form.Settings.UseDateFolder = false;
                form.Settings.UseZIPArchive = false;
                // Shown, it chooses the restore wizard and reads the server's clients (the caller's manager is logged in).
                form.Show();
                var grid = (TzGrid)form.Controls.Find("gridClients", true).Single();
                var wizard = (TzWizard)form.Controls.Find("wizardXML", true).Single();
                ui.Until(() => grid.Rows.Count == 2 && wizard.Page?.Name == "pageProcess");
                Assert.Equal("pageProcess", wizard.Page.Name);

                TzRow[] rows = grid.Rows.Cast<TzRow>().ToArray();
                Assert.Equal(new[] { "ACME", "Beta" }, rows.Select(r => r.Cells["name"].StringValue));
                Assert.Equal(TzUtils.CreateClientXMLName("ACME", "100"), rows[0].Cells["fileName"].StringValue);
                Assert.Equal(File.GetLastWriteTime(acmeFile), (DateTime)rows[0].Cells["fileTS"].Value);
                Assert.Equal(folder, form.Controls.Find("tb_FilePath", true).Single().Text);
                // Beta has no file in the folder: it can't be ticked, so only ACME is restored.
                Assert.False(rows[1].Editable);
                Assert.Equal(new[] { true, false }, rows.Select(r => r.Cells["process"].BoolValue));

                // Next on the process page restores the ticked clients.
                ((Button)form.Controls.Find("btnNext", true).Single()).PerformClick();
                // The server thread adds to Received while the test reads it.
                ui.Until(() => { lock (server.Received) return server.Received.Count(q => q.Cmd == TzCommand.XMLRestore) == 1 && sent != null; });
                TzQuery restore;
                lock (server.Received)
                    restore = server.Received.Single(q => q.Cmd == TzCommand.XMLRestore);
                Assert.Equal(acme, restore.DS.Tables["Client"].Rows[0]["GUID"]);
                Assert.Equal(TzUtils.CreateClientXMLName("ACME", "100"), restore.DS.Tables["Settings"].Rows[0]["fileName"]);
                Assert.Equal(File.ReadAllBytes(acmeFile), sent);
            }
        }
        Directory.Delete(folder, true);
    }

    [Fact]
    public void BackupWithoutSubFoldersDeletesOnlyTheOldFilesOfTheBackupFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "xmlwizard-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(folder, "2020-01-01"));
        // Two old backups: one in the backup folder, one in an old date folder.
        string old = Path.Combine(folder, "Old.xml"), nested = Path.Combine(folder, "2020-01-01", "Old.xml");
        foreach (string file in new[] { old, nested })
        {
            File.WriteAllText(file, "<Export/>");
            File.SetLastWriteTime(file, DateTime.Today.AddYears(-2));
        }
        string export = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
        File.WriteAllText(export, "<Export><Client><name>ACME</name></Client></Export>");
        using (var server = new ClientManagerTests.LoopbackServer(q =>
        {
            var answer = new TzQuery { Result = TzCommandError.NoError };
            if (q.Cmd == TzCommand.XMLBackUpWizard)
                Clients(answer.DS).Rows.Add(Guid.NewGuid(), "100", "ACME", "", (int)TzXMLBackupState.Always);
            else if (q.Cmd == TzCommand.XMLBackUp)
                answer.Attachments.Add(new TzQueryAttachment("xmlbackup", export, false, new FileInfo(export).Length));
            return answer;
        }))
        using (var manager = new TzBaseClientManager(true, false))
        using (var ui = new UiThread())
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            using (TzXMLWizardForm form = TzXMLWizardForm.GetWizardWindow(TzXMLWizardType.Backup, manager, @"Software\Obbenix Software\Obbenix\Obbenix XML Wizard"))
            {
                form.Settings.BackupPath = folder;
                form.Settings.UseDateFolder = false;
                form.Settings.UseZIPArchive = false;
                // Old files are deleted after the backup, but not in sub folders.
                form.Settings.DeleteFiles = true;
                form.Settings.DeleterSettings = new TzFileDeleterSettings { DeleteRecursively = false };
                form.Show();
                var grid = (TzGrid)form.Controls.Find("gridClients", true).Single();
                var wizard = (TzWizard)form.Controls.Find("wizardXML", true).Single();
                ui.Until(() => grid.Rows.Count == 1 && wizard.Page?.Name == "pageProcess");
                // Next on the process page backs the client up, then deletes; the wizard's Next
                // comes back on when the run is done.
                ((Button)form.Controls.Find("btnNext", true).Single()).PerformClick();
                ui.Until(() => wizard.NextEnabled);

                Assert.True(File.Exists(Path.Combine(folder, TzUtils.CreateClientXMLName("ACME", "100") + ".xml")));
                Assert.False(File.Exists(old));
                Assert.True(File.Exists(nested));
            }
        }
        Directory.Delete(folder, true);
        File.Delete(export);
    }
}

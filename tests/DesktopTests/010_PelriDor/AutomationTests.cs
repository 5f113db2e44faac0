using System.Collections.Generic;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using IxtaVik;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;
using PelriDor;
using PelvaTor;
using RenvaVex;
using TelbeNix.Automation;

/// <summary>
/// The automation screens of 010 (under Xvfb on Linux): the task window against the modules server
/// (logged in as sys) and the task dialog.
/// </summary>
public class AutomationTests
{
    private static AutomationTask BackupTask()
    {
        var settings = new DBBackupSettings { AllDatabases = false };
        settings.DataBases.Add("Sales(SRV)");
        return new AutomationTask(settings)
        {
            ID = Guid.NewGuid(),
            Name = "Nightly backup",
            Frequency = TaskFrequency.Daily,
            ValueDate = new DateTime(2020, 1, 1, 2, 0, 0),
            LastExecution = DateTime.Today.AddDays(-1).AddHours(3),
            IsLastSuccessfull = true,
        };
    }

    [Fact]
    public void NewServerTaskOffersTheServersDatabases()
    {
        // The database ids are read into ObbenixDB, which seals its default password through the platform.
        if (!ServiceLocator.Initialized)
            ServiceLocator.Initialize(new NullRuntimePlatform(), new NullLicenseServer(), new NullLocalizationService(), initLogDir: false);
        using (TzBaseClientManager manager = ModulesServer.SysLogin())
        using (var form = new Form())
        using (var timer = new Timer { Interval = 50 })
        {
            var control = new AutomationControl(manager, "", "sys", AutomationTaskType.Server) { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            form.Show();
            // The server's clients, fiscal years and databases, then its (server) tasks.
            control.GetData();

            // The new task's dialog is modal: its databases are read and it is cancelled from within its loop.
            string[] offered = null;
            timer.Tick += (sender, e) =>
            {
                FormTask dialog = Application.OpenForms.OfType<FormTask>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Stop();
                offered = ((TzGrid)dialog.Controls.Find("gridDatabases", true).Single()).Rows.Cast<TzRow>().Select(r => r["database"].StringValue).ToArray();
                ((Button)dialog.Controls.Find("btnCancel", true).Single()).PerformClick();
            };
            timer.Start();
            control.CreateTask(new DBBackupSettings());

            // The master database of the server's default instance comes first.
            Assert.Equal("FA_ObbenixMaster", offered.First());
        }
    }

    [Fact]
    public void TaskDialogShowsTheSetupOfTheTasksActionWithItsDatabasesTicked()
    {
        // The database ids are read into ObbenixDB, which seals its default password through the platform.
        if (!ServiceLocator.Initialized)
            ServiceLocator.Initialize(new NullRuntimePlatform(), new NullLicenseServer(), new NullLocalizationService(), initLogDir: false);
        using (var form = new FormTask())
        {
            var dbs = new List<DBItem> { new DBItem("Sales(SRV)", false), new DBItem("Master(SRV)", true) };
            form.Init(BackupTask(), new TzBaseClientManager(true, false), "ACME", "anna", new List<DradaVel.Client>(), new List<TzFiscalYearDataRow>(), dbs);

            // The dialog finds the setup page by the settings' class: DBBackupSettings -> DBBackupSetup.
            Assert.Single(form.Controls.Find("gridDatabases", true));
            var grid = (TzGrid)form.Controls.Find("gridDatabases", true).Single();
            Assert.Equal(new[] { true, false }, grid.Rows.Cast<TzRow>().Select(r => (bool)r["checked"].Value));
            Assert.Equal(new[] { "Sales", "Master" }, grid.Rows.Cast<TzRow>().Select(r => r["database"].StringValue));
        }
    }

    [Fact]
    public void ABackupTaskWithoutAPathIsNotSaved()
    {
        if (!ServiceLocator.Initialized)
            ServiceLocator.Initialize(new NullRuntimePlatform(), new NullLicenseServer(), new NullLocalizationService(), initLogDir: false);
        // A new settings backup: unencrypted, and no file chosen yet.
        var settings = new BackupDBSettingsSettings();
        using (var setup = new BackupDBSettingsSetup())
        {
            setup.Setup(new AutomationTask(settings), settings, null, new List<DBItem>(), null);
            Assert.NotNull(setup.CanSave(new AutomationTask(settings)));

            settings.BackupFilePath = "/tmp/settings.xml";
            Assert.Null(setup.CanSave(new AutomationTask(settings)));
        }

        // The other backups write to their path as well.
        using (var jobs = new BackupReportJobsSetup())
        using (var attachments = new BackupAttachmentsSetup())
        using (var reports = new BackupCustomReportsSetup())
        {
            jobs.Setup(null, new BackupReportJobsSettings(), null, new List<DBItem>(), null);
            attachments.Setup(null, new BackupAttachmentsSettings(), null, new List<DBItem>(), null);
            reports.Setup(null, new BackupCustomReportsSettings(), null, new List<DBItem>(), null);
            Assert.NotNull(jobs.CanSave(null));
            Assert.NotNull(attachments.CanSave(null));
            Assert.NotNull(reports.CanSave(null));
        }
    }
}

using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IxtaVik;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;
using PelriDor;
using PelvaTor;
using RenvaVex;
using TelbeNix.Automation;

/// <summary>The automation screens of 010 (under Xvfb on Linux): the task list and the task dialog.</summary>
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
    public void ServerTaskListShowsTheServersMaintenanceTasksWithTheirNextRun()
    {
        var rates = new AutomationTask(new SyncCurrencySettings()) { ID = Guid.NewGuid(), Name = "Rates" };
        using (var server = new ClientManagerTests.LoopbackServer(q =>
        {
            var answer = new TzQuery { Result = TzCommandError.NoError };
            if (q.Cmd == TzCommand.Automation_ReadNecessaryData)
            {
                answer.DS.Tables.Add("Client");
                answer.DS.Tables.Add("FiscalYear");
            }
            else if (q.Cmd == TzCommand.Automation_ReadTasks)
            {
                DataTable tasks = answer.DS.Tables.Add("Tasks");
                tasks.Columns.Add("id", typeof(Guid));
                tasks.Columns.Add("tasks", typeof(string));
                tasks.Rows.Add(q.DS.Tables["Settings"].Rows[0]["id"], AutomationHelper.SaveTasks(new List<AutomationTask> { BackupTask(), rates }));
            }
            return answer;
        }))
        using (var manager = new TzBaseClientManager(true, false))
        using (var form = new Form())
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            var control = new AutomationControl(manager, "ACME", "anna", AutomationTaskType.Server) { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            form.Show();
            control.GetData();

            var grid = (TzGrid)form.Controls.Find("TasksGrid", true).Single();
            for (int i = 0; i < 300 && grid.Rows.Count == 0; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            // The client task (exchange rates) belongs to the user center's list, not the server's.
            TzRow row = grid.Rows.Cast<TzRow>().Single();
            Assert.Equal("Nightly backup", row["name"].StringValue);
            Assert.Equal("Sales(SRV)", row["details"].StringValue);
            // Daily at 02:00 from the first date; it last ran yesterday at 03:00.
            Assert.Equal(DateTime.Today.AddHours(2), (DateTime)row["nextExecution"].Value);
            Assert.Equal(AutomationTaskType.Server, (AutomationTaskType)(int)server.Received.Last(q => q.Cmd == TzCommand.Automation_ReadTasks).DS.Tables["Settings"].Rows[0]["taskType"]);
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
}

using System.Data;
using IxtaVik;
using RenvaVex;

/// <summary>The schedule of an automation task (when the server's manager runs it next) and the in-place sort of a table's rows.</summary>
public class AutomationTaskTests
{
    private static DateTime Next(TaskFrequency frequency, DateTime first, DateTime lastRun) =>
        new AutomationTask(new SleepSettings()) { Frequency = frequency, ValueDate = first, LastExecution = lastRun }.ExecutionDate;

    [Fact]
    public void NextRunFollowsTheFrequencyFromTheFirstDateOrTheLastRun()
    {
        var first = new DateTime(2026, 1, 31, 22, 15, 0);
        // Never run: due at the first date; manual tasks never run by themselves.
        Assert.Equal(first, Next(TaskFrequency.Monthly, first, DateTime.MinValue));
        Assert.Equal(DateTime.MaxValue, Next(TaskFrequency.Manual, first, new DateTime(2026, 3, 1)));
        // Months count from the first date: after the run on 28 February (the short month's last
        // day) the next is 31 March, not 28 March.
        Assert.Equal(new DateTime(2026, 3, 31, 22, 15, 0), Next(TaskFrequency.Monthly, first, new DateTime(2026, 2, 28, 22, 15, 5)));
        Assert.Equal(new DateTime(2027, 1, 31, 22, 15, 0), Next(TaskFrequency.Yearly, first, new DateTime(2026, 1, 31, 22, 15, 0)));
        Assert.Equal(new DateTime(2026, 2, 7, 23, 15, 0), Next(TaskFrequency.Hourly, first, new DateTime(2026, 2, 7, 22, 20, 0)));
        Assert.Equal(new DateTime(2026, 2, 14, 22, 15, 0), Next(TaskFrequency.Weekly, first, new DateTime(2026, 2, 8, 9, 0, 0)));
        // The server's interval tasks count from the last run.
        Assert.Equal(new DateTime(2026, 2, 8, 9, 15, 0), Next(TaskFrequency.Every15Minutes, first, new DateTime(2026, 2, 8, 9, 0, 0)));
    }

    [Fact]
    public void SavedTasksNameNoRuntimeAssemblySoTheNet48AdminClientReadsTheServersList()
    {
        var settings = new DBBackupSettings { AllDatabases = false };
        settings.DataBases.Add("Sales(SRV)");
        string xml = AutomationHelper.SaveTasks(new List<AutomationTask> { new AutomationTask(settings) { Name = "Backup" } });

        Assert.DoesNotContain("System.Private.CoreLib", xml);
        AutomationTask task = AutomationHelper.LoadTasks(xml).Single();
        Assert.Equal(new[] { "Sales(SRV)" }, Assert.IsType<DBBackupSettings>(task.Settings).DataBases);
    }

    [Fact]
    public void SortPutsATablesRowsInTheComparersOrder()
    {
        var table = new TzDataTable();
        table.Columns.Add("code", typeof(string));
        foreach (string code in new[] { "C", "A", "B" })
            ((DataTable)table).Rows.Add(code);
        table.AcceptChanges();

        table.Rows.Sort(Comparer<TzDataRow>.Create((x, y) => string.CompareOrdinal(x["code"].StringValue, y["code"].StringValue)));

        Assert.Equal(new[] { "A", "B", "C" }, table.Rows.Select(r => r["code"].StringValue).ToArray());
        Assert.All(table.Rows, r => Assert.Equal(DataRowState.Unchanged, r.RowState));
    }
}

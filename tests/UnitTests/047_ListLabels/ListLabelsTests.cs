using System.Data;
using System.Text;
using combit.Reporting;
using Obbenix.Fa.ListLabels;
using Obbenix.Fa.ListLabels.PrintItems;
using Obbenix.Fa.ListLabels.PrintItems.PrintItems;

namespace UnitTests.ListLabels;

public class ListLabelsTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test has its own folder, which Dispose deletes
    /// with its contents.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("ll-tests").FullName;
    private readonly List<string> _tempPaths = [];

    public void Dispose() => Directory.Delete(_dir, true);

    /// <summary>
    /// Handed to the code under test as its source of temp paths. Each path given out is recorded
    /// so the test can check it afterwards.
    /// </summary>
    private string TempPath(string name)
    {
        var path = Path.Combine(_dir, name);
        _tempPaths.Add(path);
        return path;
    }

    private string ProjectFile(string body)
    {
        var path = Path.Combine(_dir, "report.lst");
        // Written as UTF-16, the encoding the assertions read it back with. Each call overwrites
        // the same report.lst.
        File.WriteAllText(path, body, Encoding.Unicode);
        return path;
    }

    /// <summary>The tables a report arrives with: only "_Report_" ones are report data.</summary>
    private static DataSet ReportDataSet()
    {
        var ds = new DataSet("report");
        var report = ds.Tables.Add("_Report_Report");
        report.Columns.Add("datamember");
        report.Rows.Add("Orders");
        // Becomes the CurrentClient.Name variable.
        var client = ds.Tables.Add("_Report_CurrentClient");
        client.Columns.Add("Name");
        client.Rows.Add("ACME");
        var orders = ds.Tables.Add("_Report_Orders");
        orders.Columns.Add("Id", typeof(int));
        orders.Rows.Add(1);
        var lines = ds.Tables.Add("_Report_Lines");
        lines.Columns.Add("OrderId", typeof(int));
        lines.Rows.Add(1);
        // Each row names a parent table, a child table and the two columns linking them. This one
        // gives the relation Orders_Lines.
        var relation = ds.Tables.Add("_Report_Relation");
        foreach (var column in new[] { "parentTable", "childTable", "parentColumn", "childColumn" })
            relation.Columns.Add(column);
        relation.Rows.Add("Orders", "Lines", "Id", "OrderId");
        // This table lacks the _Report_ prefix, so binding drops it.
        ds.Tables.Add("Scratch").Columns.Add("X");
        return ds;
    }

    private sealed class Provider(params PrintReportData[] items) : IReportDataProvider
    {
        public Task<int> GetItemCountAsync(CancellationToken cancellationToken) => Task.FromResult(items.Length);
        public Task<PrintReportData> GetAsync(int index, CancellationToken cancellationToken) => Task.FromResult(items[index]);
    }

    private sealed class Notifications : INotificationService
    {
        public List<Notification> Sent { get; } = [];
        public Task Notify(Notification notification, CancellationToken cancellationToken)
        {
            Sent.Add(notification);
            return Task.CompletedTask;
        }
    }

    [Fact]
    public async Task ExportSingle_RunsUpToTheEngineWhichRefusesWithoutALicence()
    {
        // withFrames false is what turns bFrame=1 into bFrame=0 in the engine's copy.
        var options = new Dictionary<string, object> { ["withFrames"] = false };
        var data = new PrintReportData("Orders", ProjectFile("bFrame=1 Line=True"), ReportDataSet(), options, [],
            true, false, false, false, null!, 2055);
        var notifications = new Notifications();
        var service = new LlReportService(new Provider(data), notifications, TempPath, _ => { });

        // The engine refuses without a licence, so every step before it has run by the time this
        // throws.
        var ex = await Assert.ThrowsAsync<InvalidOperationException>(() => service.ExportSingleAsync(LlExportTarget.Pdf, 1033, default));

        // No machine key and no key resource: the licence key stays empty and the engine stays locked.
        Assert.Equal(string.Empty, LicenseHelper.LicenseKey);
        Assert.Contains("no licensing info", ex.Message);
        Assert.Equal(["Getting the report data", "Preparing the report data of one report", "Printing the report"],
            notifications.Sent.Select(n => n.Message));
        Assert.All(notifications.Sent, n => Assert.Null(n.StepCount));
        // The project file was prepared before the engine was called: frames are switched off in
        // the copy the engine got, while the designed project file stays as it was.
        var copy = Assert.Single(Directory.GetFiles(_dir, "report.lst", SearchOption.AllDirectories), f => f != data.FileName);
        Assert.Equal("bFrame=0 Line=False", File.ReadAllText(copy, Encoding.Unicode));
        Assert.Equal("bFrame=1 Line=True", File.ReadAllText(data.FileName, Encoding.Unicode));
    }

    [Fact]
    public void Licence_NoKeyCanBeDecryptedWithoutTheSaltResource()
    {
        LicenseHelper.InitLicense();

        Assert.Equal(string.Empty, LicenseHelper.LicenseKey);
        // Decrypt throws rather than yielding a key, and any well-formed Base64 input serves for
        // this.
        Assert.Throws<ArgumentNullException>(() => LicenseHelper.Decrypt(Convert.ToBase64String(new byte[32]), "password"));
    }

    [Fact]
    public async Task Bind_LabelGetsTheVariablesAsFieldsAndOnlyThePrefixedTablesWithTheirRelations()
    {
        var reportData = new ReportData("Labels", ProjectFile("x"), ReportDataSet(), new Dictionary<string, object?>(), []);
        var item = new ReportItem(reportData, new ReportTypeInfo(false, true), TempPath, _ => { }, []);
        var ll = new ListLabel();

        // Export fails in the engine after binding, so the binding can be inspected afterwards.
        await Assert.ThrowsAsync<InvalidOperationException>(() => item.Export(ll, LlExportTarget.Json, default));

        Assert.Equal(LlAutoMasterMode.AsFields, ll.AutoMasterMode);
        var variables = ll.Variables.ToDictionary(v => v.Key, v => v.Value);
        Assert.Equal("ACME", variables["CurrentClient.Name"]);
        // Report.name is the name the ReportData was given.
        Assert.Equal("Labels", variables["Report.name"]);
        var bound = Assert.IsType<DataSet>(ll.DataSource);
        // Variable tables are consumed, unprefixed ones dropped, the rest renamed and sorted by name.
        Assert.Equal(["Lines", "Orders"], bound.Tables.Cast<DataTable>().Select(t => t.TableName));
        Assert.Equal("Orders_Lines", Assert.Single(bound.Relations.Cast<DataRelation>()).RelationName);
    }

    [Fact]
    public async Task Bind_ListLeavesTheVariablesToEachNewPage()
    {
        var reportData = new ReportData("List", ProjectFile("x"), ReportDataSet(), new Dictionary<string, object?>(), []);
        var item = new ReportItem(reportData, new ReportTypeInfo(true, false), TempPath, _ => { }, []);
        var ll = new ListLabel();

        await Assert.ThrowsAsync<InvalidOperationException>(() => item.Export(ll, LlExportTarget.Pdf, default));

        Assert.Equal(LlAutoMasterMode.AsVariables, ll.AutoMasterMode);
        // A list binds no variables up front.
        Assert.Empty(ll.Variables);
        Assert.IsType<DataSet>(ll.DataSource);
    }

    [Fact]
    public void ReportItem_RefusesADataSetWithoutTheReportTable()
    {
        var ds = ReportDataSet();
        ds.Tables.Remove("_Report_Report");
        var reportData = new ReportData("No report", "x.lst", ds, new Dictionary<string, object?>(), []);

        // Assert.Throws checks the exact type, so this must be a plain Exception, not a subtype.
        var ex = Assert.Throws<Exception>(() => new ReportItem(reportData, new ReportTypeInfo(false, false), TempPath, _ => { }, []));
        Assert.Equal("Report table not found", ex.Message);
    }

    [Fact]
    public async Task ExportJob_DeletesThePdfTemplateItWroteAndTheAttachmentEvenWhenRefused()
    {
        var withPdf = ReportDataSet();
        withPdf.Tables.Add("_Report_ReportFilter").Columns.Add("pdf", typeof(byte[]));
        withPdf.Tables["_Report_ReportFilter"]!.Rows.Add([new byte[] { 37, 80, 68, 70 }]);
        var attachment = Path.Combine(_dir, "attachment.pdf");
        File.WriteAllBytes(attachment, [37, 80, 68, 70]);
        var template = new PrintReportData("Template", ProjectFile("x"), withPdf, new Dictionary<string, object>(), [],
            false, false, false, true, null!, 1031);
        // The same report without the PDF template, but with an attachment file handed over.
        var attached = template with { DataSet = ReportDataSet(), AtatchmentFileName = attachment };

        foreach (var data in new[] { template, attached })
        {
            // Each job holds two items.
            var service = new LlReportService(new Provider(data, data), new Notifications(), TempPath, _ => { });
            await Assert.ThrowsAsync<InvalidOperationException>(() => service.ExportJobAsync(1033, default));
        }

        // Across both runs only one PDF path is asked for, and the file at that path is gone
        // again.
        var writtenPdf = Assert.Single(_tempPaths, p => p.EndsWith(".pdf"));
        Assert.False(File.Exists(writtenPdf));
        // The attachment is deleted even though the export was refused.
        Assert.False(File.Exists(attachment));
    }

    private sealed class Engine : IDisposable
    {
        public int LcId { get; set; }
        public bool Disposed { get; private set; }
        public void Dispose() => Disposed = true;
    }

    [Fact]
    public void Scope_SharedReusesTheEngineInTheNewLanguage_PerItemDisposesTheOldOneFirst()
    {
        // Shared keeps one engine and switches its language through the update callback.
        using var shared = new ListLabelScope<Engine>(ListLabelInstanceMode.Shared, lcId => new Engine { LcId = lcId }, (e, lcId) => e.LcId = lcId);
        var first = shared.Acquire(1031);
        Assert.Same(first, shared.Acquire(1036));
        Assert.Equal(1036, first.LcId);

        using var perItem = new ListLabelScope<Engine>(ListLabelInstanceMode.PerItem, lcId => new Engine { LcId = lcId }, (e, lcId) => e.LcId = lcId);
        // PerItem builds a new engine on each Acquire, and the previous engine is already disposed
        // when the next is returned.
        var one = perItem.Acquire(1031);
        var two = perItem.Acquire(1031);
        Assert.NotSame(one, two);
        Assert.True(one.Disposed);
        Assert.False(two.Disposed);
    }
}

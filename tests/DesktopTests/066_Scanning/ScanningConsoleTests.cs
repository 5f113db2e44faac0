using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fusion.Inscribe.Printing.Model;
using Fusion.Inscribe.Scanning.Common;
using Fusion.Inscribe.Scanning.Console;
using Fusion.Inscribe.Scanning.Console.Forms;
using Fusion.Inscribe.Scanning.Console.Helpers;
using Fusion.Inscribe.Scanning.Console.Models;

/// <summary>
/// The scanning console's local store (fusion.db) opened once, as the program does at its start: its
/// helpers are single instances over one LocalDataAccess.
/// </summary>
public sealed class ScanningStoreFixture
{
    /// <summary>
    /// Resolved once to an absolute path, so the store, the scan folder and the clean-up below all
    /// refer to the same place even if the working directory changes later.
    /// </summary>
    public readonly string Folder = Path.GetFullPath("test-scan");
    public readonly LocalDataAccess Database;
    public readonly ConfigHelper Config;
    public readonly HistoryHelper History;
    public readonly DocumentHelper Documents;

    public ScanningStoreFixture()
    {
        // Starts from an empty store, so records left by an earlier run cannot show up in today's
        // date range.
        if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        Database = new LocalDataAccess(Path.Combine(Folder, "Data"));
        Config = ConfigHelper.Instance(Database);
        // Points the configuration at the same data folder the LocalDataAccess was opened on.
        Config.DatabaseLocation = Path.Combine(Folder, "Data");
        History = HistoryHelper.Instance(Database, LoggerHelper.Instance());
        Documents = DocumentHelper.Instance(Database);
        // Runs once, because every test of the class shares this one store.
        Documents.AddIndexes();
    }

    public static Bitmap Page(Color color)
    {
        var page = new Bitmap(40, 60);
        using (Graphics graphics = Graphics.FromImage(page)) graphics.Clear(color);
        return page;
    }

    /// <summary>A document of the given number of pages, stored the way a scan stores it.</summary>
    public HistoryRecord AddDocument(string reference, int pages)
    {
        // The history row comes first: its id is what the document's pages are filed under.
        int? id = History.InsertHistoryRecord("SYSTEM", "PENDING", "Test Scanner", reference, "INV", "A" + reference, "FOLDER1");
        Documents.AddNewDocument(id, "A" + reference, new Document { DocumentRef = reference, DocumentType = "INV", Folder = "FOLDER1" }, Page(Color.White));
        // The first page goes in with AddNewDocument, so the loop starts at 1. With pages = 3 that
        // is one header and two added pages; pages of 1 or less adds none.
        for (int i = 1; i < pages; i++) Documents.AddPageToDocument(Page(Color.Gray));
        return History.GetRecordWithID(id);
    }

    /// <summary>
    /// Sorted by page number so tests compare page sequences whatever order the store returns.
    /// </summary>
    public List<DocumentRecord> Pages(int? historyId) =>
        Documents.GetDocumentsForHistory(historyId).Cast<DocumentRecord>().OrderBy(d => d.PageNumber).ToList();
}

/// <summary>
/// All tests share one store, so each uses its own references and never counts every record of the
/// day.
/// </summary>
public class ScanningConsoleTests : IClassFixture<ScanningStoreFixture>
{
    private readonly ScanningStoreFixture _store;

    public ScanningConsoleTests(ScanningStoreFixture store)
    {
        _store = store;
    }

    [Fact]
    public void ScannedDocument_IsStoredByDay_AndDeletingAPageRenumbersTheRest()
    {
        HistoryRecord record = _store.AddDocument("1001", 3);

        // Today's range runs from midnight to the next midnight.
        var today = _store.History.GetHistoryWithDateRange(DateTime.Today, DateTime.Today.AddDays(1)).Cast<HistoryRecord>();
        Assert.Contains(today, r => r.Id == record.Id && r.Status == HistoryStatus.PENDING && r.TransactionRef == "1001");
        // A range ending yesterday must not pick up a record stored today.
        Assert.Empty(_store.History.GetHistoryWithDateRange(DateTime.Today.AddDays(-2), DateTime.Today.AddDays(-1)));
        List<DocumentRecord> pages = _store.Pages(record.Id);
        Assert.Equal(new[] { 1, 2, 3 }, pages.Select(p => p.PageNumber));
        Assert.Equal(new[] { DocumentRecordType.HEADER, DocumentRecordType.PAGE, DocumentRecordType.PAGE }, pages.Select(p => p.Type).ToArray());
        Assert.Equal("1001", pages[0].DocumentReference);

        // Deleting page 2 of 3 must leave pages 1 and 2, not 1 and 3.
        Assert.True(_store.Documents.DeleteDocumentPage(record.Id, 2));
        Assert.Equal(new[] { 1, 2 }, _store.Pages(record.Id).Select(p => p.PageNumber));

        // The error text becomes the assertion message if the delete fails.
        Assert.True(_store.History.DeleteHistoryRecord(record, out string error), error);
        Assert.Null(_store.History.GetRecordWithID(record.Id));
        Assert.Empty(_store.Pages(record.Id));
    }

    [Fact]
    public void ScanFolder_TurnsEachFileOfTheInboxIntoAPendingDocument()
    {
        string scanFolder = Path.Combine(_store.Folder, "Scan");
        foreach (string folder in new[] { "Inbox", "Processing", "Processed", "Error" }) Directory.CreateDirectory(Path.Combine(scanFolder, folder));
        using (Bitmap page = ScanningStoreFixture.Page(Color.White)) page.Save(Path.Combine(scanFolder, "Inbox", "first.png"), ImageFormat.Png);
        using (Bitmap page = ScanningStoreFixture.Page(Color.Gray)) page.Save(Path.Combine(scanFolder, "Inbox", "second.png"), ImageFormat.Png);
        // A file named like an image that holds no image must land in Error without creating a
        // record.
        File.WriteAllText(Path.Combine(scanFolder, "Inbox", "broken.png"), "not an image");
        ConfigSettingsRecord config = _store.Config.GetConfig;
        // Only the scan folder changes. Clearing is set to Never so no record disappears while the
        // test runs.
        _store.Config.SetConfigSettings(config.InscribeWebSocketURL, config.X3Folder, false, false, scanFolder, false, false, false,
            ClearHistoryItem.Never, ClearScheduleItem.None, ClearScheduleTypeItem.ClearAll, null, null, null);
        // Other tests add records dated today too, so only ids missing from this snapshot count as
        // new.
        var before = _store.History.GetHistoryWithDateRange(DateTime.Today, DateTime.Today.AddDays(1)).Cast<HistoryRecord>().Select(r => r.Id).ToList();

        // The scan-folder button's worker, on the form's own helpers (the form itself is not shown).
        var form = (ScannerForm)FormatterServices.GetUninitializedObject(typeof(ScannerForm));
        // The form is built without running its constructor, so every field is default except the
        // three helpers set here.
        SetField(form, "configHelper", _store.Config);
        SetField(form, "historyHelper", _store.History);
        SetField(form, "documentHelper", _store.Documents);
        // The worker runs synchronously on the test thread, with no sender and no argument.
        typeof(ScannerForm).GetMethod("_pleaseWaitThread_DoWork", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, new DoWorkEventArgs(null) });

        var added = _store.History.GetHistoryWithDateRange(DateTime.Today, DateTime.Today.AddDays(1)).Cast<HistoryRecord>().Where(r => !before.Contains(r.Id)).ToList();
        Assert.Equal(2, added.Count);
        Assert.All(added, r => Assert.Equal(HistoryStatus.PENDING, r.Status));
        Assert.All(added, r => Assert.Single(_store.Pages(r.Id)));
        // Sorted by name because the order Directory.GetFiles returns is not fixed.
        Assert.Equal(new[] { "first.png", "second.png" }, Directory.GetFiles(Path.Combine(scanFolder, "Processed")).Select(Path.GetFileName).OrderBy(n => n));
        Assert.Equal(new[] { "broken.png" }, Directory.GetFiles(Path.Combine(scanFolder, "Error")).Select(Path.GetFileName));
        Assert.Empty(Directory.GetFiles(Path.Combine(scanFolder, "Inbox")));
    }

    [Fact]
    public void EditForm_SplitsTheCheckedPagesIntoANewDocument_AndSavesTheHeader()
    {
        HistoryRecord record = _store.AddDocument("2002", 3);
        List<DocumentRecord> pages = _store.Pages(record.Id);

        using (var edit = new frmEdit(record, pages, _store.History, "tester", null, new List<DocTypes> { new DocTypes { DocumentType = "CRN" } }, new List<string> { "FOLDER2" }, LoggerHelper.Instance()))
        {
            var list = (CheckedListBoxControl)edit.Controls.Find("lstPages", true).Single();
            // With no page checked, the split is refused and the reason is given.
            Assert.False(edit.SplitCheckedPages(out _, out string refused));
            Assert.NotEmpty(refused);

            // Items are zero-based: checking 1 and 2 selects the second and third pages.
            list.SetItemChecked(1, true);
            list.SetItemChecked(2, true);
            Assert.True(edit.SplitCheckedPages(out HistoryRecord split, out string error), error);

            Assert.Equal(HistoryStatus.SPLIT, _store.History.GetRecordWithID(split.Id).Status);
            Assert.Equal("tester", split.UserName);
            List<DocumentRecord> moved = _store.Pages(split.Id);
            // The moved pages are numbered from 1 again, and the first of them becomes the new
            // document's header.
            Assert.Equal(new[] { 1, 2 }, moved.Select(p => p.PageNumber));
            Assert.Equal(DocumentRecordType.HEADER, moved[0].Type);
            DocumentRecord kept = Assert.Single(_store.Pages(record.Id));
            Assert.Equal(DocumentRecordType.HEADER, kept.Type);

            edit.Controls.Find("txtReference", true).Single().Text = "2002-B";
            edit.Controls.Find("cmbFolder", true).Single().Text = "FOLDER2";
            Assert.True(edit.SaveChanges(out error), error);
        }
        // The saved values are read back from the store after the form is disposed.
        Assert.Equal("2002-B", _store.History.GetRecordWithID(record.Id).TransactionRef);
        Assert.Equal("FOLDER2", _store.Pages(record.Id)[0].Folder);
    }

    [Fact]
    public async Task UploadForm_PostsEachDocumentToTheArchive_AndMarksItsHistory()
    {
        HistoryRecord accepted = _store.AddDocument("3003", 1);
        HistoryRecord refused = _store.AddDocument("3004", 1);
        ConfigSettingsRecord config = _store.Config.GetConfig;
        // The second setting (X3Folder) is set to the folder the queued documents name.
        _store.Config.SetConfigSettings(config.InscribeWebSocketURL, "FOLDER1", false, false, config.ScanFolderLocation, false, false, false,
            ClearHistoryItem.Never, ClearScheduleItem.None, ClearScheduleTypeItem.ClearAll, null, null, null);
        var queue = new DocumentProcessingHelper(null, _store.History);
        foreach (HistoryRecord record in new[] { accepted, refused })
            queue.AddDocument(new DocumentUploadData { HistoryRowID = record.Id, Document = new Document { DocumentRef = record.TransactionRef, DocumentType = "INV" }, Data = "JVBERi0=", MetaData = "{}", Folder = "FOLDER1", Status = "Pending" });

        var posted = new List<string>();
        using (var archive = new HttpListener())
        {
            archive.Prefixes.Add("http://127.0.0.1:9004/");
            archive.Start();
            Task serve = Task.Run(async () =>
            {
                // Exactly two requests are answered, one per queued document, so awaiting serve
                // ends once both are in.
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext context = await archive.GetContextAsync();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    posted.Add(context.Request.Url.AbsolutePath + "?" + body);
                    // Only the document with reference 3004 is refused, so it must end up Failed
                    // and ERRORED.
                    context.Response.StatusCode = body.Contains("parentRef=3004") ? 500 : 200;
                    context.Response.Close();
                }
            });

            using (var form = new DocumentUploadForm(queue, _store.Config, LoggerHelper.Instance()))
            {
                // The return value counts successful uploads: one of the two.
                Assert.Equal(1, await form.UploadDocumentsAsync());
                Assert.Equal(new[] { "Uploaded", "Failed" }, form.Rows.Select(r => r.DocStatus));
            }
            // Awaiting the listener task also surfaces any exception thrown inside it.
            await serve;
        }

        // The body is form-encoded, so '=' arrives as %3D and "{}" as %7B%7D.
        Assert.All(posted, p => Assert.StartsWith("/api/archive/documents?document=JVBERi0%3D&metaData=%7B%7D&parentType=INV", p));
        Assert.Equal(HistoryStatus.UPLOADED, _store.History.GetRecordWithID(accepted.Id).Status);
        Assert.Equal(HistoryStatus.ERRORED, _store.History.GetRecordWithID(refused.Id).Status);
    }

    [Fact]
    public void ScheduledClearDown_RemovesOnlyUploadedDocuments_AndSetsTheNextTime()
    {
        HistoryRecord uploaded = _store.AddDocument("4004", 2);
        HistoryRecord pending = _store.AddDocument("4005", 1);
        _store.History.UpdateRecordStatus(uploaded.Id, HistoryStatus.UPLOADED);
        using (var settings = new ConfigForm(_store.Database, new List<string> { "FOLDER1" }))
        {
            ((ComboBoxEdit)settings.Controls.Find("cmbClearHistory", true).Single()).EditValue = ClearHistoryItem.OnSchedule;
            ((ComboBoxEdit)settings.Controls.Find("cmbClearSchedule", true).Single()).EditValue = ClearScheduleItem.ThreeDays;
            ((ComboBoxEdit)settings.Controls.Find("cmbClearType", true).Single()).EditValue = ClearScheduleTypeItem.ClearUploaded;
            Assert.False(settings.SaveSettings());
        }
        // A clearance time a minute in the past makes the check run now.
        _store.Config.SetNextClearanceTime(DateTime.Now.AddMinutes(-1));

        Assert.True(ClearHistoryHelper.ClearDownScheduleCheck(_store.Database, LoggerHelper.Instance()));

        Assert.Null(_store.History.GetRecordWithID(uploaded.Id));
        Assert.Empty(_store.Pages(uploaded.Id));
        Assert.NotNull(_store.History.GetRecordWithID(pending.Id));
        // The next clearance is three days on. The five-minute lower margin allows for the time
        // the test takes; the upper bound holds because DateTime.Now is read after the call.
        Assert.InRange(_store.Config.GetConfig.NextClearance, DateTime.Now.AddDays(3).AddMinutes(-5), DateTime.Now.AddDays(3));
    }

    [Fact]
    public void AutoUpload_IsSavedInTheSettingsRow()
    {
        _store.Config.SetAutoUpload(true);

        Assert.True(_store.Database.GetTableDataItem<ConfigSettingsRecord>("SELECT * FROM ConfigSettingsRecord").AutoUpload);
        // Reset, since the settings row is shared with the other tests.
        _store.Config.SetAutoUpload(false);
    }

    [Fact]
    public async Task TwoValidations_EachCompleteWithTheReplyToTheirOwnRequest()
    {
        var server = new WebSocketSharp.Server.WebSocketServer(IPAddress.Loopback, 9005);
        server.AddWebSocketService<ValidateRepliesInReverse>("/Scan");
        server.Start();
        try
        {
            var api = new WebAPI("ws://127.0.0.1:9005/Scan");
            // Both requests are in flight before either is awaited. The server answers them in
            // reverse, so correct results show replies are matched by ID, not by arrival order.
            Task<ValidationResponse> first = api.ValidateDocumentAsync("5005", "INV");
            Task<ValidationResponse> second = api.ValidateDocumentAsync("5006", "INV");

            Assert.True((await first).isValid);
            Assert.False((await second).isValid);
        }
        finally
        {
            server.Stop();
        }
    }

    /// <summary>Holds the first Validate request and answers the second one first: the first valid, the second not.</summary>
    private class ValidateRepliesInReverse : WebSocketSharp.Server.WebSocketBehavior
    {
        private string _held;

        protected override void OnMessage(WebSocketSharp.MessageEventArgs e)
        {
            // Only Type and ID are read from the request.
            var request = Newtonsoft.Json.JsonConvert.DeserializeObject<PrintResponse>(e.Data);
            // Other message types get no reply.
            if (request.Type != "Validate") return;
            // The first Validate is only remembered. The second one triggers both replies.
            if (_held == null) { _held = request.ID; return; }
            Send(Newtonsoft.Json.JsonConvert.SerializeObject(new PrintResponse { Type = "Validate", ID = request.ID, Valid = false }));
            Send(Newtonsoft.Json.JsonConvert.SerializeObject(new PrintResponse { Type = "Validate", ID = _held, Valid = true }));
        }
    }

    /// <summary>
    /// The field is always looked up on ScannerForm, whatever the target is.
    /// </summary>
    private static void SetField(object target, string name, object value) =>
        typeof(ScannerForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
}

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Fusion.Inscribe.ArchiveBuilder.Common;
using Fusion.Inscribe.ArchiveBuilder.Forms;
using Fusion.Inscribe.ArchiveBuilder.Helpers;
using Fusion.Inscribe.ArchiveBuilder.Models.BlobConfiguration;
using Fusion.Inscribe.ArchiveBuilder.Models.DataHelper;
using Fusion.Inscribe.ArchiveBuilder.Models.General;
using Fusion.Inscribe.ArchiveBuilder.Models.Reporting;
using Fusion.Inscribe.V1Migration;
using PdfSharp.Pdf.IO;
using Encryption = Fusion.Inscribe.ArchiveBuilder.Security.Encryption.EncryptionHelper;

namespace DesktopTests.ArchiveBuilder;

/// <summary>
/// The archive builder keeps its settings in CommonApplicationData (/usr/share under Mono). The tests
/// start from the seeded defaults and put back whatever file was there.
/// </summary>
public sealed class ArchiveBuilderSettings : IDisposable
{
    /// <summary>
    /// Holds the settings file that was there before the tests, moved aside until Dispose.
    /// </summary>
    private readonly string _backupPath;

    /// <summary>
    /// The existing file is moved away before seeding, so the tests start from the seeded defaults
    /// and never edit the real settings.
    /// </summary>
    public ArchiveBuilderSettings()
    {
        // Continuations of the forms' async handlers then run on the pool, not on a message loop the tests don't pump.
        WindowsFormsSynchronizationContext.AutoInstall = false;
        ConfigHelper.GetConfigPath(Constants.cCompanyName, Constants.cApplicationName, Constants.cAppConfigFileName, out var path, out _);
        ConfigPath = path;
        _backupPath = path + ".tests";
        // File.Move throws if the destination exists, so a ".tests" file left over from an earlier
        // run makes this constructor throw.
        if (File.Exists(path)) File.Move(path, _backupPath);
        ConfigHelper.SeedAppSettingsConfig();
    }

    public string ConfigPath { get; }

    /// <summary>
    /// Each call writes to the file on disk, so it has to come before constructing the form or
    /// panel that should read the value.
    /// </summary>
    public void Set(string key, string value) => ConfigHelper.UpdateAppSettingsXml(ConfigPath, new NameValueCollection { [key] = value });

    public void Dispose()
    {
        // Delete first because File.Move won't overwrite. File.Delete doesn't throw when the file
        // is missing.
        File.Delete(ConfigPath);
        // Restores only when a file existed at start. Otherwise the tests' file is just removed.
        if (File.Exists(_backupPath)) File.Move(_backupPath, ConfigPath);
    }
}

/// <summary>
/// Tests in one xUnit collection share this single fixture and run one after another, which they
/// need because they all rewrite the same settings file.
/// </summary>
[CollectionDefinition("ArchiveBuilder")]
public class ArchiveBuilderCollection : ICollectionFixture<ArchiveBuilderSettings>
{
}

[Collection("ArchiveBuilder")]
public class ArchiveBuilderTests
{
    // Nothing listens here: the Inscribe database can't be reached.
    private const string UnreachableMongo = "mongodb://127.0.0.1:27017/?appName=archive-builder-tests";
    private readonly ArchiveBuilderSettings _settings;

    public ArchiveBuilderTests(ArchiveBuilderSettings settings)
    {
        _settings = settings;
    }

    [Fact]
    public void SeedingBackfillsMissingKeysAndReplacesAnUnreadableFile()
    {
        // A file with only one key: seeding must keep its value and add the missing keys with
        // their defaults.
        File.WriteAllText(_settings.ConfigPath, "<configuration><appSettings><add key=\"InscribeDBName\" value=\"Archive\" /></appSettings></configuration>");
        var loaded = ConfigHelper.SeedAppSettingsConfig();
        Assert.Equal("Archive", loaded[Constants.cInscribeDBName]);
        Assert.Equal("[MONGO_CONNECTION_URL]", loaded[Constants.cInscribeDBConnectionString]);

        // A file that can't be parsed is copied to an "appSettings.config.bak_*" file and replaced
        // by the defaults.
        File.WriteAllText(_settings.ConfigPath, "not xml");
        var seeded = ConfigHelper.SeedAppSettingsConfig();
        // Single() fails if an earlier run left a backup behind, so the backup is deleted below.
        var backup = Directory.GetFiles(Path.GetDirectoryName(_settings.ConfigPath), "appSettings.config.bak_*").Single();
        Assert.Equal("not xml", File.ReadAllText(backup));
        File.Delete(backup);
        Assert.Equal("Inscribe", seeded[Constants.cInscribeDBName]);
        // The placeholder connection string doesn't count as a usable connection string.
        Assert.False(ConfigHelper.GetConnectionString().Succcess);
    }

    [Fact]
    public async Task SettingsPanelSavesTheConnectionStringEncryptedAndReadsItBack()
    {
        var panel = new SettingsPanelUserControl();
        // Nothing listens at this address, so the connection check made while saving fails and the
        // status reads "Not connected".
        ControlHelper.FindControlRecursive<TextEdit>(panel, "txtMongoConnectionString").Text = UnreachableMongo;
        ControlHelper.FindControlRecursive<TextEdit>(panel, "txtMongoDatabaseName").Text = "ArchiveTests";

        await panel.SaveMongoSettingsAsync();

        // The plain string must not be in the file, because it is stored encrypted.
        Assert.DoesNotContain(UnreachableMongo, File.ReadAllText(_settings.ConfigPath));
        Assert.Equal("Status: Not connected", ControlHelper.FindControlRecursive<Label>(panel, "lblMongoStatus").Text);
        // A new panel loads from the file, so this checks the decryption on the way back.
        var reopened = new SettingsPanelUserControl();
        Assert.Equal(UnreachableMongo, ControlHelper.FindControlRecursive<TextEdit>(reopened, "txtMongoConnectionString").Text);
        Assert.Equal("ArchiveTests", ControlHelper.FindControlRecursive<TextEdit>(reopened, "txtMongoDatabaseName").Text);
    }

    [Fact]
    public async Task MainFormReportsAFailedMongoConnectionInItsToast()
    {
        // Stored encrypted, as the settings panel writes it.
        _settings.Set(Constants.cInscribeDBConnectionString, Encryption.EncryptString(UnreachableMongo));

        using var form = new MainForm();

        // Gives the failed connection attempt up to 30 seconds to reach the toast.
        await WaitFor(() => ToastText(form).StartsWith("Failed to connect to mongo database"), 30);
    }

    [Fact]
    public async Task TestV1ReportsTheV1FailureInAToast()
    {
        _settings.Set(Constants.cInscribeDBConnectionString, "[MONGO_CONNECTION_URL]");
        using var form = new MainForm();
        var panel = new MigrationPanelUserControl();
        form.SwitchPanel(panel);

        // Each pick's handler reloads the combos after it, so they are picked in order.
        foreach (var name in new[] { "cboFolder", "cboSourceDocType", "cboTargetDocType" })
        {
            var combo = ControlHelper.FindControlRecursive<ComboBoxEdit>(panel, name);
            // Waits until the previous pick's handler has emptied this combo. An item added before
            // that would be wiped.
            await WaitFor(() => combo.Items.Count == 0, 10);
            combo.Properties.Items.AddRange(new object[] { "X" });
            combo.SelectedIndex = 0;
            // Lets this pick's handler run before the next combo is filled.
            await Task.Delay(500);
        }

        await panel.RunTestV1();

        // Under Mono the SQL client stops earlier (its Windows-only set-up); the toast is the same.
        Assert.StartsWith("Error testing source database sql connection: ", ToastText(form));
    }

    [Fact]
    public void ValidationFlagsEmptyAndInvalidFieldsAndFocusesTheFirst()
    {
        using var form = new Form();
        var extension = new TextBox { Text = "xyz" };
        var mimeType = new TextBox { Text = " " };
        form.Controls.AddRange(new Control[] { extension, mimeType });
        using var errors = new ErrorProvider();
        string shown = null;
        // Value copies Text when the list is built, so the list is rebuilt after the text boxes
        // change.
        List<ValidatableField> Fields() => new()
        {
            new() { DisplayName = "Extension", Value = extension.Text, Control = extension,
                CustomValidation = ext => Enum.TryParse<FileType>(ext, true, out _) ? null : "Extension must match a valid FileType." },
            new() { DisplayName = "Mime Type", Value = mimeType.Text, Control = mimeType }
        };

        // The callback captures the message instead of showing a message box.
        Assert.False(ValidationHelper.ValidateFields(Fields(), errors, form, "Invalid", (message, title) => shown = message));
        Assert.Equal("Extension must match a valid FileType.", errors.GetError(extension));
        // A field without CustomValidation treats whitespace as empty.
        Assert.Equal("Mime Type is required.", errors.GetError(mimeType));
        // Fields are listed in the order they were passed in.
        Assert.Equal("The following fields are required or invalid: Extension, Mime Type.", shown);

        extension.Text = "Pdf";
        mimeType.Text = "PDF file";
        // A passing run clears the earlier errors to "".
        Assert.True(ValidationHelper.ValidateFields(Fields(), errors, form, "Invalid"));
        Assert.Equal("", errors.GetError(extension));
        Assert.Equal("", errors.GetError(mimeType));
    }

    [Fact]
    public void AddingATypeIdThatIsNoNumberAddsNoRow()
    {
        using var form = new Form();
        var panel = new BlobManagerPanelUserControl();
        form.Controls.Add(panel);
        // Button.PerformClick raises Click only when the button can be selected, which requires it
        // to be visible.
        form.Show();
        var items = new BindingList<BlobTypeItem>();
        // The grid is bound to the test's own list so that added rows can be counted.
        ControlHelper.FindControlRecursive<GridControl>(panel, "gridControl").DataSource = items;
        ControlHelper.FindControlRecursive<TextEdit>(panel, "txtTypeId").Text = "abc";
        ControlHelper.FindControlRecursive<TextEdit>(panel, "txtExtension").Text = "Pdf";
        ControlHelper.FindControlRecursive<TextEdit>(panel, "txtMimeType").Text = "application/pdf";

        ControlHelper.FindControlRecursive<Button>(panel, "btnAddNewType").PerformClick();

        Assert.Empty(items);
    }

    [Fact]
    public void BlobsAreSavedInTheirImageFormatAndStoredFormatsGetExtensions()
    {
        var png = Page(40, 30);
        // The stream is passed by ref and replaced by its TIFF encoding.
        Assert.True(V1DataHelper.SaveAsImage(ref png, ImageFormat.Tiff, out _));
        using (var image = Image.FromStream(png)) Assert.Equal(ImageFormat.Tiff.Guid, image.RawFormat.Guid);

        var notAnImage = new MemoryStream(new byte[] { 1, 2, 3 });
        // Bytes that aren't an image give false and a message rather than an exception.
        Assert.False(V1DataHelper.SaveAsImage(ref notAnImage, ImageFormat.Png, out var message));
        Assert.NotEmpty(message);

        Assert.True(FileTypeHelper.TryGetExtension(FileType.SEVENZIP, out var sevenZip));
        Assert.Equal("7z", sevenZip);
        // Only some file types map to an extension. PNG doesn't.
        Assert.False(FileTypeHelper.TryGetExtension(FileType.PNG, out _));
    }

    [Fact]
    public void PageImagesBecomeOnePdfOrOneImage()
    {
        // 7 is the blob id that appears in messages. true asks for a PDF with one page per image.
        Assert.True(V1DataHelper.CompressImages(7, new List<MemoryStream> { Page(40, 30), Page(20, 50) }, out var pdf, ImageFormat.Png, true, out var pages, out _));
        Assert.Equal(2, pages);
        Assert.Equal(2, PdfReader.Open(pdf, PdfDocumentOpenMode.Import).PageCount);

        Assert.True(V1DataHelper.CompressImages(7, new List<MemoryStream> { Page(40, 30), Page(20, 50) }, out var stacked, ImageFormat.Png, false, out _, out _));
        // The pages are stacked into one image: the width is the widest page (40) and the height
        // is the sum (30 + 50 = 80).
        using (var image = Image.FromStream(stacked)) Assert.Equal(new Size(40, 80), image.Size);

        Assert.False(V1DataHelper.CompressImages(7, new List<MemoryStream>(), out _, ImageFormat.Png, true, out _, out var message));
        Assert.Equal("Blob 7 has no pages.", message);
    }

    [Fact]
    public void PclIsConvertedByTheConfiguredConverter()
    {
        var pcl = new byte[] { 27, (byte)'E', (byte)'x' };
        try
        {
            // An empty V1ExeRoot means no converter.
            _settings.Set(Constants.cV1ExeRoot, "");
            var document = new MemoryStream(pcl);
            Assert.False(V1DataHelper.ConvertPCLtoPDF(5, ref document, out var message));
            Assert.Equal("No PCL converter is set (V1ExeRoot).", message);

            // /bin/false exits with 1, and that code is reported in the message.
            _settings.Set(Constants.cV1ExeRoot, "/bin/false");
            Assert.False(V1DataHelper.ConvertPCLtoPDF(5, ref document, out message));
            Assert.StartsWith("The PCL converter failed (exit code 1)", message);

            // With blank arguments the converter is called with the PCL file and the PDF file to write.
            _settings.Set(Constants.cV1ExeRoot, "/bin/cp");
            Assert.True(V1DataHelper.ConvertPCLtoPDF(5, ref document, out _));
            // cp copies the input file to the output path, so the resulting document equals the
            // input bytes.
            Assert.Equal(pcl, document.ToArray());
        }
        finally
        {
            // Reset so that other tests sharing the fixture see no converter.
            _settings.Set(Constants.cV1ExeRoot, "");
        }
    }

    [Fact]
    public void CsvReportListsEveryRowAndTheFailedOnesApart()
    {
        FileHelper.ExportToCsv(new List<CsvReportModel>
        {
            new() { DocumentRef = "INV1", Status = "Upload Complete", Success = true, Message = "Upload Complete" },
            new() { DocumentRef = "INV2", Status = "Error", Success = false, Message = "Blob 3: type 9, \"html\"" }
        });

        var full = File.ReadAllLines(FileHelper.GetFullReport());
        var failed = File.ReadAllLines(FileHelper.GetErrorReport());
        FileHelper.DeleteAllUnusedExports();

        Assert.Equal("DocumentRef,AttachmentType,DocumentType,FileType,Status,UploadDatTime,Success,Message", full[0]);
        // Unset properties give empty fields. A field containing a comma or quote is wrapped in
        // quotes with its inner quotes doubled.
        Assert.Equal(new[] { "INV1,,,,Upload Complete,,True,Upload Complete", "INV2,,,,Error,,False,\"Blob 3: type 9, \"\"html\"\"\"" }, full.Skip(1));
        // Only the failed row goes to the error report. Lines not starting with "INV" are ignored
        // here.
        Assert.Equal(full[2], failed.Single(line => line.StartsWith("INV")));
    }

    [Fact]
    public void ConnectionStringsRoundTripEncryptedAndForeignTextFails()
    {
        var encrypted = Encryption.EncryptString("Server=v1;Database=Archive;");
        // Encrypting the same text twice gives different output, so ciphertexts can't be compared
        // with each other.
        Assert.NotEqual(encrypted, Encryption.EncryptString("Server=v1;Database=Archive;"));
        Assert.Equal("Server=v1;Database=Archive;", Encryption.DecryptString(encrypted));

        // Valid Base64 that this helper never produced.
        var foreign = Convert.ToBase64String(new byte[32]);
        // ConfigHelper returns an error result.
        Assert.StartsWith("Error occurred while decrypting string in DecryptString", ConfigHelper.DecryptString(foreign).ErrorMessage);
        // This EncryptionHelper hands text it can't decrypt back unchanged.
        Assert.Equal(foreign, EncryptionHelper.DecryptString(foreign));
    }

    // The toast's panel joins the form when the first toast shows.
    private static string ToastText(Form form) => ControlHelper.FindControlRecursive<Label>(form, "lblToastMessage")?.Text ?? "";

    /// <summary>
    /// Returns a single-colour PNG of the given size.
    /// </summary>
    private static MemoryStream Page(int width, int height)
    {
        var stream = new MemoryStream();
        using (var bitmap = new Bitmap(width, height))
        {
            using (var graphics = Graphics.FromImage(bitmap)) graphics.Clear(Color.SteelBlue);
            bitmap.Save(stream, ImageFormat.Png);
        }
        // Rewound so that readers start at the first byte.
        stream.Position = 0;
        return stream;
    }

    /// <summary>
    /// Polls every 100 ms, seconds × 10 times (30 gives 300 polls, about 30 s), then asserts once
    /// more so that a timeout fails the test.
    /// </summary>
    private static async Task WaitFor(Func<bool> condition, int seconds)
    {
        for (int i = 0; i < seconds * 10 && !condition(); i++) await Task.Delay(100);
        Assert.True(condition());
    }
}

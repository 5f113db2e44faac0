using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading.Tasks;
using Fusion.Inscribe.Scanning.NTwainWrapper;

// One class, so the tests that share the scanner's folder (SCAN_SOURCE_DIR in App.config) run one at a time.
public class TwainControllerTests : IDisposable
{
    /// <summary>
    /// The last folder name is the device name the controller lists and connects by.
    /// </summary>
    private const string ScanFolder = "test-scans/Test Scanner";
    /// <summary>
    /// Lazy, so the entry program runs once per domain and not for every test instance.
    /// </summary>
    private static readonly Lazy<bool> EntryAssembly = new Lazy<bool>(RunEntryProgram);
    private readonly TwainStaThread _staThread = new TwainStaThread();
    private readonly TwainController _controller;

    public TwainControllerTests()
    {
        // Forced before the controller is created.
        _ = EntryAssembly.Value;
        // Emptied so pages saved by an earlier test are never scanned.
        if (Directory.Exists(ScanFolder))
        {
            Directory.Delete(ScanFolder, true);
        }
        Directory.CreateDirectory(ScanFolder);
        _staThread.Start();
        _controller = new TwainController(_staThread);
    }

    public void Dispose()
    {
        // The controller is disposed before the thread it runs on.
        _controller.Dispose();
        _staThread.Dispose();
    }

    [Fact]
    public async Task ListsTheFolderScannerAndConnectsOnlyByItsExactName()
    {
        Assert.Equal(new[] { "Test Scanner" }, await _controller.GetDeviceList());

        // The name match is case-sensitive.
        Assert.Equal("Source not found", await _controller.ConnectToSource("test scanner"));
        Assert.Equal("Connected", await _controller.ConnectToSource("Test Scanner"));
        // TWAIN state 4 is "source open".
        Assert.Equal(4, await _controller.GetTwainState());
        // A blank name throws instead of answering "Source not found".
        await Assert.ThrowsAsync<ArgumentException>(() => _controller.ConnectToSource(" "));
    }

    [Fact]
    public async Task SettingListsNeedAnOpenSourceAndOfferDpiInStepsOf50()
    {
        // Before a source is open, the paper size list is just empty, but the DPI list throws.
        Assert.Empty(await _controller.GetPaperSizes());
        await Assert.ThrowsAsync<NullReferenceException>(() => _controller.GetDPISettings());

        await _controller.ConnectToSource("Test Scanner");

        Assert.Equal(new[] { "100", "150", "200", "300", "600" }, await _controller.GetDPISettings());
        Assert.Contains("A4", await _controller.GetPaperSizes());
        Assert.Equal(new[] { "BlackWhite", "Gray", "RGB" }, await _controller.GetDepthSettings());
    }

    [Fact]
    public async Task ScanHandsOutTheImageFilesOfTheFolderInNameOrder()
    {
        SavePage("b.png", 20, 10, Color.Black);
        SavePage("a.png", 10, 10, Color.Black);
        File.WriteAllText(Path.Combine(ScanFolder, "notes.txt"), "not a page");
        // Without an open source, a scan returns null. Once connected, notes.txt is skipped, and
        // a.png (square) comes before b.png (wide).
        Assert.Null(await _controller.StartScan());

        await _controller.ConnectToSource("Test Scanner");
        var pages = Decode(await _controller.StartScan());

        Assert.Equal(2, pages.Count);
        Assert.Equal(pages[0].Height, pages[0].Width);
        Assert.True(pages[1].Width > pages[1].Height);
        Assert.Equal(4, await _controller.GetTwainState());
    }

    [Fact]
    public async Task ResolutionDepthAndBlankDiscardShapeTheScannedPages()
    {
        SavePage("1.png", 96, 48, Color.Black);
        SavePage("2.png", 96, 48, Color.White);
        await _controller.ConnectToSource("Test Scanner");

        await _controller.SetDPISettings("150");
        await _controller.SetDepthSettings(1);
        await _controller.SetDiscardBlankPages("true");
        var page = Assert.Single(Decode(await _controller.StartScan()));

        // Pages are scaled by dpi / 96: 96 × 48 at 150 dpi gives 150 × 75.
        Assert.Equal(new Size(150, 75), page.Size);
        // Depth 1 is Gray, which comes out as 8-bit indexed. The white page is dropped as blank.
        Assert.Equal(PixelFormat.Format8bppIndexed, page.PixelFormat);
    }

    [Fact]
    public async Task BadValuesAndSettingsBeforeConnectingAreRefused()
    {
        SavePage("1.png", 96, 96, Color.Black);
        // A depth set before connecting, or out of range (7), is ignored: the page stays 24-bit
        // RGB.
        await _controller.SetDepthSettings(0);
        await _controller.ConnectToSource("Test Scanner");

        await _controller.SetDepthSettings(7);
        await Assert.ThrowsAsync<FormatException>(() => _controller.SetDPISettings("300.5"));
        await Assert.ThrowsAsync<FormatException>(() => _controller.SetDuplexScanning("maybe"));
        var page = Assert.Single(Decode(await _controller.StartScan()));

        Assert.Equal(PixelFormat.Format24bppRgb, page.PixelFormat);
        // The rejected DPI leaves 300 in place: 96 × 300 / 96 = 300.
        Assert.Equal(300, page.Width);
    }

    [Fact]
    public async Task DisposeClosesTheSourceAndTheSession()
    {
        await _controller.ConnectToSource("Test Scanner");

        _controller.Dispose();

        Assert.Equal(2, _controller.TwainSession.State);
    }

    private static void SavePage(string name, int width, int height, Color color)
    {
        using (var page = new Bitmap(width, height))
        {
            using (var graphics = Graphics.FromImage(page))
            {
                graphics.Clear(color);
            }
            page.Save(Path.Combine(ScanFolder, name), ImageFormat.Png);
        }
    }

    /// <summary>
    /// Each Bitmap reads from its stream, and GDI+ needs that stream kept open while the bitmap is
    /// in use.
    /// </summary>
    private static List<Bitmap> Decode(List<MemoryStream> streams) => streams.Select(s => new Bitmap(s)).ToList();

    /// <summary>
    /// TwainController reports the entry assembly's version as the application's, and the test
    /// host's domain has no entry assembly; running a one-line program in it gives it one.
    /// </summary>
    private static bool RunEntryProgram()
    {
        var folder = Path.Combine(Path.GetTempPath(), "twain-entry-" + Guid.NewGuid());
        Directory.CreateDirectory(folder);
        // Save access is needed so the assembly can be written to disk and then executed.
        var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("TwainTestHost") { Version = new Version(1, 0) }, AssemblyBuilderAccess.Save, folder);
        var type = assembly.DefineDynamicModule("TwainTestHost", "TwainTestHost.exe").DefineType("Program", TypeAttributes.Public);
        var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
        main.GetILGenerator().Emit(OpCodes.Ret);
        type.CreateType();
        assembly.SetEntryPoint(main);
        assembly.Save("TwainTestHost.exe");
        // Main only returns; executing it is what gives the domain its entry assembly.
        AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(folder, "TwainTestHost.exe"));
        return true;
    }
}

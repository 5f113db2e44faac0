using System.IO;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DevExpress.Pdf;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Views.Interfaces;
using Obbenix.Fa.Client.Views.Services;

namespace Obbenix.Fa.Client.Views.Reporting.Printing;

/// <summary>
/// The preview of a generated report: the pages of its PDF file one below the other, and a bar to
/// refresh it, save it, export it in another format, print it and open it in the system's viewer.
/// A host view shows the bar's items in its own bar (IBarView). The view model is bound when it is
/// set, since hosts set it on a preview they already show.
/// </summary>
public class ReportPreviewView : XtraUserControl, IViewFor, IBarView
{
    /// <summary>The formats the export menu offers, each with the file dialog it asks for the path with.</summary>
    private static readonly (ExportTarget Target, Func<IWin32Window, IFileDialogService> Dialog)[] ExportFormats =
    {
        (ExportTarget.Pdf, o => new PdfFileDialogService(o, DialogMode.Export)),
        (ExportTarget.Xlsx, o => new XlsxFileDialogService(o, DialogMode.Export)),
        (ExportTarget.Xls, o => new XlsFileDialogService(o, DialogMode.Export)),
        (ExportTarget.Csv, o => new CsvFileDialogService(o, DialogMode.Export)),
        (ExportTarget.Json, o => new JsonFileDialogService(o, DialogMode.Export)),
        (ExportTarget.Xml, o => new XmlFileDialogService(o, DialogMode.Export)),
        (ExportTarget.Rtf, o => new RtfFileDialogService(o, DialogMode.Export)),
        (ExportTarget.Text, o => new TxtFileDialogService(o, DialogMode.Export)),
        (ExportTarget.Mhtml, o => new MhtmlFileDialogService(o, DialogMode.Export)),
        (ExportTarget.Jpeg, o => new JpegFileDialogService(o, DialogMode.Export)),
        (ExportTarget.Tiff, o => new TiffFileDialogService(o, DialogMode.Export)),
    };

    /// <summary>
    /// Passed to CreateBitmap as the size each page is rendered at; the picture box takes the
    /// bitmap's own size, so pages are shown unscaled.
    /// </summary>
    private const int PageWidth = 1000;

    /// <summary>
    /// Assigning a new disposable disposes the one before, so binding another view model drops
    /// every binding of the previous one.
    /// </summary>
    private readonly SerialDisposable _bindings = new();
    private readonly List<(ExportTarget Target, BarButtonItem Item)> _exportItems = new();
    private object? _viewModel;

    private BarManager barManager;
    private Bar mainBar;
    private StandaloneBarDockControl standaloneBarDockControl;
    private BarButtonItem btnRefresh;
    private BarButtonItem btnSave;
    private BarButtonItem btnPrint;
    private BarButtonItem btnOpenInNewWindow;
    private FlowLayoutPanel pagesPanel;

    public ReportPreviewView()
    {
        InitializeComponent();
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BaseReportPreviewViewModel? ViewModel
    {
        get => ((IViewFor)this).ViewModel as BaseReportPreviewViewModel;
        set => ((IViewFor)this).ViewModel = value;
    }

    object? IViewFor.ViewModel
    {
        get => _viewModel;
        set
        {
            _viewModel = value;
            Bind(value as BaseReportPreviewViewModel);
        }
    }

    public StandaloneBarDockControl StandaloneBar => standaloneBarDockControl;

    public Bar Bar => mainBar;

    public event EventHandler? BarsMerged;

    void IBarView.OnMergeBars() => BarsMerged?.Invoke(this, EventArgs.Empty);

    /// <summary>The export menu; a preview that saves through its own dialog may hide it.</summary>
    protected BarSubItem ExportSubItem { get; private set; }

    /// <summary>The dialog that asks where to save the report and in which format.</summary>
    protected virtual ISaveReportFileDialogService? CreateSaveReportFileDialogService(IWin32Window owner) => new ReportSaveFileDialogService(owner);

    private void Bind(BaseReportPreviewViewModel? vm)
    {
        var disposables = new CompositeDisposable();
        // This runs before any new binding, so commands and the PdfFile subscription of the
        // previous view model stop before the new ones start.
        _bindings.Disposable = disposables;
        // Clears the previous model's pages; with a null view model the preview stays empty.
        ShowPages(null);
        if (vm is null)
        {
            return;
        }

        btnRefresh.BindCommand(vm.RefreshCommand).DisposeWith(disposables);
        // The owner is looked up each time the command runs. FindForm is null while the view is on
        // no form, so the control itself is then the dialog owner.
        btnSave.BindCommand(vm.SaveReportCommand, () => CreateSaveReportFileDialogService(FindForm() ?? (IWin32Window)this)).DisposeWith(disposables);
        btnOpenInNewWindow.BindCommand(vm.OpenInNewWindowCommand).DisposeWith(disposables);
        foreach (var (target, item) in _exportItems)
        {
            // JSON is offered only when the view model supports it; every other format is always
            // shown.
            item.Visibility = target != ExportTarget.Json || vm.SupportsJsonExport ? BarItemVisibility.Always : BarItemVisibility.Never;
            // _exportItems is built from ExportFormats, so First always finds the target.
            var dialog = ExportFormats.First(f => f.Target == target).Dialog;
            item.BindCommand(vm.ExportReportCommand, () => new TargetDialog(target, dialog(FindForm() ?? (IWin32Window)this))).DisposeWith(disposables);
        }

        // Only ReportPreviewViewModel can print; any other preview model hides the button.
        if (vm is ReportPreviewViewModel preview)
        {
            btnPrint.Visibility = BarItemVisibility.Always;
            btnPrint.BindCommand(preview.PrintReportCommand).DisposeWith(disposables);
        }
        else
        {
            btnPrint.Visibility = BarItemVisibility.Never;
        }

        // ShowPages adds and removes controls, so it runs on the UI thread whichever thread sets
        // PdfFile.
        vm.WhenAnyValue(x => x.PdfFile)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(ShowPages)
            .DisposeWith(disposables);
    }

    /// <summary>Shows each page of the PDF file as an image; no file (or one that is gone) shows none.</summary>
    private void ShowPages(string? pdfFile)
    {
        // Copied first because removing controls while enumerating the collection would fail.
        // Removing a control doesn't dispose it or its bitmap, so both are disposed here.
        foreach (Control page in pagesPanel.Controls.Cast<Control>().ToArray())
        {
            pagesPanel.Controls.Remove(page);
            ((PictureBox)page).Image?.Dispose();
            page.Dispose();
        }

        // A path whose file has since been deleted leaves the preview empty instead of failing in
        // LoadDocument.
        if (string.IsNullOrEmpty(pdfFile) || !File.Exists(pdfFile))
        {
            return;
        }

        // The processor is disposed after rendering. The bitmaps belong to the picture boxes and
        // are freed by the next ShowPages.
        using var processor = new PdfDocumentProcessor();
        processor.LoadDocument(pdfFile);
        // Page numbers start at 1 and run up to Count inclusive.
        for (int number = 1; number <= processor.Document.Pages.Count; number++)
        {
            var image = processor.CreateBitmap(number, PageWidth);
            pagesPanel.Controls.Add(new PictureBox
            {
                Name = "page" + number,
                Image = image,
                Size = image.Size,
                BackColor = Color.White,
                BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle,
                Margin = new Padding(12),
            });
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Bindings go first so that no PdfFile change can render into a disposing view.
            // ShowPages(null) then frees the page bitmaps.
            _bindings.Dispose();
            ShowPages(null);
            barManager.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        barManager = new BarManager();
        mainBar = new Bar(barManager) { BarName = "Preview", DockStyle = BarDockStyle.Standalone };
        standaloneBarDockControl = new StandaloneBarDockControl { Name = "standaloneBarDockControl", Dock = DockStyle.Top, Height = 36 };
        btnRefresh = new BarButtonItem(barManager, "Refresh") { Name = "btnRefresh" };
        btnSave = new BarButtonItem(barManager, ReportingLocalization.SaveButtonName) { Name = "btnSave" };
        ExportSubItem = new BarSubItem { Manager = barManager, Caption = ReportingLocalization.Export, Name = "ExportSubItem" };
        foreach (var (target, _) in ExportFormats)
        {
            var item = new BarButtonItem(barManager, target.ToString().ToUpperInvariant()) { Name = "btnExport" + target };
            ExportSubItem.AddItem(item);
            _exportItems.Add((target, item));
        }

        btnPrint = new BarButtonItem(barManager, ReportingLocalization.PdfViewer_Print) { Name = "btnPrint" };
        btnOpenInNewWindow = new BarButtonItem(barManager, "Open") { Name = "btnOpenInNewWindow" };
        pagesPanel = new FlowLayoutPanel
        {
            Name = "pagesPanel",
            Dock = DockStyle.Fill,
            AutoScroll = true,
            FlowDirection = FlowDirection.TopDown,
            WrapContents = false,
            BackColor = Color.FromArgb(243, 242, 241),
        };

        SuspendLayout();
        barManager.Form = this;
        barManager.Bars.Add(mainBar);
        mainBar.StandaloneBarDockControl = standaloneBarDockControl;
        mainBar.AddItems(new BarItem[] { btnRefresh, btnSave, ExportSubItem, btnPrint, btnOpenInNewWindow });
        Controls.Add(pagesPanel);
        Controls.Add(standaloneBarDockControl);
        Name = "ReportPreviewView";
        Size = new Size(800, 600);
        ResumeLayout(false);
    }
}

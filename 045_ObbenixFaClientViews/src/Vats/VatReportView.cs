/*
 * Shows a VAT report as HTML in an embedded WebView2 control, under a toolbar whose buttons are
 * bound to commands on VatReportViewModel. The constructor builds the layout, wires the tax portal
 * button, hides the web view and registers activation. On each activation, changes to
 * HtmlVatReport prepare the shared WebView2 environment and attach a navigation handler. That
 * handler injects the report CSS, reveals the web view and gives the view model its print and PDF
 * actions. Lock, custom and transaction state drive button captions, images, visibility and
 * enablement. Deactivation disposes the bindings, stops the web view and deletes any temporary
 * PDF.
 */
#region Using Directives

using System.ComponentModel;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatReport;
using DevExpress.XtraEditors;
using Microsoft.Extensions.Logging;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using ReactiveUI;
using System;
using System.Drawing;
using System.IO;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Common;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Client.Framework.Services;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Properties;
using Obbenix.Fa.Client.Views.Services;
using Obbenix.Fa.Rest.Client.Services.Vats;
using Obbenix.Fa.Client.Views.Forms.TaxTransaction;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using ResXTypeExtensions = Obbenix.Fa.Client.Views.Properties.Resources;
using ResXResourceExtensions = Obbenix.Fa.Client.Views.Properties.Resources;

#endregion

namespace Obbenix.Fa.Client.Views.Vats;

public class VatReportView
    : XtraUserControl,
        IViewFor<VatReportViewModel>
{
    /// <summary>
    /// Resolved from the service provider on every access rather than cached; it is read only when
    /// deleting the temporary PDF fails.
    /// </summary>
    private ILogger<VatReportView> Logger => this.GetRequiredService<ILogger<VatReportView>>();

    /// <summary>
    /// Backing storage for the view model; the typed ViewModel property reads and writes through
    /// this explicit interface member.
    /// </summary>
    object? IViewFor.ViewModel { get; set; }

    /// <summary>
    /// The EventHandler callback attached to webView.NavigationCompleted so that it can be
    /// unsubscribed when the view is deactivated, preventing the handler from executing on
    /// a disposed WebView2 control.
    /// </summary>
    private EventHandler<CoreWebView2NavigationCompletedEventArgs>? _webViewNavigationCompletedHandler;

    /// <summary>
    /// Holds the first environment-creation task so that later report changes await the same task
    /// instead of creating a new environment.
    /// </summary>
    private Task<CoreWebView2Environment>? _webViewEnvironmentTask;

    /// <summary>
    /// Owns the bar manager and docking controller; Dispose releases it.
    /// </summary>
    private IContainer? components;
    private Bar mainBar;
    private ObbenixBarManager barManager;
    private BarButtonItem btn_Back;
    private Panel panelMain;
    private Panel panelHeader;
    private StandaloneBarDockControl standaloneBarDockControl;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarAndDockingController barAndDockingController;
    private WebView2 webView;
    private PillsControl pillsPreviousPeriods;
    private BarButtonItem btnPrint;
    private BarButtonItem btnLock;
    private BarButtonItem btnExport;
    private BarButtonItem btnTax;
    private BarButtonItem btnPopOut;
    private BarButtonItem btnDelete;
    private BarButtonItem barButtonItemPayableInvoice;
    private BarButtonItem barButtonItemCompoundTransaction;
    private BarSubItem barSubItemCreateTransaction;
    private BarStaticItem springItem;
    private BarSubItem barSubItemLocking;

    /// <summary>
    /// These attributes keep the designer from showing or serializing the view model.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public VatReportViewModel? ViewModel
    {
        // The "as" cast yields null if the stored object is not a VatReportViewModel.
        get => ((IViewFor)this).ViewModel as VatReportViewModel;
        set => ((IViewFor)this).ViewModel = value;
    }

    public VatReportView()
    {
        // Every control field is assigned here, so it must run before anything below touches
        // btnTax or webView.
        InitializeComponent();

        // In the designer no view model or services exist, so runtime handlers and activation are
        // skipped.
        if (this.IsInDesignMode())
            return;

        // Opens a fixed portal address; any failure to start the process is shown in a message box
        // instead of escaping the click handler.
        btnTax.ItemClick += (s, e) =>
        {
            try
            {
                ProcessHelper.Start("https://eportal.admin.ch/start");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        };
        // Stays hidden until a navigation completes and the report CSS has been injected.
        webView.Visible = false;

        // OnWhenActivated runs on each activation, and everything added to its disposables is
        // disposed on deactivation.
        this.WhenActivated(OnWhenActivated);
    }

    protected void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposables)
    {
        // Precondition: the view model must be assigned before the view is activated.
        ArgumentNullException.ThrowIfNull(ViewModel);

        ControlHelper.SubscribeToInitialize(
                    ViewModel,
                    this,
                    splashScreenManager: null
                );
        btn_Back
            .BindCommand(ViewModel.CloseCommand)
            .DisposeWith(disposables);

        btn_Back.Visibility = BarItemVisibility.Always;

        // A null HtmlVatReport maps to a null PageContent rather than throwing in the projection.
        ViewModel.WhenAnyValue(x => x.HtmlVatReport).Select(x => x?.PageContent)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(async pageContent =>
            {
                // Before the first EnsureCoreWebView2Async completes, CoreWebView2 is null and no
                // handler has been attached yet.
                if (webView.CoreWebView2 != null)
                {
                    webView.NavigationCompleted -= _webViewNavigationCompletedHandler!;
                }

                // Each HtmlVatReport change reaches this point again, but the environment is
                // created only once and reused; the user data folder under the temp path is shared
                // with any other WebView2 that uses the same folder name.
                var env = await (_webViewEnvironmentTask ??= CoreWebView2Environment.CreateAsync(null, Path.Combine(Path.GetTempPath(), "EasyBank_WebView2")));
                // Must complete before CoreWebView2 is used on the next line.
                await webView.EnsureCoreWebView2Async(env);

                // The handler is kept in a field so that the cleanup below can detach it.
                webView.CoreWebView2.NavigationCompleted +=  _webViewNavigationCompletedHandler = async (sender, args) =>
                {
                    // Navigation can finish after the view has been torn down, so the control is
                    // checked before use.
                    if (!webView.IsDisposed)
                    {
                        // The Css text is placed verbatim inside a JavaScript template literal,
                        // and the resulting style element is appended to the document head.
                        var script = @$"
                                            var style = document.createElement('style');
                                            style.type = 'text/css';
                                            style.innerHTML = `{pageContent.Css}`;
                                            document.head.appendChild(style);
                            ";

                        await webView.ExecuteScriptAsync(script);

                        // The script await gives disposal a chance to happen, so the check is
                        // repeated.
                        if (webView.IsDisposed)
                            return;

                        webView.Visible = true;

                        // Hands the view model the browser's own print dialog for this page.
                        ViewModel.PrintAction = webView.CoreWebView2.ShowPrintUI;

                        // The first call picks a path, and later calls reuse it. Repeated PDF
                        // exports therefore overwrite one file, which the cleanup then deletes.
                        ViewModel.ShowPdfAction = async () =>
                        {
                            if (ViewModel.TempPdfPath == null)
                            {
                                var tempDir = Path.GetTempPath();
                                // The "N" format gives 32 hex digits without hyphens, so the name
                                // is those digits plus ".pdf".
                                var pdfPath = Path.Combine(tempDir,
                                    $"{Guid.NewGuid():N}.pdf");
                                ViewModel.TempPdfPath = pdfPath;
                            }

                            // Zero margins and no header or footer, so the PDF holds only the
                            // report content.
                            var settings = webView.CoreWebView2.Environment.CreatePrintSettings();
                            settings.MarginLeft = 0;
                            settings.MarginRight = 0;
                            settings.MarginTop = 0;
                            settings.MarginBottom = 0;
                            settings.ShouldPrintHeaderAndFooter = false;

                            // A4 is 210 × 297 mm; dividing by 25.4 gives about 8.27 × 11.69
                            // inches, the units PageWidth and PageHeight take.
                            const double a4HeightInches = 11.69;
                            const double a4WidthInches = 8.27;

                            settings.PageHeight = a4HeightInches;
                            settings.PageWidth = a4WidthInches;

                            await webView.CoreWebView2.PrintToPdfAsync(ViewModel.TempPdfPath, settings);

                            // Opens the written PDF through the process helper.
                            ProcessHelper.Start(ViewModel.TempPdfPath);
                        };
                    }
                };

                // Runs when the activation's disposables are disposed, that is, on deactivation.
                Disposable.Create(() =>
                {
                    webView.Stop();
                    webView.NavigationCompleted -= _webViewNavigationCompletedHandler!;

                    var tempPdfPath = ViewModel?.TempPdfPath;
                    // A failed delete is logged, not thrown. Flow then continues, so TempPdfPath
                    // is cleared either way and the next PDF export chooses a new file name.
                    if (tempPdfPath != null && File.Exists(tempPdfPath))
                    {
                        try
                        {
                            File.Delete(tempPdfPath);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(ex, "{View}: failed to delete temp PDF '{Path}': {Message}",
                                nameof(VatReportView), tempPdfPath, ex.Message);
                        }

                        // The view model may already be gone when deactivation happens.
                        if (ViewModel is null)
                            return;

                        ViewModel.TempPdfPath = null;
                    }
                }).DisposeWith(disposables);
            })
            .DisposeWith(disposables);

        // For non-custom reports, the lock button shows the action (locked → "Unlock") while the
        // submenu shows the state (locked → "Locked"). Custom reports turn the lock button into
        // Delete and leave the submenu unchanged. IsCustom is read when IsLocked changes and is
        // not observed itself.
        ViewModel.WhenAnyValue(x => x.IsLocked)
            .Subscribe(x =>
            {
                if (!ViewModel.IsCustom)
                {
                    btnLock.ImageOptions.SvgImage = x ? ResXTypeExtensions.Unlock : ResXTypeExtensions.Lock;
                    btnLock.Caption = x ? VatLocalization.Unlock : VatLocalization.Lock;
                    barSubItemLocking.ImageOptions.SvgImage = x ? ResXTypeExtensions.Lock : ResXTypeExtensions.Unlock;
                    barSubItemLocking.Caption = x ? VatLocalization.Locked : VatLocalization.Unlocked;
                }
                else
                {
                    btnLock.ImageOptions.SvgImage = ResXTypeExtensions.Delete;
                    btnLock.Caption = VatLocalization.Delete;
                }
            })
            .DisposeWith(disposables);

        ViewModel.WhenAnyValue(x => x.IsLocked)
            .Subscribe(x =>
            {
                // Export is shown only for a locked, non-custom report; for example, IsLocked true
                // and IsCustom false give Always.
                var exportVisibility = x && !ViewModel.IsCustom ? BarItemVisibility.Always : BarItemVisibility.Never;
                btnExport.Visibility = exportVisibility;
            })
            .DisposeWith(disposables);

        // Only the pill whose Id equals the localized previous-periods label opens the flyout,
        // anchored at that pill's left edge.
        pillsPreviousPeriods.PillClicked += (s, e) =>
        {
            if (ViewModel is null || ViewModel.VatPreviousPeriodsViewModel is null)
                return;
            if (e.Pill.Id == VatLocalization.VatReport_PreviousPeriods_Label)
            {
                ShowPreviousPeriodsFlyout(e.Pill.Bounds.Left);
            }
        };
        
        // Pill updates are marshalled to the UI thread before the pill strip is refilled.
        ViewModel.VatPreviousPeriodsViewModel
            .WhenAnyValue(x => x.Pills)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(pillsPreviousPeriods.SetPills)
            .DisposeWith(disposables);
        
        btnPrint
            .BindCommand(ViewModel.PrintCommand)
            .DisposeWith(disposables);

        btnPopOut
            .BindCommand(ViewModel.ShowPopupPdfCommand)
            .DisposeWith(disposables);
        btnLock
            .BindCommand(ViewModel.LockUnlockCommand)
            .DisposeWith(disposables);

        btnDelete
            .BindCommand(ViewModel.DeleteCommand)
            .DisposeWith(disposables);

        // Passes a factory that creates an XML file dialog service owned by this control.
        btnExport.BindCommand(ViewModel.ExportCommand, () => new XmlFileDialogService(this))
            .DisposeWith(disposables);

        barButtonItemCompoundTransaction
            .BindCommand(ViewModel.CreateCompoundTransactionCommand)
            .DisposeWith(disposables);

        barButtonItemPayableInvoice
            .BindCommand(ViewModel.CreatePayableInvoiceCommand)
            .DisposeWith(disposables);

        // The locking submenu is usable if either direction is allowed.
        ViewModel
            .WhenAnyValue(
                x => x.CanLock,
                x => x.CanUnlock,
                (canLock, canUnlock) => canLock || canUnlock)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(x => barSubItemLocking.Enabled = x)
            .DisposeWith(disposables);

        // The enabled state depends on direction: when locked it follows CanUnlock, otherwise
        // CanLock. For example, isLocked false, canLock true and canUnlock false give true.
        ViewModel
            .WhenAnyValue(
                x => x.IsLocked,
                x => x.CanLock,
                x => x.CanUnlock,
                (isLocked, canLock, canUnlock) => isLocked ? canUnlock : canLock)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(x => btnLock.Enabled = x)
            .DisposeWith(disposables);

        ViewModel
            .WhenAnyValue(x => x.CanDelete)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(x => btnDelete.Enabled = x)
            .DisposeWith(disposables);

        // CanExport also gates the transaction-creation submenu and both of its items.
        ViewModel
            .WhenAnyValue(x => x.CanExport)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(x =>
            {
                btnExport.Enabled = x;
                barSubItemCreateTransaction.Enabled = x;
                barButtonItemPayableInvoice.Enabled = x;
                barButtonItemCompoundTransaction.Enabled = x;
            })
            .DisposeWith(disposables);

        ViewModel
            .WhenAnyValue(x => x.ShowCreateTransaction)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(showCreateTransaction =>
            {
                // Hidden for custom reports even when ShowCreateTransaction is true.
                barSubItemCreateTransaction.Visibility = showCreateTransaction && !ViewModel.IsCustom
                    ? BarItemVisibility.Always
                    : BarItemVisibility.Never;
            })
            .DisposeWith(disposables);

        // Delete is offered only once a transaction id exists and the report is not custom.
        ViewModel
            .WhenAnyValue(x => x.TransactionId, id => id.HasValue)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(hasTransaction =>
            {
                btnDelete.Visibility = hasTransaction && !ViewModel.IsCustom
                    ? BarItemVisibility.Always
                    : BarItemVisibility.Never;
            })
            .DisposeWith(disposables);

    }

    /// <summary>
    /// Shows the previous-periods view model in a popup just below the pill strip at the clicked
    /// pill's x position. The popup's hide callback is tied to the view model's CloseRequested
    /// event.
    /// </summary>
    private void ShowPreviousPeriodsFlyout(int pillLeft)
    {
        if (ViewModel is null || ViewModel.VatPreviousPeriodsViewModel is null)
            return;

        var vm = ViewModel.VatPreviousPeriodsViewModel;
        FlyoutPanelHelper.QueryShowPopup(pillsPreviousPeriods.Parent, vm, pillLeft, pillsPreviousPeriods.Bottom, (hide, a) =>
        {
            vm.CloseRequested += (_, _) => hide();
        });
    }

    /// <summary>
    /// The components container owns the bar manager and docking controller, so it is disposed
    /// before the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the header panel holding the standalone toolbar, and the main panel holding the web
    /// view and pill strip. Texts, images and layout come from the resource file. BeginInit/EndInit
    /// and SuspendLayout/ResumeLayout bracket the setup so that properties apply as one batch.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(VatReportView));
        barManager = new ObbenixBarManager(components);
        mainBar = new Bar();
        standaloneBarDockControl = new StandaloneBarDockControl();
        btn_Back = new BarButtonItem();
        barSubItemLocking = new BarSubItem();
        btnLock = new BarButtonItem();
        btnDelete = new BarButtonItem();
        btnExport = new BarButtonItem();
        barSubItemCreateTransaction = new BarSubItem();
        barButtonItemPayableInvoice = new BarButtonItem();
        barButtonItemCompoundTransaction = new BarButtonItem();
        btnTax = new BarButtonItem();
        springItem = new BarStaticItem();
        btnPrint = new BarButtonItem();
        btnPopOut = new BarButtonItem();
        barAndDockingController = new BarAndDockingController(components);
        barDockControlTop = new BarDockControl();
        barDockControlBottom = new BarDockControl();
        barDockControlLeft = new BarDockControl();
        barDockControlRight = new BarDockControl();
        webView = new WebView2();
        pillsPreviousPeriods = new PillsControl();
        panelMain = new Panel();
        panelHeader = new Panel();
        ((ISupportInitialize)barManager).BeginInit();
        ((ISupportInitialize)barAndDockingController).BeginInit();
        ((ISupportInitialize)webView).BeginInit();
        panelMain.SuspendLayout();
        panelHeader.SuspendLayout();
        SuspendLayout();
        // 
        // barManager
        // 
        barManager.AllowCustomization = false;
        barManager.Bars.AddRange(new Bar[] { mainBar });
        barManager.Controller = barAndDockingController;
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.DockControls.Add(standaloneBarDockControl);
        barManager.Form = this;
        barManager.Items.AddRange(new BarItem[] { btnPrint, barSubItemLocking, btnDelete, btnExport, btnTax, barSubItemCreateTransaction, barButtonItemPayableInvoice, barButtonItemCompoundTransaction, springItem, btnLock, btn_Back, btnPopOut });
        barManager.MaxItemId = 1;
        // 
        // mainBar
        // 
        mainBar.BarAppearance.Normal.BackColor = Color.White;
        mainBar.BarAppearance.Normal.BorderColor = Color.White;
        mainBar.BarAppearance.Normal.Options.UseBackColor = true;
        mainBar.BarAppearance.Normal.Options.UseBorderColor = true;
        mainBar.BarName = "Main menu";
        mainBar.DockCol = 0;
        mainBar.DockRow = 0;
        mainBar.DockStyle = BarDockStyle.Standalone;
        mainBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btn_Back, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barSubItemLocking, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnDelete, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnExport, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barSubItemCreateTransaction, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnTax, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(springItem),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnPrint, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnPopOut, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph)
        });
        mainBar.OptionsBar.DrawBorder = false;
        mainBar.OptionsBar.DrawDragBorder = false;
        mainBar.OptionsBar.MinHeight = 32;
        mainBar.StandaloneBarDockControl = standaloneBarDockControl;
        resources.ApplyResources(mainBar, "mainBar");
        // 
        // standaloneBarDockControl
        // 
        standaloneBarDockControl.Appearance.BackColor = Color.White;
        standaloneBarDockControl.Appearance.BorderColor = Color.White;
        standaloneBarDockControl.Appearance.Options.UseBackColor = true;
        standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
        standaloneBarDockControl.Border = BarDockControlBorder.Bottom;
        standaloneBarDockControl.CausesValidation = false;
        resources.ApplyResources(standaloneBarDockControl, "standaloneBarDockControl");
        standaloneBarDockControl.Manager = barManager;
        standaloneBarDockControl.Name = "standaloneBarDockControl";
        // 
        // btn_Back
        // 
        resources.ApplyResources(btn_Back, "btn_Back");
        btn_Back.Id = 1;
        btn_Back.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btn_Back.ImageOptions.SvgImage");
        btn_Back.Name = "btn_Back";
        // 
        // barSubItemLocking
        // 
        resources.ApplyResources(barSubItemLocking, "barSubItemLocking");
        barSubItemLocking.Id = 2;
        barSubItemLocking.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(btnLock) });
        barSubItemLocking.Name = "barSubItemLocking";
        // 
        // btnLock
        // 
        btnLock.Id = 6;
        btnLock.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnLock.ImageOptions.SvgImage");
        btnLock.Name = "btnLock";
        btnLock.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // btnDelete
        // 
        resources.ApplyResources(btnDelete, "btnDelete");
        btnDelete.Id = 7;
        btnDelete.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnDelete.ImageOptions.SvgImage");
        btnDelete.Name = "btnDelete";
        btnDelete.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // btnExport
        // 
        resources.ApplyResources(btnExport, "btnExport");
        btnExport.Id = 5;
        btnExport.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnExport.ImageOptions.SvgImage");
        btnExport.Name = "btnExport";
        btnExport.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // barSubItemCreateTransaction
        // 
        resources.ApplyResources(barSubItemCreateTransaction, "barSubItemCreateTransaction");
        barSubItemCreateTransaction.Id = 9;
        barSubItemCreateTransaction.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(barButtonItemPayableInvoice),
            new LinkPersistInfo(barButtonItemCompoundTransaction)
        });
        barSubItemCreateTransaction.Name = "barSubItemCreateTransaction";
        // 
        // barButtonItemPayableInvoice
        // 
        resources.ApplyResources(barButtonItemPayableInvoice, "barButtonItemPayableInvoice");
        barButtonItemPayableInvoice.Id = 10;
        barButtonItemPayableInvoice.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barButtonItemPayableInvoice.ImageOptions.SvgImage");
        barButtonItemPayableInvoice.Name = "barButtonItemPayableInvoice";
        // 
        // barButtonItemCompoundTransaction
        // 
        resources.ApplyResources(barButtonItemCompoundTransaction, "barButtonItemCompoundTransaction");
        barButtonItemCompoundTransaction.Id = 11;
        barButtonItemCompoundTransaction.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barButtonItemCompoundTransaction.ImageOptions.SvgImage");
        barButtonItemCompoundTransaction.Name = "barButtonItemCompoundTransaction";
        // 
        // btnTax
        // 
        resources.ApplyResources(btnTax, "btnTax");
        btnTax.Id = 7;
        btnTax.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnTax.ImageOptions.SvgImage");
        btnTax.Name = "btnTax";
        btnTax.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // springItem
        // 
        springItem.AutoSize = BarStaticItemSize.Spring;
        springItem.Id = 0;
        springItem.Name = "springItem";
        // 
        // btnPrint
        // 
        btnPrint.Id = 4;
        btnPrint.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnPrint.ImageOptions.SvgImage");
        btnPrint.Name = "btnPrint";
        btnPrint.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // btnPopOut
        // 
        resources.ApplyResources(btnPopOut, "btnPopOut");
        btnPopOut.Id = 8;
        btnPopOut.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnPopOut.ImageOptions.SvgImage");
        btnPopOut.Name = "btnPopOut";
        btnPopOut.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // barAndDockingController
        // 
        barAndDockingController.AppearancesBar.ItemsFont = new Font("Segoe UI", 10.5F);
        barAndDockingController.PropertiesBar.AllowLinkLighting = false;
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        resources.ApplyResources(barDockControlTop, "barDockControlTop");
        barDockControlTop.Manager = barManager;
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
        barDockControlBottom.Manager = barManager;
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
        barDockControlLeft.Manager = barManager;
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        resources.ApplyResources(barDockControlRight, "barDockControlRight");
        barDockControlRight.Manager = barManager;
        // 
        // webView
        // 
        webView.AllowExternalDrop = true;
        webView.CreationProperties = null;
        webView.DefaultBackgroundColor = Color.White;
        resources.ApplyResources(webView, "webView");
        webView.Name = "webView";
        webView.ZoomFactor = 1D;
        // 
        // pillsPreviousPeriods
        // 
        resources.ApplyResources(pillsPreviousPeriods, "pillsPreviousPeriods");
        pillsPreviousPeriods.Focusable = true;
        pillsPreviousPeriods.IsSmall = false;
        pillsPreviousPeriods.MaxRowCount = -1;
        pillsPreviousPeriods.Name = "pillsPreviousPeriods";
        pillsPreviousPeriods.SelectedPillId = null;
        pillsPreviousPeriods.SingleScrollPanel = true;
        pillsPreviousPeriods.WrapPills = false;
        // 
        // panelMain
        // 
        panelMain.BackColor = Color.White;
        panelMain.Controls.Add(webView);
        panelMain.Controls.Add(pillsPreviousPeriods);
        resources.ApplyResources(panelMain, "panelMain");
        panelMain.Name = "panelMain";
        // 
        // panelHeader
        // 
        panelHeader.BackColor = Color.White;
        panelHeader.Controls.Add(standaloneBarDockControl);
        resources.ApplyResources(panelHeader, "panelHeader");
        panelHeader.Name = "panelHeader";
        // 
        // VatReportView
        // 
        Appearance.Font = (Font)resources.GetObject("VatReportView.Appearance.Font");
        Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(panelMain);
        Controls.Add(panelHeader);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "VatReportView";
        ((ISupportInitialize)barManager).EndInit();
        ((ISupportInitialize)barAndDockingController).EndInit();
        ((ISupportInitialize)webView).EndInit();
        panelMain.ResumeLayout(false);
        panelHeader.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}

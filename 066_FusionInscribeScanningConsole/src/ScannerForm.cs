using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO.Pipes;
using System.ServiceProcess;
using System.ComponentModel;
using System.Configuration;
using System.Drawing.Imaging;
using System.Threading;
using DevExpress.XtraBars;
using Fusion.Inscribe.Scanning.Common;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using Fusion.Inscribe.Scanning.API;
using Fusion.Inscribe.Printing.Model;
using DevExpress.XtraGrid.Views.Grid;
using Fusion.Inscribe.Scanning.Console.Models;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Mask;
using Newtonsoft.Json;
using Fusion.Inscribe.Scanning.Console.Helpers;
using Fusion.Inscribe.Scanning.Console.Properties;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
#if DRABERELCODE
using DrabeRelCode;
#endif
using System.Timers;
#if DRABERELCODE
using IronSoftware.Drawing;
#endif
using System.Drawing.Drawing2D;
using Document = Fusion.Inscribe.Printing.Model.Document;

namespace Fusion.Inscribe.Scanning.Console
{
    public partial class ScannerForm : DevExpress.XtraEditors.XtraForm
    {
        public string ScanSettingType { get { return _scanType; } set { _scanType = value; } }
        private BackgroundWorker _thread = null;
        private BackgroundWorker _cleanup_thread = null;
        private System.Windows.Forms.Timer _timer = null;
        private Forms.UploadProgress progressDialog = null;
        private List<System.Drawing.Image> _scannedImages = null;
        private List<int?> _scannedHistoryItems = null;
        private List<System.Drawing.Image> images;
        private bool _connectedToServer = false;
        private BackgroundWorker _pleaseWaitThread = null;
        private int scanCount = 0;
        private TwainPipeClient _twainPipeClient = null;
        private ConfigHelper configHelper;
        private HistoryHelper historyHelper;
        private DocumentHelper documentHelper;
        private DocumentProcessingHelper documentUploadHelper;
        private WebAPI webAPI;
        private LoggerHelper loggerHelper;
        private bool _hasLoaded = false;
        private int _pageNumber = 0;
        private bool _suppressEditValueChanged = false;
        private BackgroundWorker _imageUploadThread = null;
        private Forms.UploadProgress _uploadImagesProgress = null;
        private Forms.frmScanFolder _frmScanFolder = null;
        private AutoResetEvent resetEvent = new AutoResetEvent(false);
        private List<DocTypes> _supportedDocumentTypes = null;
        private List<string> _x3Folders = null;
        private const float DrawingDpi = 72F;

        private Fusion.Inscribe.Scanning.Console.Helpers.LocalDataAccess database;
        private BackgroundWorker _documentUploaderThread;
        private Fusion.Inscribe.Scanning.Console.Forms.UploadProgress _uploadDocumentProgress;
        private string _scanType;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonScan_Item;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonUpload_Item;
        private DevExpress.XtraBars.BarButtonItem barButtonBarcode_Item;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerDPI;
        private DevExpress.XtraBars.BarListItem barListItemScale;
        private DevExpress.XtraBars.BarListItem barListItemDPI;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit repositoryItemRichTextEdit1;
        private DevExpress.XtraBars.BarEditItem barBarcodeEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit repositoryItemRichTextEdit2;
        private DevExpress.XtraBars.BarListItem barListItemPaperSize;
        private DevExpress.XtraBars.BarButtonItem barButtonItemZoomIn;
        private DevExpress.XtraBars.BarButtonItem barButtonItemZoomOut;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.GalleryDropDown galleryDropDown1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraBars.BarListItem barListItemPageNumber;
        private DevExpress.XtraBars.BarButtonItem barButtonNextPage;
        private DevExpress.XtraBars.BarButtonItem barButtonPreviousPage;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.BarListItem barListItemScanner;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraBars.BarButtonItem barButtonConnection;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar2;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView grdViewMain;
        private DevExpress.XtraGrid.Columns.GridColumn colUploadDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn colUploadUSer;
        private DevExpress.XtraGrid.Columns.GridColumn colBarcodeValue;
        private DevExpress.XtraGrid.Columns.GridColumn colDocumentType;
        private DevExpress.XtraGrid.Columns.GridColumn colDevice;
        private DevExpress.XtraGrid.Columns.GridColumn colDestination;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonSettings;
        private DevExpress.XtraBars.BarListItem barListScanner;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.BarStaticItem barScannerStatusText;
        private DevExpress.XtraBars.BarButtonItem barConnectionStatus;
        private DevExpress.XtraEditors.Controls.CalendarControl calendarControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonEdit;
        private DevExpress.XtraBars.BarButtonItem barButtonDelete;
        private DevExpress.XtraBars.BarButtonItem barButtonScanFolder;
        private DevExpress.XtraBars.BarButtonItem btnRefresh;
        private DevExpress.XtraBars.BarStaticItem barItemClearHistoryStatus;
        private DevExpress.XtraBars.BarStaticItem txtPageCount;
        private DevExpress.XtraBars.BarButtonItem barButtonUploadAll_Item;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageRotate;
        private DevExpress.XtraBars.BarButtonItem barBtnRotate;
        private DevExpress.XtraBars.BarCheckItem barCheckItemDuplex;
        private DevExpress.XtraBars.BarCheckItem barCheckItemDiscardBlankPages;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupData;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupScanConfiguration;
        private DevExpress.XtraGrid.Columns.GridColumn columnFolder;
        private DevExpress.XtraBars.BarEditItem ScanType;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup ScanTypeRadioGroup;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup3;

        public ScannerForm()
        {
#if DRABERELCODE
            DrabeRelCode.License.LicenseKey = "DRABERELCODE_LICENSE_KEY_PLACEHOLDER";
#endif


            InitializeComponent();

            DefaultSetup();
        }

        /// <summary>
        /// Async void, so a failure cannot reach the caller. Every failure is caught here, logged
        /// and shown, and the form then closes. The steps run in order because later ones depend on
        /// earlier ones: the database must exist before the config, and the config before threads,
        /// the web API and the defaults. History and helpers must exist before any history is
        /// loaded.
        /// </summary>
        public async void DefaultSetup()
        {
            try
            {
                images = new List<System.Drawing.Image>();

                barButtonBarcode_Item.Enabled = false;
                barButtonScan_Item.Enabled = false;

                barScannerStatusText.Caption = "No scanner connected";
                barScannerStatusText.ImageUri = new DevExpress.Utils.DxImageUri("CANCEL");

                pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
                pictureEdit1.Properties.ZoomPercent = 60;

                _scannedImages = new List<System.Drawing.Image>();
                _scannedHistoryItems = new List<int?>();

                // First load the database and config on background thread.

                // Get the database url.
                var database_url = ConfigurationManager.AppSettings.Get("DATABASE_DIR");

                // Check if we have not supplied a database location.
                if (database_url is null || string.IsNullOrEmpty(database_url))
                {
                    // We have no database, use defaults.
                    database_url = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                }

                // The local database and config are built off the UI thread. Each await resumes on
                // the UI thread, so the controls below can be touched directly.
                database = await Task.Run(() => new Fusion.Inscribe.Scanning.Console.Helpers.LocalDataAccess(database_url));
                configHelper = await Task.Run(() => ConfigHelper.Instance(database));
                // Records the resolved location, which may be the AppData fallback rather than the
                // configured value.
                configHelper.DatabaseLocation = database_url;

                // Setup scanning type based on config.
                SetDefaultScanType();

                // Create right-click menu.
                CreateContextMenu();

                // Assign events.
                AssignEvents();

                // Setup threads.
                await Task.Run(() => SetupConnectivityThreads());
                // The clean-up worker starts at once. Its DoWork reads loggerHelper, which is only
                // assigned a few lines below, so it may see null.
                SetupClearHistoryThreads();

                loggerHelper = LoggerHelper.Instance();
                historyHelper = HistoryHelper.Instance(database, loggerHelper);
                documentHelper = DocumentHelper.Instance(database);

                webAPI = new WebAPI(configHelper.GetConfig.InscribeWebSocketURL);
                progressDialog = new Forms.UploadProgress();

                // Needs both webAPI and historyHelper, so it must come after both are created.
                documentUploadHelper = DocumentProcessingHelper.Instance(webAPI, historyHelper);

                _twainPipeClient = new TwainPipeClient();

                //Load defaults.
                var loadResult = await Task.Run(() => LoadX3Folders());
                if (!loadResult)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Failed to load X3 folders.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                //Load defaults.
                Models.LoadDefaultsResponseModel loadDefaultsResponse = await LoadDefaults();
                // LoadDefaults never returns null. HasError is set only when connecting to the
                // configured device throws.
                if (loadDefaultsResponse is null || loadDefaultsResponse.HasError) DevExpress.XtraEditors.XtraMessageBox.Show("Failed to load default device.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (configHelper.GetConfig?.DPI != null)
                {
                    // Sent to the scanner pipe only when a DPI value is configured. Otherwise the
                    // pipe keeps its own setting.
                    await _twainPipeClient.SetDPISettings(configHelper.GetConfig?.DPI);
                }

                //Get document types from X3.
                loadResult = await Task.Run(() => LoadDocumentTypes());
                if (!loadResult)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Failed to load document types.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Load duplex scanning setting from app.config
                string enableDuplexScanning = ConfigurationManager.AppSettings.Get("EnableDuplexScanning");
                // Any value other than "true" (in any case) turns duplex off in the UI, but the
                // raw value is still passed on lower-cased. A missing or empty setting sends
                // "false" explicitly, so the pipe never keeps an earlier state.
                if (!string.IsNullOrEmpty(enableDuplexScanning))
                {
                    // Parse the value and set the initial state
                    bool isDuplexEnabled = enableDuplexScanning.Equals("true", StringComparison.OrdinalIgnoreCase);

                    // Update the UI
                    barCheckItemDuplex.Checked = isDuplexEnabled;
                    UpdateDuplexButtonAppearance(isDuplexEnabled);

                    // Apply to TWAIN pipe client
                    await _twainPipeClient.SetDuplexScanning(enableDuplexScanning.ToLower());
                }
                else
                {
                    // Default to false if no setting found
                    barCheckItemDuplex.Checked = false;
                    UpdateDuplexButtonAppearance(false);
                    await _twainPipeClient.SetDuplexScanning("false");
                }

                // Load discard blank pages setting from app.config
                string discardBlankPages = ConfigurationManager.AppSettings.Get("DiscardBlankPages");
                // Same rule as duplex: only "true" (in any case) enables the option, and a missing
                // value sends "false".
                if (!string.IsNullOrEmpty(discardBlankPages))
                {
                    // Parse the value and set the initial state
                    bool isDiscardEnabled = discardBlankPages.Equals("true", StringComparison.OrdinalIgnoreCase);

                    // Update the UI
                    barCheckItemDiscardBlankPages.Checked = isDiscardEnabled;
                    UpdateDiscardBlankPagesButtonAppearance(isDiscardEnabled);

                    // Apply to TWAIN pipe client
                    await _twainPipeClient.SetDiscardBlankPages(discardBlankPages.ToLower());
                }
                else
                {
                    // Default to false if no setting found
                    barCheckItemDiscardBlankPages.Checked = false;
                    UpdateDiscardBlankPagesButtonAppearance(false);
                    await _twainPipeClient.SetDiscardBlankPages("false");
                }

                //Set current date on the calendar control.
                calendarControl1.DateTime = DateTime.Today;

                //Load history for the current day.
                LoadHistory(DateTime.Today, DateTime.Now.AddDays(1));

                //Create indexes on X3 documents table.
                documentHelper.AddIndexes();

                // Load source list.
                await GetSourceList();

                // Assign EditValueChanged after initial load
                pictureEdit1.EditValueChanged += PictureEdit1_EditValueChanged;
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occurred. Exception in DefaultSetup method.");

                DevExpress.XtraEditors.XtraMessageBox.Show("Unknown Error has occurred.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        /// <summary>
        /// Takes the scan type straight from the BarcodeType app setting. A missing key leaves the
        /// editor null. Failures are logged only and do not stop start-up.
        /// </summary>
        private void SetDefaultScanType()
        {
            try
            {
                this.ScanType.EditValue = ConfigurationManager.AppSettings.Get("BarcodeType");
                LogDebug($"Default scan type set to: {this.ScanType.EditValue}");
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occurred setting default scan type. Exception in SetDefaultScanType method.");
            }
        }

        private void CreateContextMenu()
        {
            ContextMenuStrip contextMenuStrip = new ContextMenuStrip();

            ToolStripMenuItem delete = new ToolStripMenuItem("Delete Item(s)");
            delete.Click += DeleteRow_Click;

            contextMenuStrip.Items.Add(delete);

            gridControl1.ContextMenuStrip = contextMenuStrip;
        }

        private void AssignEvents()
        {
            // Subscribe to the KeyDown event on the grid view.
            grdViewMain.KeyDown += GrdViewMain_KeyDown;

            grdViewMain.PopupMenuShowing += GridViewMain_PopupMenuShowing;
            pictureEdit1.Properties.PopupMenuShowing += PictureEdit1_PopupMenuShowing;
        }

        private void DeleteRow_Click(object sender, System.EventArgs e)
        {
            // A negative handle means no data row is focused, for example a group row or an empty
            // grid, so there is nothing to delete.
            if (grdViewMain.FocusedRowHandle < 0) return;

            barButtonDelete.PerformClick();
        }

        /// <summary>
        /// Focuses the row under a right-click before the menu opens, so Delete acts on the row
        /// clicked rather than the one focused before.
        /// </summary>
        private void GridViewMain_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.MenuType == GridMenuType.Row)
            {
                view.FocusedRowHandle = e.HitInfo.RowHandle;
            }
        }

        private void PictureEdit1_PopupMenuShowing(object sender, DevExpress.XtraEditors.Events.PopupMenuShowingEventArgs e)
        {
            //Remove default picture editor items.
            if (e.PopupMenu is null) return;

            // Iterates backwards so that RemoveAt does not shift the items still to be checked.
            for (int index = e.PopupMenu.Items.Count - 1; index >= 0; index--)
            {
                var item = e.PopupMenu.Items[index];

                // Remove '&' from caption if present.
                string captionCleaned = item.Caption?.Replace("&", "");

                // Only keep "Delete" and "Zoom" menu options.
                if (captionCleaned != "Delete" && captionCleaned != "Zoom")
                {
                    e.PopupMenu.Items.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Stops and restarts the service when it is running, and starts it otherwise. Both waits
        /// have no timeout, so a service that never reaches the target state blocks this thread.
        /// Errors are only logged at debug level.
        /// </summary>
        public void RestartServiceOnStartup()
        {
            string serviceName = "Fusion Scanning Service";

            try
            {
                using (ServiceController serviceController = new ServiceController(serviceName))
                {
                    if (serviceController.Status == ServiceControllerStatus.Running)
                    {
                        serviceController.Stop();
                        serviceController.WaitForStatus(ServiceControllerStatus.Stopped);
                    }

                    serviceController.Start();
                    serviceController.WaitForStatus(ServiceControllerStatus.Running);
                }
            }
            catch (Exception ex)
            {
                LogDebug("Error restarting service: " + ex.Message + ". Exception in RestartServiceOnStartup method.");
            }
        }

        #region Setup Threads

        private void SetupClearHistoryThreads()
        {
            _cleanup_thread = new BackgroundWorker();
            _cleanup_thread.DoWork += _thread_ClearHistoryDoWork;
            _cleanup_thread.RunWorkerCompleted += _thread_ClearHistoryCompleted;
            barItemClearHistoryStatus.Caption = "Running Document Clean Up";
            barItemClearHistoryStatus.ImageUri = new DevExpress.Utils.DxImageUri("TIME");
            _cleanup_thread.RunWorkerAsync();
        }

        private void SetupConnectivityThreads()
        {
            _thread = new BackgroundWorker();
            _thread.DoWork += _thread_DoWork;
            _thread.RunWorkerCompleted += _thread_RunWorkerCompleted;

            _timer = new System.Windows.Forms.Timer();
            _timer.Tick += _timer_Tick;
            // A 100 ms tick restarts the status check whenever the worker is idle. The IsBusy
            // check keeps checks from overlapping.
            _timer.Interval = 100;
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            if (!_thread.IsBusy) _thread.RunWorkerAsync();
        }

        /// <summary>
        /// A ThreadError result from DoWork is shown as an error. Any failure while showing it is
        /// swallowed. Otherwise a null response or any status other than "Connected" marks the
        /// server as disconnected and shows the status text as the caption.
        /// </summary>
        private void _thread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || e.Result is ThreadError)
            {
                try
                {
                    if (e.Result != null)
                    {
                        ThreadError thrError = (ThreadError)e.Result;
                        LogError("Error occurred. Error in _thread_RunWorkerCompleted method.");
                        MessageBox.Show(thrError.Message, "Error occurred.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                catch (Exception)
                { }
            }
            else
            {
                // The direct cast assumes a successful DoWork always sets a ThreadResp, which
                // _thread_DoWork does.
                var response = (ThreadResp)e.Result;

                if (response == null)
                {
                    barConnectionStatus.Caption = "Disconnected";
                    barConnectionStatus.ImageUri = new DevExpress.Utils.DxImageUri("CANCEL");
                    _connectedToServer = false;
                }
                else if (response.WebApiResponse.Status == "Connected")
                {
                    barConnectionStatus.Caption = response.WebApiResponse.Status;
                    barConnectionStatus.ImageUri = new DevExpress.Utils.DxImageUri("APPLY");
                    _connectedToServer = true;
                }
                else if (response.WebApiResponse.Status == "Disconnected")
                {
                    barConnectionStatus.Caption = response.WebApiResponse.Status;
                    barConnectionStatus.ImageUri = new DevExpress.Utils.DxImageUri("CANCEL");
                    _connectedToServer = false;
                }
                else
                {
                    barConnectionStatus.ImageUri = new DevExpress.Utils.DxImageUri("CANCEL");
                    barConnectionStatus.Caption = response.WebApiResponse.Status;
                    _connectedToServer = false;
                }

                System.Windows.Forms.Application.DoEvents();
            }
        }

        private void _thread_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var checkStatusResp = webAPI.CheckWebSocketStatus(configHelper.GetConfig.InscribeWebSocketURL, true, configHelper.GetConfig.InscribeWebSocketURL);

                e.Result = new ThreadResp { WebApiResponse = checkStatusResp };
            }
            catch (Exception ex)
            {
                e.Result = new ThreadError() { Message = ex.Message };
                // The ThreadError result is how a failure is signalled to the completed handler,
                // which reads Result instead of Error.
            }
        }

        private void _thread_ClearHistoryDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Get the database url.
                var database_url = ConfigurationManager.AppSettings.Get("DATABASE_DIR");

                var success = ClearHistoryHelper.ClearDownScheduleCheck(database, loggerHelper);

                e.Result = success;
            }
            catch (Exception ex)
            {
                e.Result = new ThreadError() { Message = ex.Message };
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Hides the status item whatever the outcome, including a failed clean-up.
        /// </summary>
        private void _thread_ClearHistoryCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            barItemClearHistoryStatus.Caption = string.Empty;
            barItemClearHistoryStatus.Visibility = BarItemVisibility.Never;
        }

        #endregion

        /// <summary>
        /// Gets a history list of scans for a date range.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        private void LoadHistory(DateTime from, DateTime to)
        {
            List<object> recs = historyHelper.GetHistoryWithDateRange(from, to);

            if(recs != null)
            {
                gridControl1.DataSource = recs;

                // If no records, clear the picture editor and disable the barcode button.
                if(recs.Count == 0)
                {
                    _suppressEditValueChanged = true;
                    pictureEdit1.Image = null;
                    _suppressEditValueChanged = false;
                    barButtonBarcode_Item.Enabled = false;
                }
                else
                {
                    // May be null when no row is focused. LoadDocument receives it as it is.
                    HistoryRecord focusRecord = grdViewMain.GetRow(grdViewMain.FocusedRowHandle) as HistoryRecord;

                    LoadDocument(focusRecord);
                }
            }
        }

        /// <summary>
        /// Connects only when a device name is configured. With no device it returns an object
        /// without an error, so start-up does not report a failure.
        /// </summary>
        private async Task<Models.LoadDefaultsResponseModel> LoadDefaults()
        {
            Models.LoadDefaultsResponseModel returnObjet = new Models.LoadDefaultsResponseModel();

            try
            {
                if (configHelper != null && configHelper.GetConfig != null)
                {
                    if (!string.IsNullOrWhiteSpace(configHelper.GetConfig.Device))
                    {                        
                        await ConnectToSource(configHelper.GetConfig.Device);
                        return returnObjet;

                    }             
                }
                //If we have fallen through all the above then we have no defaults.

                return returnObjet;
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception has occurred loading defaults. Exception in LoadDefaults method.");
                returnObjet.HasError = true;
                return returnObjet;
            }
        }

        /// <summary>
        /// Stores one scanned page as a new document: creates a PENDING history row, then a
        /// document row linked to it by history id. A barcode starting with "{" is read as a JSON
        /// Document. Any other non-empty barcode is read as one leading scan-ID character followed
        /// by the document reference. For example, "A12345" gives scan ID "A" and reference
        /// "12345". A null or empty barcode still creates both rows, with no type, reference or
        /// folder.
        /// </summary>
        private void AddNewFirstPage(
            System.Drawing.Image scannedImage, string firstBarcode)
        {
            string ScanID = string.Empty;
            Document Document = new Document();
            string folder = string.Empty;


            if (!string.IsNullOrEmpty(firstBarcode))
            {
                //Check if we have JSON.
                if (firstBarcode.Substring(0, 1).Equals("{"))
                {
                    //Deserialize.
                    Document = JsonConvert.DeserializeObject<Document>(firstBarcode);
                }
                else
                {
                    //This is an older code. Convert to JSON model.
                    ScanID = firstBarcode.Substring(0, 1);

                    // Everything after the first character becomes the reference. A one-character
                    // barcode gives an empty reference.
                    Document.DocumentRef = firstBarcode.Substring(1, firstBarcode.Length - 1);

                    // The single leading character is the only input used to look up the document
                    // type.
                    Document.DocumentType = GetDocumentTypeFromScanID(ScanID);
                }
            }

            // Was there a document type?
            if (!string.IsNullOrEmpty(Document.DocumentType))
            {
                // Do we need to get a x3 folder?
                folder = !string.IsNullOrEmpty(Document.Folder) ? Document.Folder : configHelper.GetConfig.X3Folder;
            }

            // Create history record.
            int? historyId = historyHelper.InsertHistoryRecord(
                username: "SYSTEM",
                status: "PENDING",
                device: this.configHelper.GetConfig.Device,
                transactionRef: Document.DocumentRef,
                documentType: Document.DocumentType,
                barcodeValue: firstBarcode,
                x3Folder: folder
            );

            // Add the document.
            documentHelper.AddNewDocument(
                _historyId: historyId,
                barcodeData: firstBarcode,
                doc: Document,
                image: scannedImage
            );

            // Add it local in-memory.
            if (configHelper.GetConfig.AutoUpload)
                _scannedHistoryItems.Add(historyId);
        }

        #region Soure Events
#if DRABERELCODE
        /// <summary>
        /// May be raised off the UI thread, so the work is marshalled with BeginInvoke. ShowDialog
        /// blocks inside that callback until the upload worker's completed handler closes the
        /// dialog.
        /// </summary>
        private void SourceDisabled(object sender, EventArgs e)
        {
            this.BeginInvoke(new Action(() =>
            {
                //enable scan and barcode buttons
                barButtonScan_Item.Enabled = true;
                barButtonBarcode_Item.Enabled = true;

                try
                {
                    // A fresh worker is created on every call, so the IsBusy check is always false
                    // here.
                    _imageUploadThread = new BackgroundWorker();
                    _imageUploadThread.DoWork += _imageUploadThread_DoWork;
                    _imageUploadThread.RunWorkerCompleted += _imageUploadThread_RunWorkerCompleted;
                    if (!_imageUploadThread.IsBusy)
                    {

                        _imageUploadThread.RunWorkerAsync();
                        // The progress dialog is created after the worker starts, so it is still
                        // null if the worker finishes first. The completed handler checks for null
                        // before closing it.
                        _uploadImagesProgress = new Forms.UploadProgress();
                        _uploadImagesProgress.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex, "Exception occurred in SourceDisabled method.");

                    DevExpress.XtraEditors.XtraMessageBox.Show("Error reading scan folder.", "Error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }));
        }
#endif

        private void _imageUploadThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (_uploadImagesProgress is not null)
                {
                    //Close dialog.
                    if (!_uploadImagesProgress.IsDisposed) _uploadImagesProgress.Close();
                    _uploadImagesProgress = null;
                }

                if (!e.Cancelled)
                {
                    // Reloads the grid for the selected calendar dates, which picks up the
                    // documents just added.
                    calendarControl1_SelectionChanged(null, null);
                    System.Windows.Forms.Application.DoEvents();
                }
                else
                {
                    //Throw error.
                    throw new Exception(e.Result.ToString());
                }
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occurred loading scanned documents. Exception in _imageUploadThread_RunWorkerCompleted method.");
                DevExpress.XtraEditors.XtraMessageBox.Show("Error loading scanned documents.", "Error");
            }
        }
        #endregion
    }
}

namespace Fusion.Inscribe.Scanning.Console
{
    partial class ScannerForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// The ribbon (Home: scanning, documents, viewing; Scanner: device and scan options), the status
        /// bar, and below them the calendar and history grid on the left and the page viewer on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonScan_Item = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonScanFolder = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonBarcode_Item = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonUpload_Item = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonUploadAll_Item = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemZoomIn = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemZoomOut = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPreviousPage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonNextPage = new DevExpress.XtraBars.BarButtonItem();
            this.barListItemPageNumber = new DevExpress.XtraBars.BarListItem();
            this.barBtnRotate = new DevExpress.XtraBars.BarButtonItem();
            this.barListScanner = new DevExpress.XtraBars.BarListItem();
            this.barListItemDPI = new DevExpress.XtraBars.BarListItem();
            this.barListItemScale = new DevExpress.XtraBars.BarListItem();
            this.barListItemPaperSize = new DevExpress.XtraBars.BarListItem();
            this.barCheckItemDuplex = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemDiscardBlankPages = new DevExpress.XtraBars.BarCheckItem();
            this.ScanType = new DevExpress.XtraBars.BarEditItem();
            this.ScanTypeRadioGroup = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.barButtonSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barScannerStatusText = new DevExpress.XtraBars.BarStaticItem();
            this.barConnectionStatus = new DevExpress.XtraBars.BarButtonItem();
            this.barItemClearHistoryStatus = new DevExpress.XtraBars.BarStaticItem();
            this.txtPageCount = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageRotate = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupScanConfiguration = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.calendarControl1 = new DevExpress.XtraEditors.Controls.CalendarControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.grdViewMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUploadDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUploadUSer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBarcodeValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocumentType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDestination = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnFolder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDevice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.ribbonControl1.BeginInit();
            this.splitContainerControl1.BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            this.splitContainerControl1.Panel2.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            this.splitContainerControl2.BeginInit();
            this.splitContainerControl2.Panel1.SuspendLayout();
            this.splitContainerControl2.Panel2.SuspendLayout();
            this.splitContainerControl2.SuspendLayout();
            this.grdViewMain.BeginInit();
            this.panelControl1.BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonScan_Item,
            this.barButtonScanFolder,
            this.barButtonBarcode_Item,
            this.barButtonEdit,
            this.barButtonDelete,
            this.btnRefresh,
            this.barButtonUpload_Item,
            this.barButtonUploadAll_Item,
            this.barButtonItemZoomIn,
            this.barButtonItemZoomOut,
            this.barButtonPreviousPage,
            this.barButtonNextPage,
            this.barListItemPageNumber,
            this.barBtnRotate,
            this.barListScanner,
            this.barListItemDPI,
            this.barListItemScale,
            this.barListItemPaperSize,
            this.barCheckItemDuplex,
            this.barCheckItemDiscardBlankPages,
            this.ScanType,
            this.barButtonSettings,
            this.barScannerStatusText,
            this.barConnectionStatus,
            this.barItemClearHistoryStatus,
            this.txtPageCount});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 27;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.ribbonPage2});
            this.ribbonControl1.Size = new System.Drawing.Size(1180, 128);
            // 
            // barButtonScan_Item
            // 
            this.barButtonScan_Item.Caption = "Scan";
            this.barButtonScan_Item.Id = 1;
            this.barButtonScan_Item.Name = "barButtonScan_Item";
            this.barButtonScan_Item.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
#if DRABERELCODE
            this.barButtonScan_Item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonScan_ItemClick);
#endif
            // 
            // barButtonScanFolder
            // 
            this.barButtonScanFolder.Caption = "Scan Folder";
            this.barButtonScanFolder.Id = 2;
            this.barButtonScanFolder.Name = "barButtonScanFolder";
            this.barButtonScanFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonScanFolder_ItemClick);
            // 
            // barButtonBarcode_Item
            // 
            this.barButtonBarcode_Item.Caption = "Barcode";
            this.barButtonBarcode_Item.Id = 3;
            this.barButtonBarcode_Item.Name = "barButtonBarcode_Item";
#if DRABERELCODE
            this.barButtonBarcode_Item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonBarcode_Item_ItemClick);
#endif
            // 
            // barButtonEdit
            // 
            this.barButtonEdit.Caption = "Edit";
            this.barButtonEdit.Id = 4;
            this.barButtonEdit.Name = "barButtonEdit";
            this.barButtonEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonEdit_ItemClick);
            // 
            // barButtonDelete
            // 
            this.barButtonDelete.Caption = "Delete";
            this.barButtonDelete.Id = 5;
            this.barButtonDelete.Name = "barButtonDelete";
            this.barButtonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDelete_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Caption = "Refresh";
            this.btnRefresh.Id = 6;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefresh_ItemClick);
            // 
            // barButtonUpload_Item
            // 
            this.barButtonUpload_Item.Caption = "Upload";
            this.barButtonUpload_Item.Id = 7;
            this.barButtonUpload_Item.Name = "barButtonUpload_Item";
            this.barButtonUpload_Item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonUpload_Item_ItemClick);
            // 
            // barButtonUploadAll_Item
            // 
            this.barButtonUploadAll_Item.Caption = "Upload All";
            this.barButtonUploadAll_Item.Id = 8;
            this.barButtonUploadAll_Item.Name = "barButtonUploadAll_Item";
            this.barButtonUploadAll_Item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonUploadAll_Item_ItemClick);
            // 
            // barButtonItemZoomIn
            // 
            this.barButtonItemZoomIn.Caption = "Zoom In";
            this.barButtonItemZoomIn.Id = 9;
            this.barButtonItemZoomIn.Name = "barButtonItemZoomIn";
            this.barButtonItemZoomIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemZoomIn_ItemClick);
            // 
            // barButtonItemZoomOut
            // 
            this.barButtonItemZoomOut.Caption = "Zoom Out";
            this.barButtonItemZoomOut.Id = 10;
            this.barButtonItemZoomOut.Name = "barButtonItemZoomOut";
            this.barButtonItemZoomOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemZoomOut_ItemClick);
            // 
            // barButtonPreviousPage
            // 
            this.barButtonPreviousPage.Caption = "Previous Page";
            this.barButtonPreviousPage.Enabled = false;
            this.barButtonPreviousPage.Id = 11;
            this.barButtonPreviousPage.Name = "barButtonPreviousPage";
            this.barButtonPreviousPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonConnection_ItemClick);
            // 
            // barButtonNextPage
            // 
            this.barButtonNextPage.Caption = "Next Page";
            this.barButtonNextPage.Enabled = false;
            this.barButtonNextPage.Id = 12;
            this.barButtonNextPage.Name = "barButtonNextPage";
            this.barButtonNextPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNextPage_ItemClick);
            // 
            // barListItemPageNumber
            // 
            this.barListItemPageNumber.Caption = "Page";
            this.barListItemPageNumber.Id = 13;
            this.barListItemPageNumber.Name = "barListItemPageNumber";
            this.barListItemPageNumber.ShowChecks = true;
            this.barListItemPageNumber.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.barListItemPageNumber_ListItemClick);
            // 
            // barBtnRotate
            // 
            this.barBtnRotate.Caption = "Rotate";
            this.barBtnRotate.Id = 14;
            this.barBtnRotate.Name = "barBtnRotate";
            this.barBtnRotate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRotate_ItemClick);
            // 
            // barListScanner
            // 
            this.barListScanner.Caption = "Scanner";
            this.barListScanner.Id = 15;
            this.barListScanner.Name = "barListScanner";
            this.barListScanner.ShowChecks = true;
            this.barListScanner.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.barListScanner_ListItemClick);
            this.barListScanner.Popup += new System.EventHandler(this.barListScanner_Popup);
            // 
            // barListItemDPI
            // 
            this.barListItemDPI.Caption = "DPI";
            this.barListItemDPI.Id = 16;
            this.barListItemDPI.Name = "barListItemDPI";
            this.barListItemDPI.ShowChecks = true;
            this.barListItemDPI.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.barListItemDPI_ItemClick);
            // 
            // barListItemScale
            // 
            this.barListItemScale.Caption = "Depth";
            this.barListItemScale.Id = 17;
            this.barListItemScale.Name = "barListItemScale";
            this.barListItemScale.ShowChecks = true;
            this.barListItemScale.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.barListItemScale_ItemClick);
            // 
            // barListItemPaperSize
            // 
            this.barListItemPaperSize.Caption = "Paper Size";
            this.barListItemPaperSize.Id = 18;
            this.barListItemPaperSize.Name = "barListItemPaperSize";
            this.barListItemPaperSize.ShowChecks = true;
            this.barListItemPaperSize.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.barListItemPaperSize_ItemClick);
            // 
            // barCheckItemDuplex
            // 
            this.barCheckItemDuplex.Caption = "Duplex scan: OFF";
            this.barCheckItemDuplex.Id = 19;
            this.barCheckItemDuplex.Name = "barCheckItemDuplex";
            this.barCheckItemDuplex.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemDuplex_CheckedChanged);
            // 
            // barCheckItemDiscardBlankPages
            // 
            this.barCheckItemDiscardBlankPages.Caption = "Discard blank pages: OFF";
            this.barCheckItemDiscardBlankPages.Id = 20;
            this.barCheckItemDiscardBlankPages.Name = "barCheckItemDiscardBlankPages";
            this.barCheckItemDiscardBlankPages.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemDiscardBlankPages_CheckedChanged);
            // 
            // ScanTypeRadioGroup
            // 
            this.ScanTypeRadioGroup.Items.AddRange(new DevExpress.XtraEditors.Repository.RadioGroupItem[] {
            new DevExpress.XtraEditors.Repository.RadioGroupItem("QR", "QR code"),
            new DevExpress.XtraEditors.Repository.RadioGroupItem("1D", "1D barcode"),
            new DevExpress.XtraEditors.Repository.RadioGroupItem("ALL", "All")});
            this.ScanTypeRadioGroup.Name = "ScanTypeRadioGroup";
            // 
            // ScanType
            // 
            this.ScanType.Caption = "Barcode type";
            this.ScanType.Edit = this.ScanTypeRadioGroup;
            this.ScanType.EditWidth = 240;
            this.ScanType.Id = 21;
            this.ScanType.Name = "ScanType";
            this.ScanType.EditValueChanged += new System.EventHandler(this.ScanType_EditValueChanged);
            // 
            // barButtonSettings
            // 
            this.barButtonSettings.Caption = "Settings";
            this.barButtonSettings.Id = 22;
            this.barButtonSettings.Name = "barButtonSettings";
            this.barButtonSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSettings_ItemClick);
            // 
            // barScannerStatusText
            // 
            this.barScannerStatusText.Caption = "No scanner connected";
            this.barScannerStatusText.Id = 23;
            this.barScannerStatusText.Name = "barScannerStatusText";
            // 
            // barConnectionStatus
            // 
            this.barConnectionStatus.Caption = "Disconnected";
            this.barConnectionStatus.Id = 24;
            this.barConnectionStatus.Name = "barConnectionStatus";
            this.barConnectionStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barConnectionStatus_ItemClick);
            // 
            // barItemClearHistoryStatus
            // 
            this.barItemClearHistoryStatus.Id = 25;
            this.barItemClearHistoryStatus.Name = "barItemClearHistoryStatus";
            // 
            // txtPageCount
            // 
            this.txtPageCount.Caption = "Page 0 of 0";
            this.txtPageCount.Id = 26;
            this.txtPageCount.Name = "txtPageCount";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroupData,
            this.ribbonPageGroup3,
            this.ribbonPageRotate});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Home";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonScan_Item);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonScanFolder);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonBarcode_Item);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Scan";
            // 
            // ribbonPageGroupData
            // 
            this.ribbonPageGroupData.ItemLinks.Add(this.barButtonEdit);
            this.ribbonPageGroupData.ItemLinks.Add(this.barButtonDelete);
            this.ribbonPageGroupData.ItemLinks.Add(this.btnRefresh);
            this.ribbonPageGroupData.ItemLinks.Add(this.barButtonUpload_Item);
            this.ribbonPageGroupData.ItemLinks.Add(this.barButtonUploadAll_Item);
            this.ribbonPageGroupData.Name = "ribbonPageGroupData";
            this.ribbonPageGroupData.Text = "Documents";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItemZoomIn);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItemZoomOut);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonPreviousPage);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonNextPage);
            this.ribbonPageGroup3.ItemLinks.Add(this.barListItemPageNumber);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "View";
            // 
            // ribbonPageRotate
            // 
            this.ribbonPageRotate.ItemLinks.Add(this.barBtnRotate);
            this.ribbonPageRotate.Name = "ribbonPageRotate";
            this.ribbonPageRotate.Text = "Page";
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup5,
            this.ribbonPageGroupScanConfiguration,
            this.ribbonPageGroup4});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Scanner";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.barListScanner);
            this.ribbonPageGroup5.ItemLinks.Add(this.barListItemDPI);
            this.ribbonPageGroup5.ItemLinks.Add(this.barListItemScale);
            this.ribbonPageGroup5.ItemLinks.Add(this.barListItemPaperSize);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.Text = "Device";
            // 
            // ribbonPageGroupScanConfiguration
            // 
            this.ribbonPageGroupScanConfiguration.ItemLinks.Add(this.barCheckItemDuplex);
            this.ribbonPageGroupScanConfiguration.ItemLinks.Add(this.barCheckItemDiscardBlankPages);
            this.ribbonPageGroupScanConfiguration.ItemLinks.Add(this.ScanType);
            this.ribbonPageGroupScanConfiguration.Name = "ribbonPageGroupScanConfiguration";
            this.ribbonPageGroupScanConfiguration.Text = "Scan Configuration";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonSettings);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Settings";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barScannerStatusText);
            this.ribbonStatusBar1.ItemLinks.Add(this.barConnectionStatus);
            this.ribbonStatusBar1.ItemLinks.Add(this.txtPageCount);
            this.ribbonStatusBar1.ItemLinks.Add(this.barItemClearHistoryStatus);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl1.Panel2.Controls.Add(this.panelControl1);
            this.splitContainerControl1.Size = new System.Drawing.Size(1180, 700);
            this.splitContainerControl1.SplitterPosition = 600;
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.calendarControl1);
            this.splitContainerControl2.Panel2.Controls.Add(this.gridControl1);
            this.splitContainerControl2.Size = new System.Drawing.Size(600, 700);
            this.splitContainerControl2.SplitterPosition = 190;
            // 
            // calendarControl1
            // 
            this.calendarControl1.Location = new System.Drawing.Point(8, 8);
            this.calendarControl1.Name = "calendarControl1";
            this.calendarControl1.SelectionChanged += new System.EventHandler(this.calendarControl1_SelectionChanged);
            this.calendarControl1.EnabledChanged += new System.EventHandler(this.calendarControl1_EnabledChanged);
            this.calendarControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.calendarControl1_MouseDown);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.grdViewMain;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewMain});
            // 
            // grdViewMain
            // 
            this.grdViewMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUploadDateTime,
            this.colUploadUSer,
            this.colBarcodeValue,
            this.colDocumentType,
            this.colDestination,
            this.columnFolder,
            this.colDevice,
            this.colStatus});
            this.grdViewMain.GridControl = this.gridControl1;
            this.grdViewMain.Name = "grdViewMain";
            this.grdViewMain.OptionsSelection.MultiSelect = true;
            this.grdViewMain.OptionsView.ShowGroupPanel = false;
            this.grdViewMain.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // colUploadDateTime
            // 
            this.colUploadDateTime.Caption = "Scanned";
            this.colUploadDateTime.FieldName = "UploadDateTime";
            this.colUploadDateTime.Name = "colUploadDateTime";
            this.colUploadDateTime.OptionsColumn.AllowEdit = false;
            this.colUploadDateTime.Visible = true;
            this.colUploadDateTime.VisibleIndex = 0;
            this.colUploadDateTime.Width = 120;
            // 
            // colUploadUSer
            // 
            this.colUploadUSer.Caption = "User";
            this.colUploadUSer.FieldName = "UserName";
            this.colUploadUSer.Name = "colUploadUSer";
            this.colUploadUSer.OptionsColumn.AllowEdit = false;
            this.colUploadUSer.Visible = true;
            this.colUploadUSer.VisibleIndex = 1;
            this.colUploadUSer.Width = 70;
            // 
            // colBarcodeValue
            // 
            this.colBarcodeValue.Caption = "Barcode";
            this.colBarcodeValue.FieldName = "BarCodeValue";
            this.colBarcodeValue.Name = "colBarcodeValue";
            this.colBarcodeValue.OptionsColumn.AllowEdit = false;
            this.colBarcodeValue.Visible = true;
            this.colBarcodeValue.VisibleIndex = 2;
            this.colBarcodeValue.Width = 90;
            // 
            // colDocumentType
            // 
            this.colDocumentType.Caption = "Document Type";
            this.colDocumentType.FieldName = "DocumentType";
            this.colDocumentType.Name = "colDocumentType";
            this.colDocumentType.OptionsColumn.AllowEdit = false;
            this.colDocumentType.Visible = true;
            this.colDocumentType.VisibleIndex = 3;
            this.colDocumentType.Width = 90;
            // 
            // colDestination
            // 
            this.colDestination.Caption = "Reference";
            this.colDestination.FieldName = "TransactionRef";
            this.colDestination.Name = "colDestination";
            this.colDestination.OptionsColumn.AllowEdit = false;
            this.colDestination.Visible = true;
            this.colDestination.VisibleIndex = 4;
            this.colDestination.Width = 90;
            // 
            // columnFolder
            // 
            this.columnFolder.Caption = "Folder";
            this.columnFolder.FieldName = "X3Folder";
            this.columnFolder.Name = "columnFolder";
            this.columnFolder.OptionsColumn.AllowEdit = false;
            this.columnFolder.Visible = true;
            this.columnFolder.VisibleIndex = 5;
            this.columnFolder.Width = 60;
            // 
            // colDevice
            // 
            this.colDevice.Caption = "Device";
            this.colDevice.FieldName = "Device";
            this.colDevice.Name = "colDevice";
            this.colDevice.OptionsColumn.AllowEdit = false;
            this.colDevice.Visible = true;
            this.colDevice.VisibleIndex = 6;
            this.colDevice.Width = 70;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 7;
            this.colStatus.Width = 70;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.pictureEdit1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Name = "panelControl1";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit1.Name = "pictureEdit1";
            // 
            // ScannerForm
            // 
            this.ClientSize = new System.Drawing.Size(1180, 860);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "ScannerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fusion Inscribe Scanning Console";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScannerForm_FormClosing);
            this.Load += new System.EventHandler(this.ScannerForm_Load);
            this.ribbonControl1.EndInit();
            this.grdViewMain.EndInit();
            this.splitContainerControl2.Panel1.ResumeLayout(false);
            this.splitContainerControl2.Panel2.ResumeLayout(false);
            this.splitContainerControl2.EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            this.splitContainerControl1.Panel2.ResumeLayout(false);
            this.splitContainerControl1.EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.panelControl1.EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

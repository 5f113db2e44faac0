namespace Fusion.Inscribe.ArchiveBuilder.Forms;

partial class ProcessForm
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessForm));
        splitContainer1 = new System.Windows.Forms.SplitContainer();
        panelReporting = new System.Windows.Forms.Panel();
        cbReportType = new DevExpress.XtraEditors.ComboBoxEdit();
        btnDownloadReport = new DevExpress.XtraEditors.SimpleButton();
        statisticsPanel = new System.Windows.Forms.Panel();
        lblProgressCount = new System.Windows.Forms.Label();
        lblFailureStatistic = new System.Windows.Forms.Label();
        lblSuccessfulStatistic = new System.Windows.Forms.Label();
        lblProgressTime = new System.Windows.Forms.Label();
        progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
        ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
        applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(components);
        barBtnRun = new DevExpress.XtraBars.BarButtonItem();
        barBtnPause = new DevExpress.XtraBars.BarCheckItem();
        barBtnStop = new DevExpress.XtraBars.BarButtonItem();
        barBtnDelete = new DevExpress.XtraBars.BarButtonItem();
        ribbonMiniToolbar1 = new DevExpress.XtraBars.Ribbon.RibbonMiniToolbar(components);
        ribbonMiniToolbar2 = new DevExpress.XtraBars.Ribbon.RibbonMiniToolbar(components);
        ribbonMiniToolbar3 = new DevExpress.XtraBars.Ribbon.RibbonMiniToolbar(components);
        ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
        ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
        gridControl1 = new DevExpress.XtraGrid.GridControl();
        gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
        colDocumentRef = new DevExpress.XtraGrid.Columns.GridColumn();
        colRowid = new DevExpress.XtraGrid.Columns.GridColumn();
        colDocumentType = new DevExpress.XtraGrid.Columns.GridColumn();
        colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
        colUploadedDT = new DevExpress.XtraGrid.Columns.GridColumn();
        colFileType = new DevExpress.XtraGrid.Columns.GridColumn();
        ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
        splitContainer1.Panel1.SuspendLayout();
        splitContainer1.Panel2.SuspendLayout();
        splitContainer1.SuspendLayout();
        panelReporting.SuspendLayout();
        statisticsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ribbonControl1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)applicationMenu1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
        SuspendLayout();
        // 
        // splitContainer1
        // 
        splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
        splitContainer1.Location = new System.Drawing.Point(0, 0);
        splitContainer1.Name = "splitContainer1";
        // 
        // splitContainer1.Panel1
        // 
        splitContainer1.Panel1.Controls.Add(panelReporting);
        splitContainer1.Panel1.Controls.Add(statisticsPanel);
        splitContainer1.Panel1.Controls.Add(lblProgressTime);
        splitContainer1.Panel1.Controls.Add(progressBarControl1);
        splitContainer1.Panel1.Controls.Add(ribbonControl1);
        // 
        // splitContainer1.Panel2
        // 
        splitContainer1.Panel2.Controls.Add(gridControl1);
        splitContainer1.Size = new System.Drawing.Size(924, 711);
        splitContainer1.SplitterDistance = 307;
        splitContainer1.TabIndex = 0;
        // 
        // panelReporting
        // 
        panelReporting.Controls.Add(cbReportType);
        panelReporting.Controls.Add(btnDownloadReport);
        panelReporting.Location = new System.Drawing.Point(3, 291);
        panelReporting.Name = "panelReporting";
        panelReporting.Size = new System.Drawing.Size(301, 148);
        panelReporting.TabIndex = 7;
        panelReporting.Enabled = false;
        // 
        // cbReportType
        // 
        cbReportType.Properties.Items.AddRange(new object[] { "Please select", "Full Report", "Error Report" });
        cbReportType.Location = new System.Drawing.Point(6, 3);
        cbReportType.Name = "cbReportType";
        cbReportType.Size = new System.Drawing.Size(150, 36);
        cbReportType.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
        cbReportType.TabIndex = 9;
        cbReportType.SelectedIndex = 0;
        cbReportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        cbReportType.SelectedIndexChanged += cbReportType_SelectedIndexChanged;
        // 
        // btnDownloadReport
        // 
        btnDownloadReport.Enabled = false;
        btnDownloadReport.Location = new System.Drawing.Point(6, 33);
        btnDownloadReport.MaximumSize = new System.Drawing.Size(120, 36);
        btnDownloadReport.MinimumSize = new System.Drawing.Size(120, 36);
        btnDownloadReport.Name = "btnDownloadReport";
        btnDownloadReport.Size = new System.Drawing.Size(120, 36);
        btnDownloadReport.TabIndex = 4;
        btnDownloadReport.Text = "Download Report";
        btnDownloadReport.Cursor = System.Windows.Forms.Cursors.Hand;
        btnDownloadReport.Image = Properties.Resources.DownloadReport;
        btnDownloadReport.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        btnDownloadReport.Click += btnDownloadReport_Click;
        // 
        // statisticsPanel
        // 
        statisticsPanel.Controls.Add(lblProgressCount);
        statisticsPanel.Controls.Add(lblFailureStatistic);
        statisticsPanel.Controls.Add(lblSuccessfulStatistic);
        statisticsPanel.Location = new System.Drawing.Point(3, 213);
        statisticsPanel.Name = "statisticsPanel";
        statisticsPanel.Size = new System.Drawing.Size(301, 72);
        statisticsPanel.TabIndex = 5;
        // 
        // lblProgressCount
        // 
        lblProgressCount.Location = new System.Drawing.Point(3, 0);
        lblProgressCount.Name = "lblProgressCount";
        lblProgressCount.Size = new System.Drawing.Size(298, 18);
        lblProgressCount.TabIndex = 3;
        lblProgressCount.Text = "Progress...";
        // 
        // lblFailureStatistic
        // 
        lblFailureStatistic.AutoSize = true;
        lblFailureStatistic.Location = new System.Drawing.Point(3, 36);
        lblFailureStatistic.Name = "lblFailureStatistic";
        lblFailureStatistic.Size = new System.Drawing.Size(160, 16);
        lblFailureStatistic.TabIndex = 1;
        lblFailureStatistic.Text = "Failed count in progress ...";
        // 
        // lblSuccessfulStatistic
        // 
        lblSuccessfulStatistic.AutoSize = true;
        lblSuccessfulStatistic.Location = new System.Drawing.Point(3, 18);
        lblSuccessfulStatistic.Name = "lblSuccessfulStatistic";
        lblSuccessfulStatistic.Size = new System.Drawing.Size(172, 16);
        lblSuccessfulStatistic.TabIndex = 0;
        lblSuccessfulStatistic.Text = "Success count in progress ...";
        // 
        // lblProgressTime
        // 
        lblProgressTime.AutoSize = true;
        lblProgressTime.Location = new System.Drawing.Point(291, 604);
        lblProgressTime.Name = "lblProgressTime";
        lblProgressTime.Size = new System.Drawing.Size(0, 16);
        lblProgressTime.TabIndex = 3;
        // 
        // progressBarControl1
        // 
        progressBarControl1.Location = new System.Drawing.Point(3, 185);
        progressBarControl1.Name = "progressBarControl1";
        progressBarControl1.Properties.ShowTitle = true;
        progressBarControl1.Size = new System.Drawing.Size(301, 22);
        progressBarControl1.TabIndex = 0;
        // 
        // ribbonControl1
        // 
        ribbonControl1.ApplicationButtonDropDownControl = applicationMenu1;
        ribbonControl1.ExpandCollapseItem.Id = 0;
        ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbonControl1.ExpandCollapseItem, barBtnRun, barBtnPause, barBtnStop, barBtnDelete });
        ribbonControl1.Location = new System.Drawing.Point(0, 0);
        ribbonControl1.MaxItemId = 5;
        ribbonControl1.MiniToolbars.Add(ribbonMiniToolbar1);
        ribbonControl1.MiniToolbars.Add(ribbonMiniToolbar2);
        ribbonControl1.MiniToolbars.Add(ribbonMiniToolbar3);
        ribbonControl1.Name = "ribbonControl1";
        ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { ribbonPage1 });
        ribbonControl1.Size = new System.Drawing.Size(307, 174);
        // 
        // applicationMenu1
        // 
        applicationMenu1.Name = "applicationMenu1";
        applicationMenu1.Ribbon = ribbonControl1;
        // 
        // barBtnRun
        // 
        barBtnRun.Caption = "Run";
        barBtnRun.Id = 1;
        barBtnRun.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("barBtnRun.ImageOptions.Image");
        barBtnRun.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("barBtnRun.ImageOptions.LargeImage");
        barBtnRun.Name = "barBtnRun";
        barBtnRun.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
        // 
        // barBtnPause
        // 
        barBtnPause.Caption = "Pause";
        barBtnPause.Id = 2;
        barBtnPause.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("barBtnPause.ImageOptions.Image");
        barBtnPause.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("barBtnPause.ImageOptions.LargeImage");
        barBtnPause.Name = "barBtnPause";
        barBtnPause.ItemClick += btnPause_Click;
        // 
        // barBtnStop
        // 
        barBtnStop.Caption = "Stop";
        barBtnStop.Id = 3;
        barBtnStop.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("barBtnStop.ImageOptions.Image");
        barBtnStop.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("barBtnStop.ImageOptions.LargeImage");
        barBtnStop.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barBtnStop.ImageOptions.SvgImage");
        barBtnStop.Name = "barBtnStop";
        barBtnStop.ItemClick += btnCancel_Click;
        // 
        // barBtnDelete
        // 
        barBtnDelete.Caption = "Close";
        barBtnDelete.Id = 4;
        barBtnDelete.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barBtnDelete.ImageOptions.SvgImage");
        barBtnDelete.Name = "barBtnDelete";
        barBtnDelete.ItemClick += barBtnDelete_Click;
        // 
        // ribbonMiniToolbar1
        // 
        ribbonMiniToolbar1.ParentControl = this;
        // 
        // ribbonMiniToolbar2
        // 
        ribbonMiniToolbar2.ParentControl = this;
        // 
        // ribbonMiniToolbar3
        // 
        ribbonMiniToolbar3.ParentControl = this;
        // 
        // ribbonPage1
        // 
        ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup1 });
        ribbonPage1.Name = "ribbonPage1";
        ribbonPage1.Text = "Migration";
        // 
        // ribbonPageGroup1
        // 
        ribbonPageGroup1.ItemLinks.Add(barBtnPause);
        ribbonPageGroup1.ItemLinks.Add(barBtnStop);
        ribbonPageGroup1.ItemLinks.Add(barBtnDelete);
        ribbonPageGroup1.Name = "ribbonPageGroup1";
        ribbonPageGroup1.Text = "Actions";
        // 
        // gridControl1
        // 
        gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        gridControl1.Location = new System.Drawing.Point(0, 0);
        gridControl1.MainView = gridView1;
        gridControl1.Name = "gridControl1";
        gridControl1.Size = new System.Drawing.Size(613, 711);
        gridControl1.TabIndex = 0;
        gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
        // 
        // gridView1
        // 
        gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colRowid, colDocumentRef, colDocumentType, colStatus, colUploadedDT, colFileType });
        gridView1.GridControl = gridControl1;
        gridView1.Name = "gridView1";
        gridView1.OptionsView.ShowGroupPanel = false;
        // 
        // colRowid
        // 
        colRowid.Caption = "Row Id";
        colRowid.FieldName = "RowId";
        colRowid.MinWidth = 25;
        colRowid.Name = "colRowid";
        colRowid.Visible = true;
        colRowid.VisibleIndex = 0;
        colRowid.Width = 94;
        // 
        // colDocumentRef
        // 
        colDocumentRef.Caption = "Document Ref";
        colDocumentRef.FieldName = "DocumentRef";
        colDocumentRef.MinWidth = 25;
        colDocumentRef.Name = "colDocumentRef";
        colDocumentRef.Visible = true;
        colDocumentRef.VisibleIndex = 0;
        colDocumentRef.Width = 94;
        // 
        // colDocumentType
        // 
        colDocumentType.Caption = "Document Type";
        colDocumentType.FieldName = "DocumentType";
        colDocumentType.MinWidth = 25;
        colDocumentType.Name = "colDocumentType";
        colDocumentType.Visible = true;
        colDocumentType.VisibleIndex = 1;
        colDocumentType.Width = 94;
        // 
        // colStatus
        // 
        colStatus.Caption = "Status";
        colStatus.FieldName = "Status";
        colStatus.MinWidth = 25;
        colStatus.Name = "colStatus";
        colStatus.Visible = true;
        colStatus.VisibleIndex = 2;
        colStatus.Width = 94;
        // 
        // colUploadedDT
        // 
        colUploadedDT.Caption = "Uplodad Date Time";
        colUploadedDT.FieldName = "UploadDT";
        colUploadedDT.MinWidth = 25;
        colUploadedDT.Name = "colUploadedDT";
        colUploadedDT.Visible = true;
        colUploadedDT.VisibleIndex = 3;
        colUploadedDT.Width = 94;
        // 
        // colFileType
        // 
        colFileType.Caption = "File Type";
        colFileType.FieldName = "FileType";
        colFileType.MinWidth = 25;
        colFileType.Name = "colFileType";
        colFileType.Visible = true;
        colFileType.VisibleIndex = 4;
        colFileType.Width = 94;
        // 
        // ProcessForm
        // 
        Controls.Add(splitContainer1);
        LookAndFeel.SkinName = "Visual Studio 2013 Light";
        LookAndFeel.UseDefaultLookAndFeel = false;
        Name = "ProcessForm";
        Size = new System.Drawing.Size(924, 711);
        splitContainer1.Panel1.ResumeLayout(false);
        splitContainer1.Panel1.PerformLayout();
        splitContainer1.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
        splitContainer1.ResumeLayout(false);
        panelReporting.ResumeLayout(false);
        panelReporting.PerformLayout();
        statisticsPanel.ResumeLayout(false);
        statisticsPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)ribbonControl1).EndInit();
        ((System.ComponentModel.ISupportInitialize)applicationMenu1).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
        ResumeLayout(false);
    }

    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.Label lblProgressTime;
    private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
    private DevExpress.XtraBars.Ribbon.RibbonMiniToolbar ribbonMiniToolbar1;
    private DevExpress.XtraBars.Ribbon.RibbonMiniToolbar ribbonMiniToolbar2;
    private DevExpress.XtraBars.Ribbon.RibbonMiniToolbar ribbonMiniToolbar3;
    private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn colDocumentRef;
    private DevExpress.XtraGrid.Columns.GridColumn colDocumentType;
    private DevExpress.XtraGrid.Columns.GridColumn colStatus;
    private DevExpress.XtraGrid.Columns.GridColumn colUploadedDT;
    private DevExpress.XtraGrid.Columns.GridColumn colFileType;
    private DevExpress.XtraGrid.Columns.GridColumn colRowid;
    private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
    private DevExpress.XtraBars.BarButtonItem barBtnRun;
    private DevExpress.XtraBars.BarCheckItem barBtnPause;
    private DevExpress.XtraBars.BarButtonItem barBtnStop;
    private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
    private DevExpress.XtraBars.BarButtonItem barBtnDelete;
    private System.Windows.Forms.Panel statisticsPanel;
    private System.Windows.Forms.Label lblFailureStatistic;
    private System.Windows.Forms.Label lblSuccessfulStatistic;
    private System.Windows.Forms.Label lblProgressCount;
    private System.Windows.Forms.Panel panelReporting;
    private DevExpress.XtraEditors.SimpleButton btnDownloadReport;
    private DevExpress.XtraEditors.ComboBoxEdit cbReportType;
}

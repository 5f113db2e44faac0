namespace Fusion.Inscribe.Scanning.Console.Forms
{
    partial class DocumentUploadForm
    {
        private DevExpress.XtraEditors.LabelControl lblSummary;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionRef;
        private DevExpress.XtraGrid.Columns.GridColumn colDocumentType;
        private DevExpress.XtraGrid.Columns.GridColumn colFolder;
        private DevExpress.XtraGrid.Columns.GridColumn colDocStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colProgress;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        private void InitializeComponent()
        {
            this.lblSummary = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTransactionRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocumentType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFolder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProgress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.gridView1.BeginInit();
            this.SuspendLayout();
            this.lblSummary.AutoSize = true;
            this.lblSummary.Location = new System.Drawing.Point(12, 12);
            this.lblSummary.Name = "lblSummary";
            this.gridControl1.AllowUserToAddRows = false;
            this.gridControl1.Location = new System.Drawing.Point(12, 36);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(660, 300);
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTransactionRef,
            this.colDocumentType,
            this.colFolder,
            this.colDocStatus,
            this.colMessage,
            this.colProgress});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.colTransactionRef.Caption = "Reference";
            this.colTransactionRef.FieldName = "TransactionRef";
            this.colTransactionRef.Name = "colTransactionRef";
            this.colTransactionRef.OptionsColumn.AllowEdit = false;
            this.colTransactionRef.Visible = true;
            this.colTransactionRef.VisibleIndex = 0;
            this.colDocumentType.Caption = "Document Type";
            this.colDocumentType.FieldName = "DocumentType";
            this.colDocumentType.Name = "colDocumentType";
            this.colDocumentType.OptionsColumn.AllowEdit = false;
            this.colDocumentType.Visible = true;
            this.colDocumentType.VisibleIndex = 1;
            this.colFolder.Caption = "Folder";
            this.colFolder.FieldName = "Folder";
            this.colFolder.Name = "colFolder";
            this.colFolder.OptionsColumn.AllowEdit = false;
            this.colFolder.Visible = true;
            this.colFolder.VisibleIndex = 2;
            this.colDocStatus.Caption = "Status";
            this.colDocStatus.FieldName = "DocStatus";
            this.colDocStatus.Name = "colDocStatus";
            this.colDocStatus.OptionsColumn.AllowEdit = false;
            this.colDocStatus.Visible = true;
            this.colDocStatus.VisibleIndex = 3;
            this.colMessage.Caption = "Message";
            this.colMessage.FieldName = "Message";
            this.colMessage.Name = "colMessage";
            this.colMessage.OptionsColumn.AllowEdit = false;
            this.colMessage.Visible = true;
            this.colMessage.VisibleIndex = 4;
            this.colMessage.Width = 200;
            this.colProgress.Caption = "Progress";
            this.colProgress.FieldName = "Progress";
            this.colProgress.Name = "colProgress";
            this.colProgress.OptionsColumn.AllowEdit = false;
            this.colProgress.Visible = true;
            this.colProgress.VisibleIndex = 5;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(582, 346);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 26);
            this.btnClose.Text = "Close";
            this.AcceptButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(684, 384);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentUploadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upload Documents";
            this.Shown += new System.EventHandler(this.DocumentUploadForm_Shown);
            this.gridView1.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

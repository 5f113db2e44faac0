namespace Fusion.Inscribe.ArchiveBuilder.Forms
{
    partial class MigrationPanelUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition3 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition2 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition3 = new DevExpress.XtraLayout.RowDefinition();
            migrationPanelControl1 = new DevExpress.XtraEditors.PanelControl();
            groupControlDataGridView = new DevExpress.XtraEditors.GroupControl();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            colSourceColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            colTargetColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            dataGridViewGroupControl = new DevExpress.XtraEditors.GroupControl();
            dataGridViewLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            lblImportantInfoLabel = new System.Windows.Forms.Label();
            cbxConvertToPDF = new System.Windows.Forms.CheckBox();
            cbxDeleteInscribeDocs = new System.Windows.Forms.CheckBox();
            layoutGroupBottom = new DevExpress.XtraLayout.LayoutControlGroup();
            cbxConvertLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            cbxDeleteDocsLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            layoutBtnRestoreDefault = new DevExpress.XtraLayout.LayoutControlItem();
            dataMappingsGroupControl = new DevExpress.XtraEditors.GroupControl();
            dataMappingsLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            cboFolder = new DevExpress.XtraEditors.ComboBoxEdit();
            cboSourceDocType = new DevExpress.XtraEditors.ComboBoxEdit();
            cboTargetDocType = new DevExpress.XtraEditors.ComboBoxEdit();
            btnRefreshFolders = new DevExpress.XtraEditors.SimpleButton();
            btnRefreshSourceDocType = new DevExpress.XtraEditors.SimpleButton();
            btnRefreshTargetDocType = new DevExpress.XtraEditors.SimpleButton();
            dtFromDate = new DevExpress.XtraEditors.DateEdit();
            dtToDate = new DevExpress.XtraEditors.DateEdit();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            folderLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            refreshFolderLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            dtDateFromLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            sourceDocumentTypeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            refreshSourceDocumentTypeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            dtDateToLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            targetDocumentTypeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            refreshTargetDocumentTypeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            checkboxConvertToPdflayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            toolTipController = new DevExpress.Utils.ToolTipController(components);
            gridControlDataGridView = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            migrationPanelControl = new DevExpress.XtraEditors.PanelControl();
            barBtnClear = new DevExpress.XtraBars.BarButtonItem();
            contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
            deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)migrationPanelControl1).BeginInit();
            migrationPanelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControlDataGridView).BeginInit();
            groupControlDataGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewGroupControl).BeginInit();
            dataGridViewGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewLayoutControl).BeginInit();
            dataGridViewLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutGroupBottom).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbxConvertLayoutControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbxDeleteDocsLayoutControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutBtnRestoreDefault).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataMappingsGroupControl).BeginInit();
            dataMappingsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataMappingsLayoutControl).BeginInit();
            dataMappingsLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cboFolder.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboSourceDocType.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboTargetDocType.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtFromDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtFromDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtToDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtToDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)folderLayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)refreshFolderLayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtDateFromLayoutControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sourceDocumentTypeLayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)refreshSourceDocumentTypeLayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtDateToLayoutControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)targetDocumentTypeLayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)refreshTargetDocumentTypeLayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkboxConvertToPdflayoutControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControlDataGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)migrationPanelControl).BeginInit();
            contextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // migrationPanelControl1
            // 
            migrationPanelControl1.Controls.Add(groupControlDataGridView);
            migrationPanelControl1.Controls.Add(dataGridViewGroupControl);
            migrationPanelControl1.Controls.Add(dataMappingsGroupControl);
            migrationPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            migrationPanelControl1.Location = new System.Drawing.Point(0, 0);
            migrationPanelControl1.Name = "migrationPanelControl1";
            migrationPanelControl1.Size = new System.Drawing.Size(788, 800);
            migrationPanelControl1.TabIndex = 1;
            // 
            // groupControlDataGridView
            // 
            groupControlDataGridView.Controls.Add(dataGridView1);
            groupControlDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControlDataGridView.Location = new System.Drawing.Point(2, 272);
            groupControlDataGridView.Name = "groupControlDataGridView";
            groupControlDataGridView.Size = new System.Drawing.Size(784, 526);
            groupControlDataGridView.TabIndex = 2;
            groupControlDataGridView.Text = "Mapped Items";
            // 
            // dataGridView1
            // 
            dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colSourceColumn, colTargetColumn });
            dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView1.Location = new System.Drawing.Point(2, 25);
            dataGridView1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersWidth = 51;
            dataGridView1.RowTemplate.Height = 24;
            dataGridView1.Size = new System.Drawing.Size(780, 499);
            dataGridView1.TabIndex = 5;
            dataGridView1.MouseDown += DataGridView1_MouseDown;
            // 
            // colSourceColumn
            // 
            colSourceColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colSourceColumn.HeaderText = "Source Column";
            colSourceColumn.MinimumWidth = 6;
            colSourceColumn.Name = "colSourceColumn";
            // 
            // colTargetColumn
            // 
            colTargetColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colTargetColumn.HeaderText = "Target Column";
            colTargetColumn.MinimumWidth = 6;
            colTargetColumn.Name = "colTargetColumn";
            // 
            // dataGridViewGroupControl
            // 
            dataGridViewGroupControl.Controls.Add(dataGridViewLayoutControl);
            dataGridViewGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            dataGridViewGroupControl.Location = new System.Drawing.Point(2, 152);
            dataGridViewGroupControl.Name = "dataGridViewGroupControl";
            dataGridViewGroupControl.Size = new System.Drawing.Size(784, 120);
            dataGridViewGroupControl.TabIndex = 0;
            dataGridViewGroupControl.Text = "Additional Options";
            // 
            // dataGridViewLayoutControl
            // 
            dataGridViewLayoutControl.AutoScroll = false;
            dataGridViewLayoutControl.Controls.Add(lblImportantInfoLabel);
            dataGridViewLayoutControl.Controls.Add(cbxConvertToPDF);
            dataGridViewLayoutControl.Controls.Add(cbxDeleteInscribeDocs);
            dataGridViewLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridViewLayoutControl.Location = new System.Drawing.Point(2, 25);
            dataGridViewLayoutControl.Name = "dataGridViewLayoutControl";
            dataGridViewLayoutControl.Root = layoutGroupBottom;
            dataGridViewLayoutControl.Size = new System.Drawing.Size(780, 93);
            dataGridViewLayoutControl.TabIndex = 0;
            // 
            // lblImportantInfoLabel
            // 
            lblImportantInfoLabel.ForeColor = System.Drawing.Color.DarkBlue;
            lblImportantInfoLabel.Location = new System.Drawing.Point(12, 70);
            lblImportantInfoLabel.Name = "lblImportantInfoLabel";
            lblImportantInfoLabel.Size = new System.Drawing.Size(756, 25);
            lblImportantInfoLabel.TabIndex = 3;
            lblImportantInfoLabel.Text = "Important information: [ARCH_USER] -> [UserName] and [ARCH_DATE] -> [DateTimeCreated] are default mappings. These have been automatically mapped.";
            // 
            // cbxConvertToPDF
            // 
            cbxConvertToPDF.Checked = true;
            cbxConvertToPDF.CheckState = System.Windows.Forms.CheckState.Checked;
            cbxConvertToPDF.Location = new System.Drawing.Point(12, 12);
            cbxConvertToPDF.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            cbxConvertToPDF.Name = "cbxConvertToPDF";
            cbxConvertToPDF.Size = new System.Drawing.Size(756, 25);
            cbxConvertToPDF.TabIndex = 37;
            cbxConvertToPDF.Text = "Convert documents to pdf (Images only)";
            toolTipController.SetTitle(cbxConvertToPDF, "Is it important?");
            toolTipController.SetToolTip(cbxConvertToPDF, "This should always be checked. If unchecked you will not be able to preview certain items in the browser.");
            toolTipController.SetToolTipIconType(cbxConvertToPDF, DevExpress.Utils.ToolTipIconType.Information);
            cbxConvertToPDF.UseVisualStyleBackColor = true;
            // 
            // cbxDeleteInscribeDocs
            // 
            cbxDeleteInscribeDocs.Location = new System.Drawing.Point(12, 41);
            cbxDeleteInscribeDocs.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            cbxDeleteInscribeDocs.Name = "cbxDeleteInscribeDocs";
            cbxDeleteInscribeDocs.Size = new System.Drawing.Size(756, 25);
            cbxDeleteInscribeDocs.TabIndex = 47;
            cbxDeleteInscribeDocs.Text = "Remove Inscribe documents (Within date range)";
            toolTipController.SetTitle(cbxDeleteInscribeDocs, "Possible loss of data!");
            toolTipController.SetToolTip(cbxDeleteInscribeDocs, "This process will delete inscribe document(s) in the given date range. Only check if absolutely certain.");
            toolTipController.SetToolTipIconType(cbxDeleteInscribeDocs, DevExpress.Utils.ToolTipIconType.Question);
            cbxDeleteInscribeDocs.UseVisualStyleBackColor = true;
            // 
            // layoutGroupBottom
            // 
            layoutGroupBottom.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutGroupBottom.GroupBordersVisible = false;
            layoutGroupBottom.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { cbxConvertLayoutControl, cbxDeleteDocsLayoutControl, layoutBtnRestoreDefault });
            layoutGroupBottom.Name = "layoutGroupBottom";
            layoutGroupBottom.Size = new System.Drawing.Size(780, 107);
            // 
            // cbxConvertLayoutControl
            // 
            cbxConvertLayoutControl.Control = cbxConvertToPDF;
            cbxConvertLayoutControl.Location = new System.Drawing.Point(0, 0);
            cbxConvertLayoutControl.Name = "cbxConvertLayoutControl";
            cbxConvertLayoutControl.Size = new System.Drawing.Size(760, 29);
            cbxConvertLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            cbxConvertLayoutControl.TextVisible = false;
            // 
            // cbxDeleteDocsLayoutControl
            // 
            cbxDeleteDocsLayoutControl.Control = cbxDeleteInscribeDocs;
            cbxDeleteDocsLayoutControl.Location = new System.Drawing.Point(0, 29);
            cbxDeleteDocsLayoutControl.Name = "cbxDeleteDocsLayoutControl";
            cbxDeleteDocsLayoutControl.Size = new System.Drawing.Size(760, 29);
            cbxDeleteDocsLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            cbxDeleteDocsLayoutControl.TextVisible = false;
            // 
            // layoutBtnRestoreDefault
            // 
            layoutBtnRestoreDefault.Control = lblImportantInfoLabel;
            layoutBtnRestoreDefault.Location = new System.Drawing.Point(0, 58);
            layoutBtnRestoreDefault.Name = "layoutBtnRestoreDefault";
            layoutBtnRestoreDefault.Size = new System.Drawing.Size(760, 29);
            layoutBtnRestoreDefault.TextSize = new System.Drawing.Size(0, 0);
            layoutBtnRestoreDefault.TextVisible = false;
            // 
            // dataMappingsGroupControl
            // 
            dataMappingsGroupControl.Controls.Add(dataMappingsLayoutControl);
            dataMappingsGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            dataMappingsGroupControl.Location = new System.Drawing.Point(2, 2);
            dataMappingsGroupControl.Name = "dataMappingsGroupControl";
            dataMappingsGroupControl.Size = new System.Drawing.Size(784, 150);
            dataMappingsGroupControl.TabIndex = 1;
            dataMappingsGroupControl.Text = "Data Mappings";
            // 
            // dataMappingsLayoutControl
            // 
            dataMappingsLayoutControl.AutoScroll = false;
            dataMappingsLayoutControl.Controls.Add(cboFolder);
            dataMappingsLayoutControl.Controls.Add(cboSourceDocType);
            dataMappingsLayoutControl.Controls.Add(cboTargetDocType);
            dataMappingsLayoutControl.Controls.Add(btnRefreshFolders);
            dataMappingsLayoutControl.Controls.Add(btnRefreshSourceDocType);
            dataMappingsLayoutControl.Controls.Add(btnRefreshTargetDocType);
            dataMappingsLayoutControl.Controls.Add(dtFromDate);
            dataMappingsLayoutControl.Controls.Add(dtToDate);
            dataMappingsLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            dataMappingsLayoutControl.Location = new System.Drawing.Point(2, 25);
            dataMappingsLayoutControl.Name = "dataMappingsLayoutControl";
            dataMappingsLayoutControl.Root = Root;
            dataMappingsLayoutControl.Size = new System.Drawing.Size(780, 123);
            dataMappingsLayoutControl.TabIndex = 0;
            // 
            // cboFolder
            // 
            cboFolder.Location = new System.Drawing.Point(83, 12);
            cboFolder.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            cboFolder.MinimumSize = new System.Drawing.Size(300, 24);
            cboFolder.Name = "cboFolder";
            cboFolder.Properties.DropDownRows = 12;
            cboFolder.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboFolder.Properties.Buttons.Clear();
            cboFolder.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            cboFolder.Size = new System.Drawing.Size(329, 24);
            cboFolder.StyleController = dataMappingsLayoutControl;
            cboFolder.TabIndex = 46;
            cboFolder.SelectedIndexChanged += OnFolderIndexChanged;
            // 
            // cboSourceDocType
            // 
            cboSourceDocType.Enabled = false;
            cboSourceDocType.Location = new System.Drawing.Point(83, 48);
            cboSourceDocType.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            cboSourceDocType.MinimumSize = new System.Drawing.Size(300, 24);
            cboSourceDocType.Name = "cboSourceDocType";
            cboSourceDocType.Properties.DropDownRows = 12;
            cboSourceDocType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboSourceDocType.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            cboSourceDocType.Size = new System.Drawing.Size(329, 24);
            cboSourceDocType.StyleController = dataMappingsLayoutControl;
            cboSourceDocType.TabIndex = 32;
            cboSourceDocType.ToolTip = "Please select a source document type";
            cboSourceDocType.SelectedIndexChanged += OnSourceDocTypeIndexChanged;
            // 
            // cboTargetDocType
            // 
            cboTargetDocType.Enabled = false;
            cboTargetDocType.Location = new System.Drawing.Point(83, 84);
            cboTargetDocType.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            cboTargetDocType.MinimumSize = new System.Drawing.Size(300, 24);
            cboTargetDocType.Name = "cboTargetDocType";
            cboTargetDocType.Properties.DropDownRows = 12;
            cboTargetDocType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboTargetDocType.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            cboTargetDocType.Size = new System.Drawing.Size(329, 24);
            cboTargetDocType.StyleController = dataMappingsLayoutControl;
            cboTargetDocType.TabIndex = 33;
            cboTargetDocType.ToolTip = "Please select a target document type";
            cboTargetDocType.SelectedIndexChanged += OnTargetDocTypeIndexChanged;
            // 
            // btnRefreshFolders
            // 
            btnRefreshFolders.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRefreshFolders.ImageOptions.Image = (System.Drawing.Image)Properties.Resources.refresh;
            btnRefreshFolders.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnRefreshFolders.Location = new System.Drawing.Point(416, 12);
            btnRefreshFolders.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            btnRefreshFolders.MaximumSize = new System.Drawing.Size(40, 26);
            btnRefreshFolders.Name = "btnRefreshFolders";
            btnRefreshFolders.Size = new System.Drawing.Size(40, 26);
            btnRefreshFolders.StyleController = dataMappingsLayoutControl;
            btnRefreshFolders.TabIndex = 45;
            btnRefreshFolders.Click += OnRefreshFoldersButtonClicked;
            // 
            // btnRefreshSourceDocType
            // 
            btnRefreshSourceDocType.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRefreshSourceDocType.ImageOptions.Image = (System.Drawing.Image)Properties.Resources.refresh;
            btnRefreshSourceDocType.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnRefreshSourceDocType.Location = new System.Drawing.Point(416, 48);
            btnRefreshSourceDocType.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            btnRefreshSourceDocType.MaximumSize = new System.Drawing.Size(40, 26);
            btnRefreshSourceDocType.Name = "btnRefreshSourceDocType";
            btnRefreshSourceDocType.Size = new System.Drawing.Size(40, 26);
            btnRefreshSourceDocType.StyleController = dataMappingsLayoutControl;
            btnRefreshSourceDocType.TabIndex = 38;
            btnRefreshSourceDocType.Click += OnRefreshSourceDocTypeButtonClicked;
            // 
            // btnRefreshTargetDocType
            // 
            btnRefreshTargetDocType.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRefreshTargetDocType.ImageOptions.Image = (System.Drawing.Image)Properties.Resources.refresh;
            btnRefreshTargetDocType.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnRefreshTargetDocType.Location = new System.Drawing.Point(416, 84);
            btnRefreshTargetDocType.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            btnRefreshTargetDocType.MaximumSize = new System.Drawing.Size(40, 26);
            btnRefreshTargetDocType.Name = "btnRefreshTargetDocType";
            btnRefreshTargetDocType.Size = new System.Drawing.Size(40, 26);
            btnRefreshTargetDocType.StyleController = dataMappingsLayoutControl;
            btnRefreshTargetDocType.TabIndex = 39;
            btnRefreshTargetDocType.Click += OnRefreshTargetDocTypeButtonClicked;
            // 
            // dtFromDate
            // 
            dtFromDate.EditValue = new System.DateTime(2025, 6, 16, 0, 0, 0, 0);
            dtFromDate.Location = new System.Drawing.Point(603, 12);
            dtFromDate.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            dtFromDate.Name = "dtFromDate";
            dtFromDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtFromDate.Properties.MaxValue = new System.DateTime(2025, 6, 16, 0, 0, 0, 0);
            dtFromDate.Properties.ValidateOnEnterKey = true;
            dtFromDate.Size = new System.Drawing.Size(165, 22);
            dtFromDate.StyleController = dataMappingsLayoutControl;
            dtFromDate.TabIndex = 41;
            // 
            // dtToDate
            // 
            dtToDate.EditValue = new System.DateTime(2025, 6, 16, 0, 0, 0, 0);
            dtToDate.Location = new System.Drawing.Point(603, 48);
            dtToDate.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            dtToDate.Name = "dtToDate";
            dtToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtToDate.Size = new System.Drawing.Size(165, 22);
            dtToDate.StyleController = dataMappingsLayoutControl;
            dtToDate.TabIndex = 42;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { folderLayoutControlItem, refreshFolderLayoutControlItem, dtDateFromLayoutControl, sourceDocumentTypeLayoutControlItem, refreshSourceDocumentTypeLayoutControlItem, dtDateToLayoutControl, targetDocumentTypeLayoutControlItem, refreshTargetDocumentTypeLayoutControlItem });
            Root.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            Root.Name = "Root";
            columnDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition1.Width = 77.77777777777779D;
            columnDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition2.Width = 22.22222222222222D;
            columnDefinition3.SizeType = System.Windows.Forms.SizeType.AutoSize;
            columnDefinition3.Width = 240D;
            Root.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] { columnDefinition1, columnDefinition2, columnDefinition3 });
            rowDefinition1.Height = 50D;
            rowDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            rowDefinition2.Height = 50D;
            rowDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
            rowDefinition3.Height = 31D;
            rowDefinition3.SizeType = System.Windows.Forms.SizeType.AutoSize;
            Root.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] { rowDefinition1, rowDefinition2, rowDefinition3 });
            Root.Size = new System.Drawing.Size(780, 123);
            // 
            // folderLayoutControlItem
            // 
            folderLayoutControlItem.Control = cboFolder;
            folderLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            folderLayoutControlItem.Name = "folderLayoutControlItem";
            folderLayoutControlItem.Size = new System.Drawing.Size(404, 36);
            folderLayoutControlItem.Text = "Folder";
            folderLayoutControlItem.TextSize = new System.Drawing.Size(68, 16);
            // 
            // refreshFolderLayoutControlItem
            // 
            refreshFolderLayoutControlItem.Control = btnRefreshFolders;
            refreshFolderLayoutControlItem.Location = new System.Drawing.Point(404, 0);
            refreshFolderLayoutControlItem.Name = "refreshFolderLayoutControlItem";
            refreshFolderLayoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            refreshFolderLayoutControlItem.Size = new System.Drawing.Size(116, 36);
            refreshFolderLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            refreshFolderLayoutControlItem.TextVisible = false;
            // 
            // dtDateFromLayoutControl
            // 
            dtDateFromLayoutControl.Control = dtFromDate;
            dtDateFromLayoutControl.Location = new System.Drawing.Point(520, 0);
            dtDateFromLayoutControl.Name = "dtDateFromLayoutControl";
            dtDateFromLayoutControl.OptionsTableLayoutItem.ColumnIndex = 2;
            dtDateFromLayoutControl.Size = new System.Drawing.Size(240, 36);
            dtDateFromLayoutControl.Text = "From date: ";
            dtDateFromLayoutControl.TextSize = new System.Drawing.Size(68, 16);
            // 
            // sourceDocumentTypeLayoutControlItem
            // 
            sourceDocumentTypeLayoutControlItem.Control = cboSourceDocType;
            sourceDocumentTypeLayoutControlItem.Location = new System.Drawing.Point(0, 36);
            sourceDocumentTypeLayoutControlItem.Name = "sourceDocumentTypeLayoutControlItem";
            sourceDocumentTypeLayoutControlItem.OptionsTableLayoutItem.RowIndex = 1;
            sourceDocumentTypeLayoutControlItem.Size = new System.Drawing.Size(404, 36);
            sourceDocumentTypeLayoutControlItem.Text = "Source";
            sourceDocumentTypeLayoutControlItem.TextSize = new System.Drawing.Size(68, 16);
            // 
            // refreshSourceDocumentTypeLayoutControlItem
            // 
            refreshSourceDocumentTypeLayoutControlItem.Control = btnRefreshSourceDocType;
            refreshSourceDocumentTypeLayoutControlItem.Location = new System.Drawing.Point(404, 36);
            refreshSourceDocumentTypeLayoutControlItem.Name = "refreshSourceDocumentTypeLayoutControlItem";
            refreshSourceDocumentTypeLayoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            refreshSourceDocumentTypeLayoutControlItem.OptionsTableLayoutItem.RowIndex = 1;
            refreshSourceDocumentTypeLayoutControlItem.Size = new System.Drawing.Size(116, 36);
            refreshSourceDocumentTypeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            refreshSourceDocumentTypeLayoutControlItem.TextVisible = false;
            // 
            // dtDateToLayoutControl
            // 
            dtDateToLayoutControl.Control = dtToDate;
            dtDateToLayoutControl.Location = new System.Drawing.Point(520, 36);
            dtDateToLayoutControl.Name = "dtDateToLayoutControl";
            dtDateToLayoutControl.OptionsTableLayoutItem.ColumnIndex = 2;
            dtDateToLayoutControl.OptionsTableLayoutItem.RowIndex = 1;
            dtDateToLayoutControl.Size = new System.Drawing.Size(240, 36);
            dtDateToLayoutControl.Text = "To date: ";
            dtDateToLayoutControl.TextSize = new System.Drawing.Size(68, 16);
            // 
            // targetDocumentTypeLayoutControlItem
            // 
            targetDocumentTypeLayoutControlItem.Control = cboTargetDocType;
            targetDocumentTypeLayoutControlItem.Location = new System.Drawing.Point(0, 72);
            targetDocumentTypeLayoutControlItem.Name = "targetDocumentTypeLayoutControlItem";
            targetDocumentTypeLayoutControlItem.OptionsTableLayoutItem.RowIndex = 2;
            targetDocumentTypeLayoutControlItem.Size = new System.Drawing.Size(404, 31);
            targetDocumentTypeLayoutControlItem.Text = "Target";
            targetDocumentTypeLayoutControlItem.TextSize = new System.Drawing.Size(68, 16);
            // 
            // refreshTargetDocumentTypeLayoutControlItem
            // 
            refreshTargetDocumentTypeLayoutControlItem.Control = btnRefreshTargetDocType;
            refreshTargetDocumentTypeLayoutControlItem.Location = new System.Drawing.Point(404, 72);
            refreshTargetDocumentTypeLayoutControlItem.Name = "refreshTargetDocumentTypeLayoutControlItem";
            refreshTargetDocumentTypeLayoutControlItem.OptionsTableLayoutItem.ColumnIndex = 1;
            refreshTargetDocumentTypeLayoutControlItem.OptionsTableLayoutItem.RowIndex = 2;
            refreshTargetDocumentTypeLayoutControlItem.Size = new System.Drawing.Size(116, 31);
            refreshTargetDocumentTypeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            refreshTargetDocumentTypeLayoutControlItem.TextVisible = false;
            // 
            // checkboxConvertToPdflayoutControlItem
            // 
            checkboxConvertToPdflayoutControlItem.Control = cbxConvertToPDF;
            checkboxConvertToPdflayoutControlItem.Location = new System.Drawing.Point(0, 0);
            checkboxConvertToPdflayoutControlItem.Name = "checkboxConvertToPdflayoutControlItem";
            checkboxConvertToPdflayoutControlItem.Size = new System.Drawing.Size(160, 29);
            checkboxConvertToPdflayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            checkboxConvertToPdflayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 29);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(160, 42);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = cbxDeleteInscribeDocs;
            layoutControlItem2.Location = new System.Drawing.Point(0, 71);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(160, 29);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = cboFolder;
            layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(160, 30);
            layoutControlItem3.TextSize = new System.Drawing.Size(50, 20);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 30);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(160, 10);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = cboSourceDocType;
            layoutControlItem4.Location = new System.Drawing.Point(0, 40);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(160, 30);
            layoutControlItem4.TextSize = new System.Drawing.Size(50, 20);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = cboTargetDocType;
            layoutControlItem5.Location = new System.Drawing.Point(0, 70);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(160, 30);
            layoutControlItem5.TextSize = new System.Drawing.Size(50, 20);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = btnRefreshFolders;
            layoutControlItem6.Location = new System.Drawing.Point(0, 100);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(160, 29);
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = btnRefreshSourceDocType;
            layoutControlItem7.Location = new System.Drawing.Point(0, 129);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(160, 29);
            layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = btnRefreshTargetDocType;
            layoutControlItem8.Location = new System.Drawing.Point(0, 158);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(160, 29);
            layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem8.TextVisible = false;
            // 
            // gridControlDataGridView
            // 
            gridControlDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControlDataGridView.Location = new System.Drawing.Point(2, 25);
            gridControlDataGridView.MainView = gridView1;
            gridControlDataGridView.Name = "gridControlDataGridView";
            gridControlDataGridView.Size = new System.Drawing.Size(780, 519);
            gridControlDataGridView.TabIndex = 0;
            gridControlDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            gridControlDataGridView.MouseDown += DataGridView1_MouseDown;
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControlDataGridView;
            gridView1.Name = "gridView1";
            // 
            // migrationPanelControl
            // 
            migrationPanelControl.AutoSize = true;
            migrationPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            migrationPanelControl.Location = new System.Drawing.Point(0, 2);
            migrationPanelControl.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            migrationPanelControl.Name = "migrationPanelControl";
            migrationPanelControl.Size = new System.Drawing.Size(900, 800);
            migrationPanelControl.TabIndex = 20;
            // 
            // barBtnClear
            // 
            barBtnClear.Caption = "Clear";
            barBtnClear.Id = 4;
            barBtnClear.Name = "barBtnClear";
            barBtnClear.ItemClick += OnRestoreDefaultClick;
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { deleteToolStripMenuItem });
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new System.Drawing.Size(123, 28);
            contextMenuStrip.Click += deleteToolStripMenuItem_Click;
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Size = new System.Drawing.Size(122, 24);
            deleteToolStripMenuItem.Text = "Delete";
            // 
            // MigrationPanelUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(migrationPanelControl1);
            Name = "MigrationPanelUserControl";
            Size = new System.Drawing.Size(788, 800);
            ((System.ComponentModel.ISupportInitialize)migrationPanelControl1).EndInit();
            migrationPanelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControlDataGridView).EndInit();
            groupControlDataGridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewGroupControl).EndInit();
            dataGridViewGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewLayoutControl).EndInit();
            dataGridViewLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutGroupBottom).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbxConvertLayoutControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbxDeleteDocsLayoutControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutBtnRestoreDefault).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataMappingsGroupControl).EndInit();
            dataMappingsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataMappingsLayoutControl).EndInit();
            dataMappingsLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cboFolder.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboSourceDocType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboTargetDocType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtFromDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtFromDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtToDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtToDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)folderLayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)refreshFolderLayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtDateFromLayoutControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)sourceDocumentTypeLayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)refreshSourceDocumentTypeLayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtDateToLayoutControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)targetDocumentTypeLayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)refreshTargetDocumentTypeLayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkboxConvertToPdflayoutControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControlDataGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)migrationPanelControl).EndInit();
            contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl migrationPanelControl1;
        private DevExpress.XtraEditors.GroupControl dataMappingsGroupControl;
        private DevExpress.XtraLayout.LayoutControl dataMappingsLayoutControl;
        private DevExpress.XtraEditors.GroupControl dataGridViewGroupControl;
        private DevExpress.XtraLayout.LayoutControl dataGridViewLayoutControl;
        private DevExpress.XtraEditors.GroupControl groupControlDataGridView;
        private DevExpress.XtraGrid.GridControl gridControlDataGridView;
        private DevExpress.XtraEditors.PanelControl migrationPanelControl;
        private System.Windows.Forms.CheckBox cbxDeleteInscribeDocs;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewComboBoxColumn colSourceColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTargetColumn;
        private DevExpress.XtraEditors.ComboBoxEdit cboFolder;
        private DevExpress.XtraEditors.SimpleButton btnRefreshFolders;
        private DevExpress.XtraEditors.ComboBoxEdit cboSourceDocType;
        private DevExpress.XtraEditors.ComboBoxEdit cboTargetDocType;
        private DevExpress.XtraEditors.DateEdit dtToDate;
        private DevExpress.XtraEditors.SimpleButton btnRefreshTargetDocType;
        private DevExpress.XtraEditors.DateEdit dtFromDate;
        private DevExpress.XtraEditors.SimpleButton btnRefreshSourceDocType;
        private System.Windows.Forms.CheckBox cbxConvertToPDF;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem barBtnClear;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupBottom;
        private DevExpress.XtraLayout.LayoutControlItem cbxConvertLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem cbxDeleteDocsLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem folderLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem refreshFolderLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem dtDateFromLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem sourceDocumentTypeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem refreshSourceDocumentTypeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem dtDateToLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem targetDocumentTypeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem refreshTargetDocumentTypeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem checkboxConvertToPdflayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.Utils.ToolTipController toolTipController;
        private System.Windows.Forms.Label lblImportantInfoLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutBtnRestoreDefault;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}

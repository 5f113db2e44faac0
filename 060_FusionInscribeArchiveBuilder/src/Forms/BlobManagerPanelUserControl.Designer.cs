namespace Fusion.Inscribe.ArchiveBuilder.Forms;

partial class BlobManagerPanelUserControl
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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
        DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
        DevExpress.XtraLayout.ColumnDefinition columnDefinition3 = new DevExpress.XtraLayout.ColumnDefinition();
        DevExpress.XtraLayout.ColumnDefinition columnDefinition4 = new DevExpress.XtraLayout.ColumnDefinition();
        DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
        DevExpress.XtraLayout.ColumnDefinition columnDefinition5 = new DevExpress.XtraLayout.ColumnDefinition();
        DevExpress.XtraLayout.ColumnDefinition columnDefinition6 = new DevExpress.XtraLayout.ColumnDefinition();
        DevExpress.XtraLayout.ColumnDefinition columnDefinition7 = new DevExpress.XtraLayout.ColumnDefinition();
        DevExpress.XtraLayout.ColumnDefinition columnDefinition8 = new DevExpress.XtraLayout.ColumnDefinition();
        DevExpress.XtraLayout.RowDefinition rowDefinition2 = new DevExpress.XtraLayout.RowDefinition();
        errorProviderNotification = new System.Windows.Forms.ErrorProvider(components);
        toolTipController = new DevExpress.Utils.ToolTipController(components);
        btnAddNewType = new System.Windows.Forms.Button();
        btnSaveBlobTypes = new System.Windows.Forms.Button();
        btnCancelBlobTypeChanges = new System.Windows.Forms.Button();
        btnRestoreDefault = new System.Windows.Forms.Button();
        txtTypeId = new DevExpress.XtraEditors.TextEdit();
        layoutControlBlobInputs = new DevExpress.XtraLayout.LayoutControl();
        txtExtension = new DevExpress.XtraEditors.TextEdit();
        txtMimeType = new DevExpress.XtraEditors.TextEdit();
        layoutControlGroupBlobInputs = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutTypeId = new DevExpress.XtraLayout.LayoutControlItem();
        layoutExtension = new DevExpress.XtraLayout.LayoutControlItem();
        layoutMimeType = new DevExpress.XtraLayout.LayoutControlItem();
        layoutAddButton = new DevExpress.XtraLayout.LayoutControlItem();
        blobManagerPanel = new System.Windows.Forms.Panel();
        buttonPanel = new System.Windows.Forms.Panel();
        groupControlButtons = new DevExpress.XtraEditors.GroupControl();
        layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
        layoutGroupButtons = new DevExpress.XtraLayout.LayoutControlGroup();
        actionPanelEmptySpacer = new DevExpress.XtraLayout.EmptySpaceItem();
        layoutBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
        layoutBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
        layoutBtnRestoreDefault = new DevExpress.XtraLayout.LayoutControlItem();
        BlobTypesGridPanel = new System.Windows.Forms.Panel();
        gridControl = new DevExpress.XtraGrid.GridControl();
        blobManagerContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
        deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        blobTypesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        groupControlNewBlobType = new DevExpress.XtraEditors.GroupControl();
        lblToastMessage = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)errorProviderNotification).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtTypeId.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlBlobInputs).BeginInit();
        layoutControlBlobInputs.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)txtExtension.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtMimeType.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroupBlobInputs).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutTypeId).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutExtension).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutMimeType).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutAddButton).BeginInit();
        buttonPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)groupControlButtons).BeginInit();
        groupControlButtons.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)layoutControlButtons).BeginInit();
        layoutControlButtons.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)layoutGroupButtons).BeginInit();
        ((System.ComponentModel.ISupportInitialize)actionPanelEmptySpacer).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutBtnSave).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutBtnCancel).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutBtnRestoreDefault).BeginInit();
        BlobTypesGridPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
        blobManagerContextMenuStrip.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)blobTypesGridView).BeginInit();
        mainLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)groupControlNewBlobType).BeginInit();
        groupControlNewBlobType.SuspendLayout();
        SuspendLayout();
        // 
        // errorProviderNotification
        // 
        errorProviderNotification.BlinkRate = 0;
        errorProviderNotification.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
        errorProviderNotification.ContainerControl = this;
        // 
        // btnAddNewType
        // 
        btnAddNewType.Cursor = System.Windows.Forms.Cursors.Hand;
        btnAddNewType.Location = new System.Drawing.Point(770, 16);
        btnAddNewType.Name = "btnAddNewType";
        btnAddNewType.Size = new System.Drawing.Size(136, 30);
        btnAddNewType.TabIndex = 4;
        btnAddNewType.Text = "Add";
        toolTipController.SetTitle(btnAddNewType, "Add new type.");
        toolTipController.SetToolTip(btnAddNewType, "Add new type to the data grid below. Please remember to save your changes.");
        toolTipController.SetToolTipIconType(btnAddNewType, DevExpress.Utils.ToolTipIconType.Information);
        btnAddNewType.UseVisualStyleBackColor = true;
        btnAddNewType.Click += BtnAddNewType_Click;
        // 
        // btnSaveBlobTypes
        // 
        btnSaveBlobTypes.Cursor = System.Windows.Forms.Cursors.Hand;
        btnSaveBlobTypes.Location = new System.Drawing.Point(562, 12);
        btnSaveBlobTypes.Name = "btnSaveBlobTypes";
        btnSaveBlobTypes.Size = new System.Drawing.Size(136, 36);
        btnSaveBlobTypes.TabIndex = 7;
        btnSaveBlobTypes.Text = "Save Changes";
        toolTipController.SetTitle(btnSaveBlobTypes, "Save changes");
        toolTipController.SetToolTip(btnSaveBlobTypes, "This will save all current changes.");
        toolTipController.SetToolTipIconType(btnSaveBlobTypes, DevExpress.Utils.ToolTipIconType.Information);
        btnSaveBlobTypes.UseVisualStyleBackColor = true;
        btnSaveBlobTypes.Click += BtnSaveBlobTypes_Click;
        // 
        // btnCancelBlobTypeChanges
        // 
        btnCancelBlobTypeChanges.Cursor = System.Windows.Forms.Cursors.Hand;
        btnCancelBlobTypeChanges.Location = new System.Drawing.Point(702, 12);
        btnCancelBlobTypeChanges.Name = "btnCancelBlobTypeChanges";
        btnCancelBlobTypeChanges.Size = new System.Drawing.Size(136, 36);
        btnCancelBlobTypeChanges.TabIndex = 8;
        btnCancelBlobTypeChanges.Text = "Cancel";
        toolTipController.SetTitle(btnCancelBlobTypeChanges, "Cancel changes");
        toolTipController.SetToolTip(btnCancelBlobTypeChanges, "This will cancel all current changes and restore them back to default.");
        toolTipController.SetToolTipIconType(btnCancelBlobTypeChanges, DevExpress.Utils.ToolTipIconType.Information);
        btnCancelBlobTypeChanges.UseVisualStyleBackColor = true;
        btnCancelBlobTypeChanges.Click += BtnCancelBlobTypeChanges_Click;
        // 
        // btnRestoreDefault
        // 
        btnRestoreDefault.Cursor = System.Windows.Forms.Cursors.Hand;
        btnRestoreDefault.Location = new System.Drawing.Point(842, 12);
        btnRestoreDefault.Name = "btnRestoreDefault";
        btnRestoreDefault.Size = new System.Drawing.Size(136, 36);
        btnRestoreDefault.TabIndex = 9;
        btnRestoreDefault.Text = "Restore Default";
        toolTipController.SetTitle(btnRestoreDefault, "Restore Defaults");
        toolTipController.SetToolTip(btnRestoreDefault, "Reset all values to default. Be careful — this will overwrite current settings permanently.");
        toolTipController.SetToolTipIconType(btnRestoreDefault, DevExpress.Utils.ToolTipIconType.Information);
        btnRestoreDefault.UseVisualStyleBackColor = true;
        btnRestoreDefault.Click += BtnRestoreDefault_Click;
        // 
        // txtTypeId
        // 
        txtTypeId.Location = new System.Drawing.Point(76, 16);
        txtTypeId.Name = "txtTypeId";
        txtTypeId.Properties.Appearance.BorderColor = System.Drawing.Color.LightGray;
        txtTypeId.Properties.Appearance.Options.UseBorderColor = true;
        txtTypeId.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.DeepSkyBlue;
        txtTypeId.Properties.AppearanceFocused.Options.UseBorderColor = true;
        txtTypeId.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
        txtTypeId.Properties.Mask.EditMask = "d";
        txtTypeId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        txtTypeId.Size = new System.Drawing.Size(94, 24);
        txtTypeId.StyleController = layoutControlBlobInputs;
        txtTypeId.TabIndex = 7;
        // 
        // layoutControlBlobInputs
        // 
        layoutControlBlobInputs.Controls.Add(txtTypeId);
        layoutControlBlobInputs.Controls.Add(txtExtension);
        layoutControlBlobInputs.Controls.Add(txtMimeType);
        layoutControlBlobInputs.Controls.Add(btnAddNewType);
        layoutControlBlobInputs.Dock = System.Windows.Forms.DockStyle.Right;
        layoutControlBlobInputs.Location = new System.Drawing.Point(2, 25);
        layoutControlBlobInputs.Name = "layoutControlBlobInputs";
        layoutControlBlobInputs.Root = layoutControlGroupBlobInputs;
        layoutControlBlobInputs.Size = new System.Drawing.Size(990, 58);
        layoutControlBlobInputs.TabIndex = 0;
        // 
        // txtExtension
        // 
        txtExtension.Location = new System.Drawing.Point(256, 16);
        txtExtension.Margin = new System.Windows.Forms.Padding(5, 2, 0, 2);
        txtExtension.Name = "txtExtension";
        txtExtension.Properties.Appearance.BorderColor = System.Drawing.Color.LightGray;
        txtExtension.Properties.Appearance.Options.UseBorderColor = true;
        txtExtension.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.DeepSkyBlue;
        txtExtension.Properties.AppearanceFocused.Options.UseBorderColor = true;
        txtExtension.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
        txtExtension.Size = new System.Drawing.Size(94, 24);
        txtExtension.StyleController = layoutControlBlobInputs;
        txtExtension.TabIndex = 1;
        // 
        // txtMimeType
        // 
        txtMimeType.Location = new System.Drawing.Point(436, 16);
        txtMimeType.Name = "txtMimeType";
        txtMimeType.Properties.Appearance.BorderColor = System.Drawing.Color.LightGray;
        txtMimeType.Properties.Appearance.Options.UseBorderColor = true;
        txtMimeType.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.DeepSkyBlue;
        txtMimeType.Properties.AppearanceFocused.Options.UseBorderColor = true;
        txtMimeType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
        txtMimeType.Size = new System.Drawing.Size(314, 24);
        txtMimeType.StyleController = layoutControlBlobInputs;
        txtMimeType.TabIndex = 2;
        // 
        // layoutControlGroupBlobInputs
        // 
        layoutControlGroupBlobInputs.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        layoutControlGroupBlobInputs.GroupBordersVisible = false;
        layoutControlGroupBlobInputs.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutTypeId, layoutExtension, layoutMimeType, layoutAddButton });
        layoutControlGroupBlobInputs.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
        layoutControlGroupBlobInputs.Name = "layoutControlGroupBlobInputs";
        columnDefinition1.SizeType = System.Windows.Forms.SizeType.AutoSize;
        columnDefinition1.Width = 180D;
        columnDefinition2.SizeType = System.Windows.Forms.SizeType.AutoSize;
        columnDefinition2.Width = 180D;
        columnDefinition3.SizeType = System.Windows.Forms.SizeType.AutoSize;
        columnDefinition3.Width = 400D;
        columnDefinition4.SizeType = System.Windows.Forms.SizeType.AutoSize;
        columnDefinition4.Width = 210D;
        layoutControlGroupBlobInputs.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] { columnDefinition1, columnDefinition2, columnDefinition3, columnDefinition4 });
        rowDefinition1.Height = 38D;
        rowDefinition1.SizeType = System.Windows.Forms.SizeType.AutoSize;
        layoutControlGroupBlobInputs.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] { rowDefinition1 });
        layoutControlGroupBlobInputs.Size = new System.Drawing.Size(990, 58);
        // 
        // layoutTypeId
        // 
        layoutTypeId.AppearanceItemCaption.Options.UseTextOptions = true;
        layoutTypeId.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        layoutTypeId.Control = txtTypeId;
        layoutTypeId.Location = new System.Drawing.Point(0, 0);
        layoutTypeId.MaxSize = new System.Drawing.Size(180, 36);
        layoutTypeId.MinSize = new System.Drawing.Size(180, 36);
        layoutTypeId.Name = "layoutTypeId";
        layoutTypeId.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 20, 6, 0);
        layoutTypeId.Size = new System.Drawing.Size(180, 38);
        layoutTypeId.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutTypeId.Text = "Type ID";
        layoutTypeId.TextSize = new System.Drawing.Size(63, 16);
        // 
        // layoutExtension
        // 
        layoutExtension.AppearanceItemCaption.Options.UseTextOptions = true;
        layoutExtension.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        layoutExtension.Control = txtExtension;
        layoutExtension.Location = new System.Drawing.Point(180, 0);
        layoutExtension.MaxSize = new System.Drawing.Size(180, 36);
        layoutExtension.MinSize = new System.Drawing.Size(180, 36);
        layoutExtension.Name = "layoutExtension";
        layoutExtension.OptionsTableLayoutItem.ColumnIndex = 1;
        layoutExtension.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 20, 6, 0);
        layoutExtension.Size = new System.Drawing.Size(180, 38);
        layoutExtension.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutExtension.Text = "Extension";
        layoutExtension.TextSize = new System.Drawing.Size(63, 16);
        // 
        // layoutMimeType
        // 
        layoutMimeType.AppearanceItemCaption.Options.UseTextOptions = true;
        layoutMimeType.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        layoutMimeType.Control = txtMimeType;
        layoutMimeType.Location = new System.Drawing.Point(360, 0);
        layoutMimeType.MaxSize = new System.Drawing.Size(400, 36);
        layoutMimeType.MinSize = new System.Drawing.Size(400, 36);
        layoutMimeType.Name = "layoutMimeType";
        layoutMimeType.OptionsTableLayoutItem.ColumnIndex = 2;
        layoutMimeType.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 20, 6, 0);
        layoutMimeType.Size = new System.Drawing.Size(400, 38);
        layoutMimeType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutMimeType.Text = "Mime Type";
        layoutMimeType.TextSize = new System.Drawing.Size(63, 16);
        // 
        // layoutAddButton
        // 
        layoutAddButton.AppearanceItemCaption.Options.UseTextOptions = true;
        layoutAddButton.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        layoutAddButton.Control = btnAddNewType;
        layoutAddButton.Location = new System.Drawing.Point(760, 0);
        layoutAddButton.MaxSize = new System.Drawing.Size(136, 36);
        layoutAddButton.MinSize = new System.Drawing.Size(136, 36);
        layoutAddButton.Name = "layoutAddButton";
        layoutAddButton.OptionsTableLayoutItem.ColumnIndex = 3;
        layoutAddButton.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 6, 0);
        layoutAddButton.Size = new System.Drawing.Size(210, 38);
        layoutAddButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutAddButton.TextSize = new System.Drawing.Size(0, 0);
        layoutAddButton.TextVisible = false;
        // 
        // blobManagerPanel
        // 
        blobManagerPanel.AutoSize = true;
        blobManagerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        blobManagerPanel.Location = new System.Drawing.Point(0, 0);
        blobManagerPanel.Name = "blobManagerPanel";
        blobManagerPanel.Size = new System.Drawing.Size(1000, 950);
        blobManagerPanel.TabIndex = 0;
        // 
        // buttonPanel
        // 
        buttonPanel.Controls.Add(groupControlButtons);
        buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        buttonPanel.Location = new System.Drawing.Point(3, 853);
        buttonPanel.Name = "buttonPanel";
        buttonPanel.Size = new System.Drawing.Size(994, 94);
        buttonPanel.TabIndex = 7;
        // 
        // groupControlButtons
        // 
        groupControlButtons.AppearanceCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
        groupControlButtons.AppearanceCaption.Options.UseFont = true;
        groupControlButtons.Controls.Add(layoutControlButtons);
        groupControlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
        groupControlButtons.Location = new System.Drawing.Point(0, 0);
        groupControlButtons.Name = "groupControlButtons";
        groupControlButtons.Size = new System.Drawing.Size(994, 94);
        groupControlButtons.TabIndex = 0;
        groupControlButtons.Text = "Actions";
        // 
        // layoutControlButtons
        // 
        layoutControlButtons.Controls.Add(btnSaveBlobTypes);
        layoutControlButtons.Controls.Add(btnCancelBlobTypeChanges);
        layoutControlButtons.Controls.Add(btnRestoreDefault);
        layoutControlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
        layoutControlButtons.Location = new System.Drawing.Point(2, 25);
        layoutControlButtons.MaximumSize = new System.Drawing.Size(0, 60);
        layoutControlButtons.MinimumSize = new System.Drawing.Size(0, 50);
        layoutControlButtons.Name = "layoutControlButtons";
        layoutControlButtons.Root = layoutGroupButtons;
        layoutControlButtons.Size = new System.Drawing.Size(990, 60);
        layoutControlButtons.TabIndex = 0;
        // 
        // layoutGroupButtons
        // 
        layoutGroupButtons.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        layoutGroupButtons.GroupBordersVisible = false;
        layoutGroupButtons.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { actionPanelEmptySpacer, layoutBtnSave, layoutBtnCancel, layoutBtnRestoreDefault });
        layoutGroupButtons.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
        layoutGroupButtons.Name = "layoutGroupButtons";
        columnDefinition5.SizeType = System.Windows.Forms.SizeType.Percent;
        columnDefinition5.Width = 100D;
        columnDefinition6.SizeType = System.Windows.Forms.SizeType.AutoSize;
        columnDefinition6.Width = 140D;
        columnDefinition7.SizeType = System.Windows.Forms.SizeType.AutoSize;
        columnDefinition7.Width = 140D;
        columnDefinition8.SizeType = System.Windows.Forms.SizeType.AutoSize;
        columnDefinition8.Width = 140D;
        layoutGroupButtons.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] { columnDefinition5, columnDefinition6, columnDefinition7, columnDefinition8 });
        rowDefinition2.Height = 40D;
        rowDefinition2.SizeType = System.Windows.Forms.SizeType.Absolute;
        layoutGroupButtons.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] { rowDefinition2 });
        layoutGroupButtons.Size = new System.Drawing.Size(990, 60);
        // 
        // actionPanelEmptySpacer
        // 
        actionPanelEmptySpacer.AllowHotTrack = false;
        actionPanelEmptySpacer.Location = new System.Drawing.Point(0, 0);
        actionPanelEmptySpacer.Name = "actionPanelEmptySpacer";
        actionPanelEmptySpacer.Size = new System.Drawing.Size(550, 40);
        actionPanelEmptySpacer.TextSize = new System.Drawing.Size(0, 0);
        // 
        // layoutBtnSave
        // 
        layoutBtnSave.Control = btnSaveBlobTypes;
        layoutBtnSave.Location = new System.Drawing.Point(550, 0);
        layoutBtnSave.MaxSize = new System.Drawing.Size(140, 40);
        layoutBtnSave.MinSize = new System.Drawing.Size(110, 40);
        layoutBtnSave.Name = "layoutBtnSave";
        layoutBtnSave.OptionsTableLayoutItem.ColumnIndex = 1;
        layoutBtnSave.Size = new System.Drawing.Size(140, 40);
        layoutBtnSave.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutBtnSave.TextSize = new System.Drawing.Size(0, 0);
        layoutBtnSave.TextVisible = false;
        // 
        // layoutBtnCancel
        // 
        layoutBtnCancel.Control = btnCancelBlobTypeChanges;
        layoutBtnCancel.Location = new System.Drawing.Point(690, 0);
        layoutBtnCancel.MaxSize = new System.Drawing.Size(140, 40);
        layoutBtnCancel.MinSize = new System.Drawing.Size(110, 40);
        layoutBtnCancel.Name = "layoutBtnCancel";
        layoutBtnCancel.OptionsTableLayoutItem.ColumnIndex = 2;
        layoutBtnCancel.Size = new System.Drawing.Size(140, 40);
        layoutBtnCancel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutBtnCancel.TextSize = new System.Drawing.Size(0, 0);
        layoutBtnCancel.TextVisible = false;
        // 
        // layoutBtnRestoreDefault
        // 
        layoutBtnRestoreDefault.Control = btnRestoreDefault;
        layoutBtnRestoreDefault.Location = new System.Drawing.Point(830, 0);
        layoutBtnRestoreDefault.MaxSize = new System.Drawing.Size(140, 40);
        layoutBtnRestoreDefault.MinSize = new System.Drawing.Size(110, 40);
        layoutBtnRestoreDefault.Name = "layoutBtnRestoreDefault";
        layoutBtnRestoreDefault.OptionsTableLayoutItem.ColumnIndex = 3;
        layoutBtnRestoreDefault.Size = new System.Drawing.Size(140, 40);
        layoutBtnRestoreDefault.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutBtnRestoreDefault.TextSize = new System.Drawing.Size(0, 0);
        layoutBtnRestoreDefault.TextVisible = false;
        // 
        // BlobTypesGridPanel
        // 
        BlobTypesGridPanel.Controls.Add(gridControl);
        BlobTypesGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        BlobTypesGridPanel.Location = new System.Drawing.Point(5, 96);
        BlobTypesGridPanel.Margin = new System.Windows.Forms.Padding(5);
        BlobTypesGridPanel.Name = "BlobTypesGridPanel";
        BlobTypesGridPanel.Size = new System.Drawing.Size(990, 749);
        BlobTypesGridPanel.TabIndex = 6;
        // 
        // gridControl
        // 
        gridControl.ContextMenuStrip = blobManagerContextMenuStrip;
        gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
        gridControl.Location = new System.Drawing.Point(0, 0);
        gridControl.MainView = blobTypesGridView;
        gridControl.Name = "gridControl";
        gridControl.Size = new System.Drawing.Size(990, 749);
        gridControl.TabIndex = 5;
        gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { blobTypesGridView });
        // 
        // blobManagerContextMenuStrip
        // 
        blobManagerContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
        blobManagerContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { deleteToolStripMenuItem });
        blobManagerContextMenuStrip.Name = "blobManagerContextMenuStrip";
        blobManagerContextMenuStrip.Size = new System.Drawing.Size(123, 28);
        blobManagerContextMenuStrip.Click += DeleteToolStripMenuItem_Click;
        // 
        // deleteToolStripMenuItem
        // 
        deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
        deleteToolStripMenuItem.Size = new System.Drawing.Size(122, 24);
        deleteToolStripMenuItem.Text = "Delete";
        // 
        // blobTypesGridView
        // 
        blobTypesGridView.GridControl = gridControl;
        blobTypesGridView.Name = "blobTypesGridView";
        blobTypesGridView.OptionsSelection.MultiSelect = true;
        blobTypesGridView.OptionsView.ShowFooter = true;
        // 
        // mainLayout
        // 
        mainLayout.ColumnCount = 1;
        mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1000F));
        mainLayout.Controls.Add(groupControlNewBlobType, 0, 0);
        mainLayout.Controls.Add(BlobTypesGridPanel, 0, 1);
        mainLayout.Controls.Add(buttonPanel, 0, 2);
        mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
        mainLayout.Location = new System.Drawing.Point(0, 0);
        mainLayout.Name = "mainLayout";
        mainLayout.RowCount = 3;
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        mainLayout.Size = new System.Drawing.Size(1000, 950);
        mainLayout.TabIndex = 0;
        // 
        // groupControlNewBlobType
        // 
        groupControlNewBlobType.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
        groupControlNewBlobType.Appearance.Options.UseFont = true;
        groupControlNewBlobType.AppearanceCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
        groupControlNewBlobType.AppearanceCaption.Options.UseFont = true;
        groupControlNewBlobType.Controls.Add(layoutControlBlobInputs);
        groupControlNewBlobType.Dock = System.Windows.Forms.DockStyle.Top;
        groupControlNewBlobType.Location = new System.Drawing.Point(3, 3);
        groupControlNewBlobType.Name = "groupControlNewBlobType";
        groupControlNewBlobType.Size = new System.Drawing.Size(994, 85);
        groupControlNewBlobType.TabIndex = 0;
        groupControlNewBlobType.Text = "New Blob Type";
        // 
        // lblToastMessage
        // 
        lblToastMessage.Location = new System.Drawing.Point(0, 0);
        lblToastMessage.Name = "lblToastMessage";
        lblToastMessage.Size = new System.Drawing.Size(100, 23);
        lblToastMessage.TabIndex = 0;
        // 
        // BlobManagerPanelUserControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(mainLayout);
        Name = "BlobManagerPanelUserControl";
        Size = new System.Drawing.Size(1000, 950);
        ((System.ComponentModel.ISupportInitialize)errorProviderNotification).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtTypeId.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlBlobInputs).EndInit();
        layoutControlBlobInputs.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)txtExtension.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtMimeType.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlGroupBlobInputs).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutTypeId).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutExtension).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutMimeType).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutAddButton).EndInit();
        buttonPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)groupControlButtons).EndInit();
        groupControlButtons.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)layoutControlButtons).EndInit();
        layoutControlButtons.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)layoutGroupButtons).EndInit();
        ((System.ComponentModel.ISupportInitialize)actionPanelEmptySpacer).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutBtnSave).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutBtnCancel).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutBtnRestoreDefault).EndInit();
        BlobTypesGridPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
        blobManagerContextMenuStrip.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)blobTypesGridView).EndInit();
        mainLayout.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)groupControlNewBlobType).EndInit();
        groupControlNewBlobType.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraEditors.TextEdit txtTypeId;
    private System.Windows.Forms.Panel blobManagerPanel;
    private System.Windows.Forms.Panel BlobTypesGridPanel;
    private System.Windows.Forms.ErrorProvider errorProviderNotification;
    private DevExpress.XtraEditors.TextEdit txtMimeType;
    private DevExpress.XtraEditors.TextEdit txtExtension;
    private System.Windows.Forms.Button btnAddNewType;
    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView blobTypesGridView;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.Panel buttonPanel;
    private System.Windows.Forms.Button btnCancelBlobTypeChanges;
    private System.Windows.Forms.Button btnSaveBlobTypes;
    private System.Windows.Forms.Label lblToastMessage;
    private System.Windows.Forms.ContextMenuStrip blobManagerContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
    private DevExpress.XtraEditors.GroupControl groupControlNewBlobType;
    private DevExpress.XtraLayout.LayoutControl layoutControlBlobInputs;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBlobInputs;
    private DevExpress.XtraLayout.LayoutControlItem layoutTypeId;
    private DevExpress.XtraLayout.LayoutControlItem layoutExtension;
    private DevExpress.XtraLayout.LayoutControlItem layoutMimeType;
    private DevExpress.XtraLayout.LayoutControlItem layoutAddButton;
    private DevExpress.XtraEditors.GroupControl groupControlButtons;
    private DevExpress.XtraLayout.LayoutControl layoutControlButtons;
    private DevExpress.XtraLayout.LayoutControlGroup layoutGroupButtons;
    private DevExpress.XtraLayout.LayoutControlItem layoutBtnSave;
    private DevExpress.XtraLayout.LayoutControlItem layoutBtnCancel;
    private DevExpress.XtraLayout.EmptySpaceItem actionPanelEmptySpacer;
    private DevExpress.Utils.ToolTipController toolTipController;
    private System.Windows.Forms.Button btnRestoreDefault;
    private DevExpress.XtraLayout.LayoutControlItem layoutBtnRestoreDefault;
}

namespace Obbenix.Fa.Client.Views.Cockpit.Settings
{
    partial class CockpitColumnSettingsView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CockpitColumnSettingsView));
            panelTop = new DevExpress.XtraEditors.PanelControl();
            lbl_SettingTitle = new DevExpress.XtraEditors.LabelControl();
            lbl_SettingSubTitle = new DevExpress.XtraEditors.LabelControl();
            btn_Close = new DevExpress.XtraEditors.SimpleButton();
            horizontalLine = new DevExpress.XtraEditors.LabelControl();
            bottomPanel = new DevExpress.XtraEditors.PanelControl();
            btn_Ok = new Common.Controls.ObbenixSimpleButton();
            tb_Name = new DevExpress.XtraEditors.TextEdit();
            lbl_ColumnName = new DevExpress.XtraEditors.LabelControl();
            lbl_ColumnType = new DevExpress.XtraEditors.LabelControl();
            lookUpEditColumnType = new Common.Controls.ObbenixLookUpEdit();
            lbl_PeriodTitle = new DevExpress.XtraEditors.LabelControl();
            lbl_FiscalYear = new DevExpress.XtraEditors.LabelControl();
            ce_StaticFiscalYear = new DevExpress.XtraEditors.CheckEdit();
            lbl_ColumnTitle = new DevExpress.XtraEditors.LabelControl();
            lookUpEditFY = new Common.Controls.ObbenixLookUpEdit();
            lbl_PeriodFrom = new DevExpress.XtraEditors.LabelControl();
            lbl_PeriodTo = new DevExpress.XtraEditors.LabelControl();
            dateFrom = new DevExpress.XtraEditors.DateEdit();
            dateTo = new DevExpress.XtraEditors.DateEdit();
            panelDefault = new DevExpress.XtraEditors.PanelControl();
            lbl_warningDateRang = new DevExpress.XtraEditors.LabelControl();
            lbl_ErrorTextDateRang = new DevExpress.XtraEditors.LabelControl();
            lookUpEditBudget = new Common.Controls.ObbenixLookUpEdit();
            checkedComboBudget = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            lbl_Budget = new DevExpress.XtraEditors.LabelControl();
            lbl_CostCenter = new DevExpress.XtraEditors.LabelControl();
            lbl_Presets = new DevExpress.XtraEditors.DescriptionLabel();
            pillsControl = new Common.Controls.PillsControl();
            lbl_formula_warning = new DevExpress.XtraEditors.LabelControl();
            lbl_formula_valid = new DevExpress.XtraEditors.LabelControl();
            panelForFormula = new DevExpress.XtraEditors.PanelControl();
            tb_Formula = new DevExpress.XtraEditors.TextEdit();
            lbl_Formula = new DevExpress.XtraEditors.LabelControl();
            lbl_required = new DevExpress.XtraEditors.LabelControl();
            lbl_warning = new DevExpress.XtraEditors.LabelControl();
            lbl_ErrorText = new DevExpress.XtraEditors.LabelControl();
            gridLookUp_CostCenters = new DevExpress.XtraEditors.GridLookUpEdit();
            gridLookUp_CostCentersView = new DevExpress.XtraGrid.Views.Grid.GridView();
            btn_LocalizeName = new Common.LocalizeButton();
            lbl_column_name_used = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)panelTop).BeginInit();
            panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bottomPanel).BeginInit();
            bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tb_Name.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditColumnType.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ce_StaticFiscalYear.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditFY.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateFrom.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateFrom.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateTo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateTo.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelDefault).BeginInit();
            panelDefault.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpEditBudget.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedComboBudget.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelForFormula).BeginInit();
            panelForFormula.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tb_Formula.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridLookUp_CostCenters.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridLookUp_CostCentersView).BeginInit();
            SuspendLayout();
            // 
            // panelTop
            // 
            panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelTop.Controls.Add(lbl_SettingTitle);
            panelTop.Controls.Add(lbl_SettingSubTitle);
            panelTop.Controls.Add(btn_Close);
            panelTop.Location = new System.Drawing.Point(24, 24);
            panelTop.Margin = new System.Windows.Forms.Padding(0);
            panelTop.Name = "panelTop";
            panelTop.Size = new System.Drawing.Size(537, 65);
            panelTop.TabIndex = 36;
            // 
            // lbl_SettingTitle
            // 
            resources.ApplyResources(lbl_SettingTitle, "lbl_SettingTitle");
            lbl_SettingTitle.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            lbl_SettingTitle.Appearance.Options.UseFont = true;
            lbl_SettingTitle.Appearance.Options.UseForeColor = true;
            lbl_SettingTitle.Location = new System.Drawing.Point(0, 0);
            lbl_SettingTitle.Margin = new System.Windows.Forms.Padding(0);
            lbl_SettingTitle.Name = "lbl_SettingTitle";
            lbl_SettingTitle.Size = new System.Drawing.Size(88, 32);
            lbl_SettingTitle.TabIndex = 0;
            // 
            // lbl_SettingSubTitle
            // 
            resources.ApplyResources(lbl_SettingSubTitle, "lbl_SettingSubTitle");
            lbl_SettingSubTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_SettingSubTitle.Appearance.Options.UseFont = true;
            lbl_SettingSubTitle.Location = new System.Drawing.Point(0, 32);
            lbl_SettingSubTitle.Margin = new System.Windows.Forms.Padding(0);
            lbl_SettingSubTitle.MinimumSize = new System.Drawing.Size(0, 16);
            lbl_SettingSubTitle.Name = "lbl_SettingSubTitle";
            lbl_SettingSubTitle.Size = new System.Drawing.Size(41, 16);
            lbl_SettingSubTitle.TabIndex = 39;
            // 
            // btn_Close
            // 
            btn_Close.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btn_Close.Appearance.BorderColor = System.Drawing.Color.Transparent;
            btn_Close.Appearance.Options.UseBorderColor = true;
            btn_Close.Appearance.Options.UseTextOptions = true;
            btn_Close.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            btn_Close.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            btn_Close.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btn_Close.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btn_Close.ImageOptions.SvgImage");
            btn_Close.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            btn_Close.Location = new System.Drawing.Point(505, 0);
            btn_Close.Margin = new System.Windows.Forms.Padding(0);
            btn_Close.Name = "btn_Close";
            btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            btn_Close.Size = new System.Drawing.Size(32, 32);
            btn_Close.TabIndex = 24;
            // 
            // horizontalLine
            // 
            horizontalLine.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            horizontalLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            horizontalLine.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            horizontalLine.LineVisible = true;
            horizontalLine.Location = new System.Drawing.Point(24, 642);
            horizontalLine.Name = "horizontalLine";
            horizontalLine.Size = new System.Drawing.Size(537, 13);
            horizontalLine.TabIndex = 16;
            // 
            // bottomPanel
            // 
            bottomPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            bottomPanel.Controls.Add(btn_Ok);
            bottomPanel.Location = new System.Drawing.Point(24, 657);
            bottomPanel.Margin = new System.Windows.Forms.Padding(0);
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new System.Drawing.Size(540, 33);
            bottomPanel.TabIndex = 9;
            // 
            // btn_Ok
            // 
            btn_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btn_Ok.Appearance.BackColor = Common.Style.AppColors.BrandBackground.Color;
            btn_Ok.Appearance.Options.UseBackColor = true;
            btn_Ok.Location = new System.Drawing.Point(0, 1);
            btn_Ok.Name = "btn_Ok";
            btn_Ok.Size = new System.Drawing.Size(100, 32);
            btn_Ok.TabIndex = 26;
            btn_Ok.Text = "OK";
            btn_Ok.Click += Btn_Ok_Click;
            // 
            // tb_Name
            // 
            tb_Name.Location = new System.Drawing.Point(24, 148);
            tb_Name.MinimumSize = new System.Drawing.Size(501, 32);
            tb_Name.Name = "tb_Name";
            tb_Name.Size = new System.Drawing.Size(501, 32);
            tb_Name.TabIndex = 0;
            // 
            // lbl_ColumnName
            // 
            resources.ApplyResources(lbl_ColumnName, "lbl_ColumnName");
            lbl_ColumnName.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_ColumnName.Appearance.Options.UseFont = true;
            lbl_ColumnName.Location = new System.Drawing.Point(24, 126);
            lbl_ColumnName.Name = "lbl_ColumnName";
            lbl_ColumnName.Size = new System.Drawing.Size(86, 19);
            lbl_ColumnName.TabIndex = 37;
            // 
            // lbl_ColumnType
            // 
            resources.ApplyResources(lbl_ColumnType, "lbl_ColumnType");
            lbl_ColumnType.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_ColumnType.Appearance.Options.UseFont = true;
            lbl_ColumnType.Location = new System.Drawing.Point(24, 204);
            lbl_ColumnType.Name = "lbl_ColumnType";
            lbl_ColumnType.Size = new System.Drawing.Size(79, 19);
            lbl_ColumnType.TabIndex = 38;
            // 
            // lookUpEditColumnType
            // 
            lookUpEditColumnType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lookUpEditColumnType.Location = new System.Drawing.Point(24, 228);
            lookUpEditColumnType.Name = "lookUpEditColumnType";
            lookUpEditColumnType.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lookUpEditColumnType.Properties.Appearance.Options.UseFont = true;
            lookUpEditColumnType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lookUpEditColumnType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name") });
            lookUpEditColumnType.Properties.DisplayMember = "Name";
            lookUpEditColumnType.Size = new System.Drawing.Size(537, 32);
            lookUpEditColumnType.TabIndex = 21;
            // 
            // lbl_PeriodTitle
            // 
            resources.ApplyResources(lbl_PeriodTitle, "lbl_PeriodTitle");
            lbl_PeriodTitle.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lbl_PeriodTitle.Appearance.Options.UseFont = true;
            lbl_PeriodTitle.Location = new System.Drawing.Point(0, 0);
            lbl_PeriodTitle.Margin = new System.Windows.Forms.Padding(0);
            lbl_PeriodTitle.Name = "lbl_PeriodTitle";
            lbl_PeriodTitle.Size = new System.Drawing.Size(59, 28);
            lbl_PeriodTitle.TabIndex = 33;
            // 
            // lbl_FiscalYear
            // 
            resources.ApplyResources(lbl_FiscalYear, "lbl_FiscalYear");
            lbl_FiscalYear.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_FiscalYear.Appearance.Options.UseFont = true;
            lbl_FiscalYear.Location = new System.Drawing.Point(0, 36);
            lbl_FiscalYear.Margin = new System.Windows.Forms.Padding(0);
            lbl_FiscalYear.Name = "lbl_FiscalYear";
            lbl_FiscalYear.Size = new System.Drawing.Size(62, 19);
            lbl_FiscalYear.TabIndex = 39;
            // 
            // ce_StaticFiscalYear
            // 
            resources.ApplyResources(ce_StaticFiscalYear, "ce_StaticFiscalYear");
            ce_StaticFiscalYear.Location = new System.Drawing.Point(277, 62);
            ce_StaticFiscalYear.Name = "ce_StaticFiscalYear";
            ce_StaticFiscalYear.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            ce_StaticFiscalYear.Properties.Appearance.Options.UseFont = true;
            ce_StaticFiscalYear.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            ce_StaticFiscalYear.Size = new System.Drawing.Size(260, 23);
            ce_StaticFiscalYear.TabIndex = 20;
            // 
            // lbl_ColumnTitle
            // 
            resources.ApplyResources(lbl_ColumnTitle, "lbl_ColumnTitle");
            lbl_ColumnTitle.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lbl_ColumnTitle.Appearance.Options.UseFont = true;
            lbl_ColumnTitle.Location = new System.Drawing.Point(24, 89);
            lbl_ColumnTitle.Margin = new System.Windows.Forms.Padding(0);
            lbl_ColumnTitle.Name = "lbl_ColumnTitle";
            lbl_ColumnTitle.Size = new System.Drawing.Size(108, 28);
            lbl_ColumnTitle.TabIndex = 42;
            // 
            // lookUpEditFY
            // 
            lookUpEditFY.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lookUpEditFY.Location = new System.Drawing.Point(0, 58);
            lookUpEditFY.Name = "lookUpEditFY";
            lookUpEditFY.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lookUpEditFY.Properties.Appearance.Options.UseFont = true;
            lookUpEditFY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lookUpEditFY.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name") });
            lookUpEditFY.Properties.DisplayMember = "Name";
            lookUpEditFY.Size = new System.Drawing.Size(260, 32);
            lookUpEditFY.TabIndex = 21;
            // 
            // lbl_PeriodFrom
            // 
            resources.ApplyResources(lbl_PeriodFrom, "lbl_PeriodFrom");
            lbl_PeriodFrom.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_PeriodFrom.Appearance.Options.UseFont = true;
            lbl_PeriodFrom.Location = new System.Drawing.Point(0, 98);
            lbl_PeriodFrom.Name = "lbl_PeriodFrom";
            lbl_PeriodFrom.Size = new System.Drawing.Size(32, 19);
            lbl_PeriodFrom.TabIndex = 40;
            // 
            // lbl_PeriodTo
            // 
            resources.ApplyResources(lbl_PeriodTo, "lbl_PeriodTo");
            lbl_PeriodTo.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_PeriodTo.Appearance.Options.UseFont = true;
            lbl_PeriodTo.Location = new System.Drawing.Point(277, 98);
            lbl_PeriodTo.Name = "lbl_PeriodTo";
            lbl_PeriodTo.Size = new System.Drawing.Size(15, 19);
            lbl_PeriodTo.TabIndex = 41;
            // 
            // dateFrom
            // 
            dateFrom.EditValue = new System.DateTime(2024, 6, 4, 0, 0, 0, 0);
            dateFrom.Location = new System.Drawing.Point(0, 120);
            dateFrom.Name = "dateFrom";
            dateFrom.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dateFrom.Properties.Appearance.Options.UseFont = true;
            dateFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateFrom.Size = new System.Drawing.Size(260, 34);
            dateFrom.TabIndex = 31;
            // 
            // dateTo
            // 
            dateTo.EditValue = new System.DateTime(2024, 6, 4, 0, 0, 0, 0);
            dateTo.Location = new System.Drawing.Point(277, 120);
            dateTo.Name = "dateTo";
            dateTo.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dateTo.Properties.Appearance.Options.UseFont = true;
            dateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateTo.Size = new System.Drawing.Size(260, 34);
            dateTo.TabIndex = 30;
            // 
            // panelDefault
            // 
            panelDefault.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelDefault.AutoSize = true;
            panelDefault.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelDefault.Controls.Add(lbl_warningDateRang);
            panelDefault.Controls.Add(lbl_ErrorTextDateRang);
            panelDefault.Controls.Add(lookUpEditBudget);
            panelDefault.Controls.Add(checkedComboBudget);
            panelDefault.Controls.Add(lbl_PeriodTitle);
            panelDefault.Controls.Add(lbl_FiscalYear);
            panelDefault.Controls.Add(ce_StaticFiscalYear);
            panelDefault.Controls.Add(lookUpEditFY);
            panelDefault.Controls.Add(dateFrom);
            panelDefault.Controls.Add(dateTo);
            panelDefault.Controls.Add(lbl_PeriodFrom);
            panelDefault.Controls.Add(lbl_PeriodTo);
            panelDefault.Controls.Add(lbl_Budget);
            panelDefault.Controls.Add(lbl_CostCenter);
            panelDefault.Controls.Add(lbl_Presets);
            panelDefault.Controls.Add(pillsControl);
            panelDefault.Location = new System.Drawing.Point(24, 266);
            panelDefault.Margin = new System.Windows.Forms.Padding(0);
            panelDefault.Name = "panelDefault";
            panelDefault.Size = new System.Drawing.Size(561, 326);
            panelDefault.TabIndex = 1;
            // 
            // lbl_warningDateRang
            // 
            lbl_warningDateRang.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_warningDateRang.Appearance.Options.UseFont = true;
            lbl_warningDateRang.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("lbl_warningDateRang.ImageOptions.SvgImage");
            lbl_warningDateRang.ImageOptions.SvgImageSize = new System.Drawing.Size(15, 15);
            lbl_warningDateRang.Location = new System.Drawing.Point(0, 159);
            lbl_warningDateRang.Margin = new System.Windows.Forms.Padding(0);
            lbl_warningDateRang.Name = "lbl_warningDateRang";
            lbl_warningDateRang.Size = new System.Drawing.Size(15, 19);
            lbl_warningDateRang.TabIndex = 48;
            lbl_warningDateRang.Visible = false;
            // 
            // lbl_ErrorTextDateRang
            // 
            resources.ApplyResources(lbl_ErrorTextDateRang, "lbl_ErrorTextDateRang");
            lbl_ErrorTextDateRang.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_ErrorTextDateRang.Appearance.ForeColor = System.Drawing.Color.Red;
            lbl_ErrorTextDateRang.Appearance.Options.UseFont = true;
            lbl_ErrorTextDateRang.Appearance.Options.UseForeColor = true;
            lbl_ErrorTextDateRang.LineColor = System.Drawing.Color.White;
            lbl_ErrorTextDateRang.Location = new System.Drawing.Point(17, 160);
            lbl_ErrorTextDateRang.Margin = new System.Windows.Forms.Padding(0);
            lbl_ErrorTextDateRang.Name = "lbl_ErrorTextDateRang";
            lbl_ErrorTextDateRang.Size = new System.Drawing.Size(182, 17);
            lbl_ErrorTextDateRang.TabIndex = 48;
            lbl_ErrorTextDateRang.Visible = false;
            // 
            // lookUpEditBudget
            // 
            lookUpEditBudget.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lookUpEditBudget.Location = new System.Drawing.Point(0, 282);
            lookUpEditBudget.Name = "lookUpEditBudget";
            lookUpEditBudget.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lookUpEditBudget.Properties.Appearance.Options.UseFont = true;
            lookUpEditBudget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lookUpEditBudget.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name") });
            lookUpEditBudget.Properties.DisplayMember = "Name";
            lookUpEditBudget.Size = new System.Drawing.Size(537, 34);
            lookUpEditBudget.TabIndex = 0;
            // 
            // checkedComboBudget
            // 
            checkedComboBudget.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            checkedComboBudget.Location = new System.Drawing.Point(0, 282);
            checkedComboBudget.Name = "checkedComboBudget";
            checkedComboBudget.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            checkedComboBudget.Properties.Appearance.Options.UseFont = true;
            checkedComboBudget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            checkedComboBudget.Properties.DisplayMember = "Name";
            checkedComboBudget.Properties.ValueMember = "Id";
            checkedComboBudget.Size = new System.Drawing.Size(537, 34);
            checkedComboBudget.TabIndex = 0;
            checkedComboBudget.Visible = false;
            // 
            // lbl_Budget
            // 
            resources.ApplyResources(lbl_Budget, "lbl_Budget");
            lbl_Budget.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_Budget.Appearance.Options.UseFont = true;
            lbl_Budget.Location = new System.Drawing.Point(0, 260);
            lbl_Budget.Name = "lbl_Budget";
            lbl_Budget.Size = new System.Drawing.Size(83, 19);
            lbl_Budget.TabIndex = 42;
            lbl_Budget.Visible = false;
            // 
            // lbl_CostCenter
            // 
            resources.ApplyResources(lbl_CostCenter, "Cost Center");
            lbl_CostCenter.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_CostCenter.Appearance.Options.UseFont = true;
            lbl_CostCenter.Location = new System.Drawing.Point(0, 260);
            lbl_CostCenter.Name = "lbl_CostCenter";
            lbl_CostCenter.Size = new System.Drawing.Size(73, 19);
            lbl_CostCenter.TabIndex = 43;
            lbl_CostCenter.Visible = false;
            // 
            // lbl_Presets
            // 
            resources.ApplyResources(lbl_Presets, "lbl_Presets");
            lbl_Presets.AllowHtmlString = true;
            lbl_Presets.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_Presets.Appearance.Options.UseFont = true;
            lbl_Presets.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lbl_Presets.Location = new System.Drawing.Point(0, 187);
            lbl_Presets.Name = "lbl_Presets";
            lbl_Presets.Size = new System.Drawing.Size(537, 24);
            lbl_Presets.TabIndex = 55;
            // 
            // pillsControl
            // 
            pillsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            pillsControl.Appearance.Options.UseFont = true;
            pillsControl.Focusable = true;
            pillsControl.Location = new System.Drawing.Point(0, 222);
            pillsControl.Margin = new System.Windows.Forms.Padding(0);
            pillsControl.MaximumSize = new System.Drawing.Size(0, 28);
            pillsControl.MinimumSize = new System.Drawing.Size(537, 28);
            pillsControl.Name = "pillsControl";
            pillsControl.SelectedPillId = null;
            pillsControl.SingleScrollPanel = true;
            pillsControl.Size = new System.Drawing.Size(537, 28);
            pillsControl.TabIndex = 56;
            pillsControl.TabStop = false;
            pillsControl.WrapPills = false;
            // 
            // lbl_formula_warning
            // 
            lbl_formula_warning.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_formula_warning.Appearance.Options.UseFont = true;
            lbl_formula_warning.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("lbl_formula_warning.ImageOptions.SvgImage");
            lbl_formula_warning.ImageOptions.SvgImageSize = new System.Drawing.Size(15, 15);
            lbl_formula_warning.Location = new System.Drawing.Point(24, 320);
            lbl_formula_warning.Margin = new System.Windows.Forms.Padding(0);
            lbl_formula_warning.Name = "lbl_formula_warning";
            lbl_formula_warning.Size = new System.Drawing.Size(15, 19);
            lbl_formula_warning.TabIndex = 51;
            lbl_formula_warning.Visible = false;
            // 
            // lbl_formula_valid
            // 
            resources.ApplyResources(lbl_formula_valid, "lbl_formula_valid");
            lbl_formula_valid.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_formula_valid.Appearance.ForeColor = System.Drawing.Color.Red;
            lbl_formula_valid.Appearance.Options.UseFont = true;
            lbl_formula_valid.Appearance.Options.UseForeColor = true;
            lbl_formula_valid.LineColor = System.Drawing.Color.White;
            lbl_formula_valid.Location = new System.Drawing.Point(40, 320);
            lbl_formula_valid.Margin = new System.Windows.Forms.Padding(0);
            lbl_formula_valid.Name = "lbl_formula_valid";
            lbl_formula_valid.Size = new System.Drawing.Size(107, 17);
            lbl_formula_valid.TabIndex = 50;
            lbl_formula_valid.Visible = false;
            // 
            // panelForFormula
            // 
            panelForFormula.AutoSize = true;
            panelForFormula.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelForFormula.Controls.Add(tb_Formula);
            panelForFormula.Controls.Add(lbl_Formula);
            panelForFormula.Location = new System.Drawing.Point(24, 266);
            panelForFormula.Name = "panelForFormula";
            panelForFormula.Size = new System.Drawing.Size(540, 64);
            panelForFormula.TabIndex = 27;
            // 
            // tb_Formula
            // 
            tb_Formula.Location = new System.Drawing.Point(0, 22);
            tb_Formula.Name = "tb_Formula";
            tb_Formula.Size = new System.Drawing.Size(537, 28);
            tb_Formula.TabIndex = 28;
            // 
            // lbl_Formula
            // 
            resources.ApplyResources(lbl_Formula, "lbl_Formula");
            lbl_Formula.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_Formula.Appearance.Options.UseFont = true;
            lbl_Formula.Location = new System.Drawing.Point(0, 0);
            lbl_Formula.Name = "lbl_Formula";
            lbl_Formula.Size = new System.Drawing.Size(50, 19);
            lbl_Formula.TabIndex = 34;
            // 
            // lbl_required
            // 
            lbl_required.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_required.Appearance.Options.UseFont = true;
            lbl_required.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("lbl_required.ImageOptions.Image");
            lbl_required.ImageOptions.SvgImageSize = new System.Drawing.Size(10, 10);
            lbl_required.Location = new System.Drawing.Point(112, 126);
            lbl_required.Margin = new System.Windows.Forms.Padding(0);
            lbl_required.Name = "lbl_required";
            lbl_required.Size = new System.Drawing.Size(16, 19);
            lbl_required.TabIndex = 46;
            // 
            // lbl_warning
            // 
            lbl_warning.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_warning.Appearance.Options.UseFont = true;
            lbl_warning.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("lbl_warning.ImageOptions.SvgImage");
            lbl_warning.ImageOptions.SvgImageSize = new System.Drawing.Size(15, 15);
            lbl_warning.Location = new System.Drawing.Point(23, 180);
            lbl_warning.Margin = new System.Windows.Forms.Padding(0);
            lbl_warning.Name = "lbl_warning";
            lbl_warning.Size = new System.Drawing.Size(15, 19);
            lbl_warning.TabIndex = 47;
            lbl_warning.Visible = false;
            // 
            // lbl_ErrorText
            // 
            resources.ApplyResources(lbl_ErrorText, "lbl_ErrorText");
            lbl_ErrorText.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_ErrorText.Appearance.ForeColor = System.Drawing.Color.Red;
            lbl_ErrorText.Appearance.Options.UseFont = true;
            lbl_ErrorText.Appearance.Options.UseForeColor = true;
            lbl_ErrorText.LineColor = System.Drawing.Color.White;
            lbl_ErrorText.Location = new System.Drawing.Point(40, 180);
            lbl_ErrorText.Margin = new System.Windows.Forms.Padding(0);
            lbl_ErrorText.Name = "lbl_ErrorText";
            lbl_ErrorText.Size = new System.Drawing.Size(150, 17);
            lbl_ErrorText.TabIndex = 45;
            lbl_ErrorText.Visible = false;
            // 
            // gridLookUp_CostCenters
            // 
            gridLookUp_CostCenters.Location = new System.Drawing.Point(24, 552);
            gridLookUp_CostCenters.Name = "gridLookUp_CostCenters";
            gridLookUp_CostCenters.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            gridLookUp_CostCenters.Properties.DisplayMember = "Display";
            gridLookUp_CostCenters.Properties.NullText = "Select Cost Center";
            gridLookUp_CostCenters.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            gridLookUp_CostCenters.Properties.PopupView = gridLookUp_CostCentersView;
            gridLookUp_CostCenters.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            gridLookUp_CostCenters.Properties.ValueMember = "Id";
            gridLookUp_CostCenters.Size = new System.Drawing.Size(536, 28);
            gridLookUp_CostCenters.TabIndex = 0;
            gridLookUp_CostCenters.Visible = false;
            // 
            // gridLookUp_CostCentersView
            // 
            gridLookUp_CostCentersView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridLookUp_CostCentersView.Name = "gridLookUp_CostCentersView";
            gridLookUp_CostCentersView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridLookUp_CostCentersView.OptionsView.ShowGroupPanel = false;
            // 
            // btn_LocalizeName
            // 
            btn_LocalizeName.Location = new System.Drawing.Point(527, 148);
            btn_LocalizeName.Name = "btn_LocalizeName";
            btn_LocalizeName.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            btn_LocalizeName.Size = new System.Drawing.Size(32, 32);
            btn_LocalizeName.TabIndex = 32;
            // 
            // lbl_column_name_used
            // 
            resources.ApplyResources(lbl_column_name_used, "lbl_column_name_used");
            lbl_column_name_used.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_column_name_used.Appearance.ForeColor = System.Drawing.Color.Red;
            lbl_column_name_used.Appearance.Options.UseFont = true;
            lbl_column_name_used.Appearance.Options.UseForeColor = true;
            lbl_column_name_used.LineColor = System.Drawing.Color.White;
            lbl_column_name_used.Location = new System.Drawing.Point(41, 180);
            lbl_column_name_used.Margin = new System.Windows.Forms.Padding(0);
            lbl_column_name_used.Name = "lbl_column_name_used";
            lbl_column_name_used.Size = new System.Drawing.Size(114, 17);
            lbl_column_name_used.TabIndex = 52;
            lbl_column_name_used.Text = "Name already used";
            lbl_column_name_used.Visible = false;
            // 
            // CockpitColumnSettingsView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(lbl_column_name_used);
            Controls.Add(lbl_formula_warning);
            Controls.Add(lbl_formula_valid);
            Controls.Add(gridLookUp_CostCenters);
            Controls.Add(panelTop);
            Controls.Add(btn_LocalizeName);
            Controls.Add(tb_Name);
            Controls.Add(lbl_ColumnName);
            Controls.Add(lbl_ColumnType);
            Controls.Add(lookUpEditColumnType);
            Controls.Add(lbl_ColumnTitle);
            Controls.Add(panelDefault);
            Controls.Add(panelForFormula);
            Controls.Add(horizontalLine);
            Controls.Add(bottomPanel);
            Controls.Add(lbl_required);
            Controls.Add(lbl_warning);
            Controls.Add(lbl_ErrorText);
            Name = "CockpitColumnSettingsView";
            Size = new System.Drawing.Size(585, 712);
            ((System.ComponentModel.ISupportInitialize)panelTop).EndInit();
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bottomPanel).EndInit();
            bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tb_Name.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditColumnType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ce_StaticFiscalYear.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditFY.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateFrom.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateFrom.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateTo.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateTo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelDefault).EndInit();
            panelDefault.ResumeLayout(false);
            panelDefault.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpEditBudget.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedComboBudget.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelForFormula).EndInit();
            panelForFormula.ResumeLayout(false);
            panelForFormula.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tb_Formula.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridLookUp_CostCenters.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridLookUp_CostCentersView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private DevExpress.XtraEditors.TextEdit tb_Name;
        private DevExpress.XtraEditors.LabelControl lbl_ColumnName;
        private DevExpress.XtraEditors.LabelControl lbl_ColumnType;
        private Common.Controls.ObbenixLookUpEdit lookUpEditColumnType;
        private DevExpress.XtraEditors.LabelControl lbl_PeriodTitle;
        private DevExpress.XtraEditors.LabelControl lbl_FiscalYear;
        private DevExpress.XtraEditors.CheckEdit ce_StaticFiscalYear;
        private DevExpress.XtraEditors.LabelControl lbl_ColumnTitle;
        private DevExpress.XtraEditors.LabelControl lbl_SettingSubTitle;
        private DevExpress.XtraEditors.SimpleButton btn_Close;
        private DevExpress.XtraEditors.LabelControl lbl_SettingTitle;
        private Common.Controls.ObbenixLookUpEdit lookUpEditFY;
        private Common.Controls.ObbenixSimpleButton btn_Ok;
        private DevExpress.XtraEditors.LabelControl lbl_PeriodFrom;
        private DevExpress.XtraEditors.LabelControl lbl_PeriodTo;
        private DevExpress.XtraEditors.DateEdit dateFrom;
        private DevExpress.XtraEditors.DateEdit dateTo;
        private DevExpress.XtraEditors.PanelControl panelDefault;
        private DevExpress.XtraEditors.PanelControl panelForFormula;
        private DevExpress.XtraEditors.LabelControl lbl_Budget;
        private DevExpress.XtraEditors.LabelControl lbl_CostCenter;
        private Common.Controls.ObbenixLookUpEdit lookUpEditBudget;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBudget;
        private DevExpress.XtraEditors.LabelControl lbl_Formula;
        private DevExpress.XtraEditors.TextEdit tb_Formula;
        private Common.LocalizeButton btn_LocalizeName;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.LabelControl horizontalLine;
        private Common.Controls.PillsControl pillsControl;
        private DevExpress.XtraEditors.DescriptionLabel lbl_Presets;
        private DevExpress.XtraEditors.LabelControl lbl_required;
        private DevExpress.XtraEditors.LabelControl lbl_warning;
        private DevExpress.XtraEditors.LabelControl lbl_ErrorText;
        private DevExpress.XtraEditors.LabelControl lbl_warningDateRang;
        private DevExpress.XtraEditors.LabelControl lbl_ErrorTextDateRang;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUp_CostCenters;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUp_CostCentersView;
        private DevExpress.XtraEditors.LabelControl lbl_formula_valid;
        private DevExpress.XtraEditors.LabelControl lbl_formula_warning;
        private DevExpress.XtraEditors.LabelControl lbl_column_name_used;
    }
}

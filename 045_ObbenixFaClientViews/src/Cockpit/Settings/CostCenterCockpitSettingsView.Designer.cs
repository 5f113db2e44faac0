namespace Obbenix.Fa.Client.Views.Cockpit.Settings
{
    partial class CostCenterCockpitSettingsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.TextEdit tb_SubTitle;
        private DevExpress.XtraEditors.LabelControl lbl_CockpitSubTitle;
        private DevExpress.XtraEditors.TextEdit tb_Title;
        private DevExpress.XtraEditors.LabelControl lbl_CockpitTitle;
        private DevExpress.XtraEditors.TextEdit tb_Description;
        private DevExpress.XtraEditors.LabelControl lbl_CockpitDescription;
        private DevExpress.XtraEditors.LabelControl lbl_CockpitCategory;
        private DevExpress.XtraEditors.LabelControl lbl_DataSource;
        private DevExpress.XtraEditors.LabelControl lbl_ChartOfAccounts;
        private DevExpress.XtraEditors.CheckEdit ce_ShowBalancePercentagePerCostCenter;
        private DevExpress.XtraEditors.CheckEdit ce_ShowTotalBalancePerAccount;
        private DevExpress.XtraEditors.CheckEdit ce_ShowCostCentersTotalBalance;
        private DevExpress.XtraEditors.CheckEdit ce_ShowCostCentersBalanceAssignedPercentage;
        private DevExpress.XtraEditors.LabelControl lbl_AccountSelection;
        private DevExpress.XtraEditors.LabelControl lbl_EditCockpit;
        private DevExpress.XtraEditors.LabelControl lbl_SettingSubTitle;
        private DevExpress.XtraEditors.SimpleButton btn_Close;
        private DevExpress.XtraEditors.LabelControl lbl_SettingTitle;
        private Common.Controls.ObbenixSimpleButton btn_Ok;
        private Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit lookUpCoa;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox;
        private DevExpress.XtraEditors.LabelControl lbl_SummaryColumn;
        private DevExpress.XtraEditors.LabelControl lbl_CostCenterSelection;
        private DevExpress.XtraEditors.LabelControl lbl_SelectedAccounts;
        private DevExpress.XtraEditors.LabelControl lbl_SelectedCostCenters;
        private DevExpress.XtraEditors.LabelControl lbl_ErrorText;
        private DevExpress.XtraEditors.SimpleButton btn_SelectedAccounts;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private Obbenix.Fa.Client.Views.Common.LocalizeButton btn_LocalizeTitle;
        private Obbenix.Fa.Client.Views.Common.LocalizeButton btn_LocalizeSubTitle;
        private Obbenix.Fa.Client.Views.Common.LocalizeButton btn_LocalizeDescription;
        private DevExpress.XtraEditors.CheckEdit ce_Deviation;
        private DevExpress.XtraEditors.SimpleButton btn_SelectedCostCenters;
        private Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit lookUpCategory;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.LabelControl horizontalLine;
        private DevExpress.XtraEditors.XtraScrollableControl controlContent;
        private DevExpress.XtraEditors.LabelControl lbl_required;
        private DevExpress.XtraEditors.LabelControl lbl_warning;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCenterCockpitSettingsView));
            panelTop = new DevExpress.XtraEditors.PanelControl();
            lbl_SettingTitle = new DevExpress.XtraEditors.LabelControl();
            lbl_SettingSubTitle = new DevExpress.XtraEditors.LabelControl();
            btn_Close = new DevExpress.XtraEditors.SimpleButton();
            horizontalLine = new DevExpress.XtraEditors.LabelControl();
            bottomPanel = new DevExpress.XtraEditors.PanelControl();
            btn_Ok = new Common.Controls.ObbenixSimpleButton();
            tb_SubTitle = new DevExpress.XtraEditors.TextEdit();
            lbl_CockpitSubTitle = new DevExpress.XtraEditors.LabelControl();
            tb_Title = new DevExpress.XtraEditors.TextEdit();
            lbl_CockpitTitle = new DevExpress.XtraEditors.LabelControl();
            tb_Description = new DevExpress.XtraEditors.TextEdit();
            lbl_CockpitDescription = new DevExpress.XtraEditors.LabelControl();
            lbl_CockpitCategory = new DevExpress.XtraEditors.LabelControl();
            ce_ShowBalancePercentagePerCostCenter = new DevExpress.XtraEditors.CheckEdit();
            ce_ShowTotalBalancePerAccount = new DevExpress.XtraEditors.CheckEdit();
            ce_ShowCostCentersTotalBalance = new DevExpress.XtraEditors.CheckEdit();
            ce_ShowCostCentersBalanceAssignedPercentage = new DevExpress.XtraEditors.CheckEdit();
            lbl_AccountSelection = new DevExpress.XtraEditors.LabelControl();
            lbl_EditCockpit = new DevExpress.XtraEditors.LabelControl();
            lbl_SummaryColumn = new DevExpress.XtraEditors.LabelControl();
            lbl_CostCenterSelection = new DevExpress.XtraEditors.LabelControl();
            lbl_SelectedAccounts = new DevExpress.XtraEditors.LabelControl();
            lbl_SelectedCostCenters = new DevExpress.XtraEditors.LabelControl();
            btn_SelectedAccounts = new DevExpress.XtraEditors.SimpleButton();
            btn_LocalizeTitle = new Obbenix.Fa.Client.Views.Common.LocalizeButton();
            btn_LocalizeSubTitle = new Obbenix.Fa.Client.Views.Common.LocalizeButton();
            btn_LocalizeDescription = new Obbenix.Fa.Client.Views.Common.LocalizeButton();
            ce_Deviation = new DevExpress.XtraEditors.CheckEdit();
            btn_SelectedCostCenters = new DevExpress.XtraEditors.SimpleButton();
            lookUpCategory = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit();
            lbl_DataSource = new DevExpress.XtraEditors.LabelControl();
            lbl_ChartOfAccounts = new DevExpress.XtraEditors.LabelControl();
            lookUpCoa = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit();
            controlContent = new DevExpress.XtraEditors.XtraScrollableControl();
            lbl_warning = new DevExpress.XtraEditors.LabelControl();
            lbl_required = new DevExpress.XtraEditors.LabelControl();
            lbl_ErrorText = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)panelTop).BeginInit();
            panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bottomPanel).BeginInit();
            bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tb_SubTitle.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tb_Title.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tb_Description.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ce_ShowBalancePercentagePerCostCenter.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ce_ShowTotalBalancePerAccount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ce_ShowCostCentersTotalBalance.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ce_ShowCostCentersBalanceAssignedPercentage.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ce_Deviation.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lookUpCategory.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lookUpCoa.Properties).BeginInit();
            controlContent.SuspendLayout();
            SuspendLayout();
            // 
            // panelTop
            // 
            panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelTop.Controls.Add(lbl_SettingTitle);
            panelTop.Controls.Add(lbl_SettingSubTitle);
            panelTop.Controls.Add(btn_Close);
            panelTop.Dock = DockStyle.Top;
            panelTop.Location = new System.Drawing.Point(24, 24);
            panelTop.Margin = new Padding(0);
            panelTop.Name = "panelTop";
            panelTop.Size = new System.Drawing.Size(537, 65);
            panelTop.TabIndex = 36;
            // 
            // lbl_SettingTitle
            // 
            resources.ApplyResources(lbl_SettingTitle, "lbl_SettingTitle");
            lbl_SettingTitle.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            lbl_SettingTitle.Appearance.Options.UseFont = true;
            lbl_SettingTitle.Appearance.Options.UseForeColor = true;
            lbl_SettingTitle.Location = new System.Drawing.Point(0, 0);
            lbl_SettingTitle.Margin = new Padding(0);
            lbl_SettingTitle.MaximumSize = new System.Drawing.Size(0, 32);
            lbl_SettingTitle.MinimumSize = new System.Drawing.Size(0, 32);
            lbl_SettingTitle.Name = "lbl_SettingTitle";
            lbl_SettingTitle.Size = new System.Drawing.Size(88, 32);
            lbl_SettingTitle.TabIndex = 0;
            // 
            // lbl_SettingSubTitle
            // 
            resources.ApplyResources(lbl_SettingSubTitle, "lbl_SettingSubTitle");
            lbl_SettingSubTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lbl_SettingSubTitle.Appearance.Options.UseFont = true;
            lbl_SettingSubTitle.Location = new System.Drawing.Point(0, 32);
            lbl_SettingSubTitle.Margin = new Padding(0);
            lbl_SettingSubTitle.MinimumSize = new System.Drawing.Size(0, 16);
            lbl_SettingSubTitle.Name = "lbl_SettingSubTitle";
            lbl_SettingSubTitle.Size = new System.Drawing.Size(41, 16);
            lbl_SettingSubTitle.TabIndex = 39;
            // 
            // btn_Close
            // 
            btn_Close.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_Close.Appearance.BorderColor = System.Drawing.Color.Transparent;
            btn_Close.Appearance.Options.UseBorderColor = true;
            btn_Close.Appearance.Options.UseTextOptions = true;
            btn_Close.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            btn_Close.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            btn_Close.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btn_Close.ImageOptions.SvgImage = resources.GetObject("btn_Close.ImageOptions.SvgImage") as DevExpress.Utils.Svg.SvgImage;
            btn_Close.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            btn_Close.Location = new System.Drawing.Point(505, 0);
            btn_Close.Margin = new Padding(0);
            btn_Close.Name = "btn_Close";
            btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            btn_Close.Size = new System.Drawing.Size(32, 32);
            btn_Close.TabIndex = 11;
            // 
            // horizontalLine
            // 
            horizontalLine.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            horizontalLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            horizontalLine.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            horizontalLine.LineVisible = true;
            horizontalLine.Location = new System.Drawing.Point(24, 850);
            horizontalLine.Name = "horizontalLine";
            horizontalLine.Size = new System.Drawing.Size(537, 12);
            horizontalLine.TabIndex = 16;
            // 
            // bottomPanel
            // 
            bottomPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            bottomPanel.Controls.Add(btn_Ok);
            bottomPanel.Location = new System.Drawing.Point(24, 866);
            bottomPanel.Margin = new Padding(0);
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new System.Drawing.Size(537, 32);
            bottomPanel.TabIndex = 9;
            // 
            // btn_Ok
            // 
            btn_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_Ok.Appearance.BackColor = Common.Style.AppColors.BrandBackground.Color;
            btn_Ok.Appearance.Options.UseBackColor = true;
            btn_Ok.Location = new System.Drawing.Point(0, 0);
            btn_Ok.Name = "btn_Ok";
            btn_Ok.Size = new System.Drawing.Size(100, 32);
            btn_Ok.TabIndex = 26;
            btn_Ok.Text = "OK";
            // 
            // tb_SubTitle
            // 
            tb_SubTitle.Location = new System.Drawing.Point(0, 140);
            tb_SubTitle.MinimumSize = new System.Drawing.Size(501, 32);
            tb_SubTitle.Name = "tb_SubTitle";
            tb_SubTitle.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F);
            tb_SubTitle.Properties.Appearance.Options.UseFont = true;
            tb_SubTitle.Size = new System.Drawing.Size(501, 32);
            tb_SubTitle.TabIndex = 1;
            // 
            // lbl_CockpitSubTitle
            // 
            resources.ApplyResources(lbl_CockpitSubTitle, "lbl_CockpitSubTitle");
            lbl_CockpitSubTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            lbl_CockpitSubTitle.Appearance.Options.UseFont = true;
            lbl_CockpitSubTitle.Location = new System.Drawing.Point(0, 116);
            lbl_CockpitSubTitle.Name = "lbl_CockpitSubTitle";
            lbl_CockpitSubTitle.Size = new System.Drawing.Size(46, 19);
            lbl_CockpitSubTitle.TabIndex = 35;
            // 
            // tb_Title
            // 
            resources.ApplyResources(tb_Title, "tb_Title");
            tb_Title.Location = new System.Drawing.Point(0, 63);
            tb_Title.MinimumSize = new System.Drawing.Size(501, 32);
            tb_Title.Name = "tb_Title";
            tb_Title.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F);
            tb_Title.Properties.Appearance.Options.UseFont = true;
            tb_Title.Size = new System.Drawing.Size(501, 32);
            tb_Title.TabIndex = 0;
            // 
            // lbl_CockpitTitle
            // 
            resources.ApplyResources(lbl_CockpitTitle, "lbl_CockpitTitle");
            lbl_CockpitTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            lbl_CockpitTitle.Appearance.Options.UseFont = true;
            lbl_CockpitTitle.Location = new System.Drawing.Point(1, 39);
            lbl_CockpitTitle.Margin = new Padding(0);
            lbl_CockpitTitle.Name = "lbl_CockpitTitle";
            lbl_CockpitTitle.Size = new System.Drawing.Size(25, 19);
            lbl_CockpitTitle.TabIndex = 39;
            // 
            // tb_Description
            // 
            tb_Description.Location = new System.Drawing.Point(0, 215);
            tb_Description.MinimumSize = new System.Drawing.Size(501, 32);
            tb_Description.Name = "tb_Description";
            tb_Description.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F);
            tb_Description.Properties.Appearance.Options.UseFont = true;
            tb_Description.Size = new System.Drawing.Size(501, 32);
            tb_Description.TabIndex = 2;
            // 
            // lbl_CockpitDescription
            // 
            resources.ApplyResources(lbl_CockpitDescription, "lbl_CockpitDescription");
            lbl_CockpitDescription.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            lbl_CockpitDescription.Appearance.Options.UseFont = true;
            lbl_CockpitDescription.Location = new System.Drawing.Point(0, 192);
            lbl_CockpitDescription.Name = "lbl_CockpitDescription";
            lbl_CockpitDescription.Size = new System.Drawing.Size(69, 19);
            lbl_CockpitDescription.TabIndex = 37;
            // 
            // lbl_CockpitCategory
            // 
            resources.ApplyResources(lbl_CockpitCategory, "lbl_CockpitCategory");
            lbl_CockpitCategory.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            lbl_CockpitCategory.Appearance.Options.UseFont = true;
            lbl_CockpitCategory.Location = new System.Drawing.Point(0, 265);
            lbl_CockpitCategory.Name = "lbl_CockpitCategory";
            lbl_CockpitCategory.Size = new System.Drawing.Size(56, 19);
            lbl_CockpitCategory.TabIndex = 38;
            // 
            // ce_ShowBalancePercentagePerCostCenter
            // 
            ce_ShowBalancePercentagePerCostCenter.Location = new System.Drawing.Point(0, 520);
            ce_ShowBalancePercentagePerCostCenter.Name = "ce_ShowBalancePercentagePerCostCenter";
            ce_ShowBalancePercentagePerCostCenter.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            ce_ShowBalancePercentagePerCostCenter.Properties.Appearance.Options.UseFont = true;
            ce_ShowBalancePercentagePerCostCenter.Properties.Caption = "% column per cost center";
            ce_ShowBalancePercentagePerCostCenter.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            ce_ShowBalancePercentagePerCostCenter.Size = new System.Drawing.Size(250, 23);
            ce_ShowBalancePercentagePerCostCenter.TabIndex = 20;
            // 
            // ce_ShowTotalBalancePerAccount
            // 
            ce_ShowTotalBalancePerAccount.Location = new System.Drawing.Point(0, 471);
            ce_ShowTotalBalancePerAccount.Name = "ce_ShowTotalBalancePerAccount";
            ce_ShowTotalBalancePerAccount.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            ce_ShowTotalBalancePerAccount.Properties.Appearance.Options.UseFont = true;
            ce_ShowTotalBalancePerAccount.Properties.Caption = "Total balance per account";
            ce_ShowTotalBalancePerAccount.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            ce_ShowTotalBalancePerAccount.Size = new System.Drawing.Size(250, 23);
            ce_ShowTotalBalancePerAccount.TabIndex = 20;
            // 
            // ce_ShowCostCentersTotalBalance
            // 
            ce_ShowCostCentersTotalBalance.Location = new System.Drawing.Point(0, 495);
            ce_ShowCostCentersTotalBalance.Name = "ce_ShowCostCentersTotalBalance";
            ce_ShowCostCentersTotalBalance.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            ce_ShowCostCentersTotalBalance.Properties.Appearance.Options.UseFont = true;
            ce_ShowCostCentersTotalBalance.Properties.Caption = "Group total of cost centers";
            ce_ShowCostCentersTotalBalance.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            ce_ShowCostCentersTotalBalance.Size = new System.Drawing.Size(250, 23);
            ce_ShowCostCentersTotalBalance.TabIndex = 20;
            // 
            // ce_ShowCostCentersBalanceAssignedPercentage
            // 
            ce_ShowCostCentersBalanceAssignedPercentage.Location = new System.Drawing.Point(0, 544);
            ce_ShowCostCentersBalanceAssignedPercentage.Name = "ce_ShowCostCentersBalanceAssignedPercentage";
            ce_ShowCostCentersBalanceAssignedPercentage.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            ce_ShowCostCentersBalanceAssignedPercentage.Properties.Appearance.Options.UseFont = true;
            ce_ShowCostCentersBalanceAssignedPercentage.Properties.Caption = "% of balance assigned to cost centers";
            ce_ShowCostCentersBalanceAssignedPercentage.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            ce_ShowCostCentersBalanceAssignedPercentage.Size = new System.Drawing.Size(250, 23);
            ce_ShowCostCentersBalanceAssignedPercentage.TabIndex = 20;
            // 
            // lbl_AccountSelection
            // 
            resources.ApplyResources(lbl_AccountSelection, "lbl_AccountSelection");
            lbl_AccountSelection.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            lbl_AccountSelection.Appearance.Options.UseFont = true;
            lbl_AccountSelection.Location = new System.Drawing.Point(0, 608);
            lbl_AccountSelection.Margin = new Padding(0);
            lbl_AccountSelection.Name = "lbl_AccountSelection";
            lbl_AccountSelection.Size = new System.Drawing.Size(161, 28);
            lbl_AccountSelection.TabIndex = 20;
            // 
            // lbl_EditCockpit
            // 
            resources.ApplyResources(lbl_EditCockpit, "lbl_EditCockpit");
            lbl_EditCockpit.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            lbl_EditCockpit.Appearance.Options.UseFont = true;
            lbl_EditCockpit.Location = new System.Drawing.Point(0, 0);
            lbl_EditCockpit.Margin = new Padding(0);
            lbl_EditCockpit.Name = "lbl_EditCockpit";
            lbl_EditCockpit.Size = new System.Drawing.Size(105, 28);
            lbl_EditCockpit.TabIndex = 42;
            // 
            // lbl_SummaryColumn
            // 
            resources.ApplyResources(lbl_SummaryColumn, "lbl_SummaryColumn");
            lbl_SummaryColumn.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            lbl_SummaryColumn.Appearance.Options.UseFont = true;
            lbl_SummaryColumn.Location = new System.Drawing.Point(0, 430);
            lbl_SummaryColumn.Margin = new Padding(0);
            lbl_SummaryColumn.Name = "lbl_SummaryColumn";
            lbl_SummaryColumn.Size = new System.Drawing.Size(169, 28);
            lbl_SummaryColumn.TabIndex = 43;
            // 
            // lbl_CostCenterSelection
            // 
            resources.ApplyResources(lbl_CostCenterSelection, "lbl_CostCenterSelection");
            lbl_CostCenterSelection.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            lbl_CostCenterSelection.Appearance.Options.UseFont = true;
            lbl_CostCenterSelection.Location = new System.Drawing.Point(0, 678);
            lbl_CostCenterSelection.Margin = new Padding(0);
            lbl_CostCenterSelection.Name = "lbl_CostCenterSelection";
            lbl_CostCenterSelection.Size = new System.Drawing.Size(190, 28);
            lbl_CostCenterSelection.TabIndex = 44;
            // 
            // lbl_SelectedAccounts
            // 
            resources.ApplyResources(lbl_SelectedAccounts, "lbl_SelectedAccounts");
            lbl_SelectedAccounts.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            lbl_SelectedAccounts.Appearance.Options.UseFont = true;
            lbl_SelectedAccounts.Location = new System.Drawing.Point(0, 648);
            lbl_SelectedAccounts.Name = "lbl_SelectedAccounts";
            lbl_SelectedAccounts.Size = new System.Drawing.Size(129, 19);
            lbl_SelectedAccounts.TabIndex = 28;
            // 
            // lbl_SelectedCostCenters
            // 
            resources.ApplyResources(lbl_SelectedCostCenters, "lbl_SelectedAccounts");
            lbl_SelectedCostCenters.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            lbl_SelectedCostCenters.Appearance.Options.UseFont = true;
            lbl_SelectedCostCenters.Location = new System.Drawing.Point(0, 718);
            lbl_SelectedCostCenters.Name = "lbl_SelectedCostCenters";
            lbl_SelectedCostCenters.Size = new System.Drawing.Size(149, 19);
            lbl_SelectedCostCenters.TabIndex = 29;
            // 
            // btn_SelectedAccounts
            // 
            btn_SelectedAccounts.Appearance.BorderColor = System.Drawing.Color.Transparent;
            btn_SelectedAccounts.Appearance.Options.UseBorderColor = true;
            btn_SelectedAccounts.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btn_SelectedAccounts.ImageOptions.SvgImage = resources.GetObject("btn_SelectedAccounts.ImageOptions.SvgImage") as DevExpress.Utils.Svg.SvgImage;
            btn_SelectedAccounts.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            btn_SelectedAccounts.Location = new System.Drawing.Point(502, 643);
            btn_SelectedAccounts.Name = "btn_SelectedAccounts";
            btn_SelectedAccounts.Size = new System.Drawing.Size(32, 32);
            btn_SelectedAccounts.TabIndex = 30;
            // 
            // btn_LocalizeTitle
            // 
            btn_LocalizeTitle.Location = new System.Drawing.Point(503, 63);
            btn_LocalizeTitle.Name = "btn_LocalizeTitle";
            btn_LocalizeTitle.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            btn_LocalizeTitle.Size = new System.Drawing.Size(32, 32);
            btn_LocalizeTitle.TabIndex = 31;
            // 
            // btn_LocalizeSubTitle
            // 
            btn_LocalizeSubTitle.Location = new System.Drawing.Point(503, 140);
            btn_LocalizeSubTitle.Name = "btn_LocalizeSubTitle";
            btn_LocalizeSubTitle.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            btn_LocalizeSubTitle.Size = new System.Drawing.Size(32, 32);
            btn_LocalizeSubTitle.TabIndex = 32;
            // 
            // btn_LocalizeDescription
            // 
            btn_LocalizeDescription.Location = new System.Drawing.Point(503, 215);
            btn_LocalizeDescription.Name = "btn_LocalizeDescription";
            btn_LocalizeDescription.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            btn_LocalizeDescription.Size = new System.Drawing.Size(32, 32);
            btn_LocalizeDescription.TabIndex = 33;
            // 
            // ce_Deviation
            // 
            ce_Deviation.Location = new System.Drawing.Point(0, 569);
            ce_Deviation.Name = "ce_Deviation";
            ce_Deviation.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            ce_Deviation.Properties.Appearance.Options.UseFont = true;
            ce_Deviation.Properties.Caption = "Deviation";
            ce_Deviation.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            ce_Deviation.Size = new System.Drawing.Size(250, 23);
            ce_Deviation.TabIndex = 35;
            // 
            // btn_SelectedCostCenters
            // 
            btn_SelectedCostCenters.Appearance.BorderColor = System.Drawing.Color.Transparent;
            btn_SelectedCostCenters.Appearance.Options.UseBorderColor = true;
            btn_SelectedCostCenters.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btn_SelectedCostCenters.ImageOptions.SvgImage = resources.GetObject("btn_SelectedCostCenters.ImageOptions.SvgImage") as DevExpress.Utils.Svg.SvgImage;
            btn_SelectedCostCenters.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            btn_SelectedCostCenters.Location = new System.Drawing.Point(502, 705);
            btn_SelectedCostCenters.Name = "btn_SelectedCostCenters";
            btn_SelectedCostCenters.Size = new System.Drawing.Size(32, 32);
            btn_SelectedCostCenters.TabIndex = 30;
            // 
            // lookUpCategory
            // 
            lookUpCategory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lookUpCategory.Location = new System.Drawing.Point(0, 289);
            lookUpCategory.Name = "lookUpCategory";
            lookUpCategory.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F);
            lookUpCategory.Properties.Appearance.Options.UseFont = true;
            lookUpCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lookUpCategory.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name") });
            lookUpCategory.Properties.DisplayMember = "Name";
            lookUpCategory.Size = new System.Drawing.Size(537, 24);
            lookUpCategory.TabIndex = 3;
            // 
            // lbl_DataSource
            // 
            lbl_DataSource.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            lbl_DataSource.Appearance.Options.UseFont = true;
            lbl_DataSource.Location = new System.Drawing.Point(-2, 332);
            lbl_DataSource.Margin = new Padding(0);
            lbl_DataSource.Name = "lbl_DataSource";
            lbl_DataSource.Size = new System.Drawing.Size(107, 28);
            lbl_DataSource.TabIndex = 39;
            // 
            // lbl_ChartOfAccounts
            // 
            resources.ApplyResources(lbl_ChartOfAccounts, "lbl_ChartOfAccounts");
            lbl_ChartOfAccounts.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            lbl_ChartOfAccounts.Appearance.Options.UseFont = true;
            lbl_ChartOfAccounts.Location = new System.Drawing.Point(1, 366);
            lbl_ChartOfAccounts.Name = "lbl_ChartOfAccounts";
            lbl_ChartOfAccounts.Size = new System.Drawing.Size(108, 19);
            lbl_ChartOfAccounts.TabIndex = 40;
            // 
            // lookUpCoa
            // 
            lookUpCoa.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lookUpCoa.Location = new System.Drawing.Point(0, 391);
            lookUpCoa.Name = "lookUpCoa";
            lookUpCoa.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F);
            lookUpCoa.Properties.Appearance.Options.UseFont = true;
            lookUpCoa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lookUpCoa.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name") });
            lookUpCoa.Properties.DisplayMember = "Name";
            lookUpCoa.Size = new System.Drawing.Size(537, 24);
            lookUpCoa.TabIndex = 4;
            // 
            // controlContent
            // 
            controlContent.Appearance.BackColor = System.Drawing.Color.White;
            controlContent.Appearance.Options.UseBackColor = true;
            controlContent.AutoScroll = false;
            controlContent.Controls.Add(lbl_warning);
            controlContent.Controls.Add(lbl_required);
            controlContent.Controls.Add(lbl_ErrorText);
            controlContent.Controls.Add(lbl_EditCockpit);
            controlContent.Controls.Add(lbl_CockpitTitle);
            controlContent.Controls.Add(tb_Title);
            controlContent.Controls.Add(btn_LocalizeTitle);
            controlContent.Controls.Add(lbl_CockpitSubTitle);
            controlContent.Controls.Add(tb_SubTitle);
            controlContent.Controls.Add(btn_LocalizeSubTitle);
            controlContent.Controls.Add(lbl_CockpitDescription);
            controlContent.Controls.Add(tb_Description);
            controlContent.Controls.Add(btn_LocalizeDescription);
            controlContent.Controls.Add(lbl_CockpitCategory);
            controlContent.Controls.Add(lookUpCategory);
            controlContent.Controls.Add(lbl_DataSource);
            controlContent.Controls.Add(lbl_ChartOfAccounts);
            controlContent.Controls.Add(lookUpCoa);
            controlContent.Controls.Add(lbl_SummaryColumn);
            controlContent.Controls.Add(ce_ShowBalancePercentagePerCostCenter);
            controlContent.Controls.Add(ce_ShowTotalBalancePerAccount);
            controlContent.Controls.Add(ce_ShowCostCentersTotalBalance);
            controlContent.Controls.Add(ce_ShowCostCentersBalanceAssignedPercentage);
            controlContent.Controls.Add(ce_Deviation);
            controlContent.Controls.Add(lbl_AccountSelection);
            controlContent.Controls.Add(lbl_SelectedAccounts);
            controlContent.Controls.Add(btn_SelectedAccounts);
            controlContent.Controls.Add(lbl_CostCenterSelection);
            controlContent.Controls.Add(lbl_SelectedCostCenters);
            controlContent.Controls.Add(btn_SelectedCostCenters);
            controlContent.Location = new System.Drawing.Point(24, 89);
            controlContent.Margin = new Padding(0);
            controlContent.Name = "controlContent";
            controlContent.Size = new System.Drawing.Size(537, 740);
            controlContent.TabIndex = 26;
            // 
            // lbl_warning
            // 
            lbl_warning.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lbl_warning.Appearance.Options.UseFont = true;
            lbl_warning.ImageOptions.SvgImage = resources.GetObject("lbl_warning.ImageOptions.SvgImage") as DevExpress.Utils.Svg.SvgImage;
            lbl_warning.ImageOptions.SvgImageSize = new System.Drawing.Size(15, 15);
            lbl_warning.Location = new System.Drawing.Point(-1, 95);
            lbl_warning.Margin = new Padding(0);
            lbl_warning.Name = "lbl_warning";
            lbl_warning.Size = new System.Drawing.Size(15, 19);
            lbl_warning.TabIndex = 48;
            lbl_warning.Visible = false;
            // 
            // lbl_required
            // 
            lbl_required.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lbl_required.Appearance.Options.UseFont = true;
            lbl_required.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("lbl_required.ImageOptions.Image");
            lbl_required.ImageOptions.SvgImageSize = new System.Drawing.Size(10, 10);
            lbl_required.Location = new System.Drawing.Point(27, 37);
            lbl_required.Margin = new Padding(0);
            lbl_required.Name = "lbl_required";
            lbl_required.Size = new System.Drawing.Size(16, 19);
            lbl_required.TabIndex = 47;
            lbl_required.Visible = true;
            // 
            // lbl_ErrorText
            // 
            lbl_ErrorText.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F);
            lbl_ErrorText.Appearance.ForeColor = System.Drawing.Color.Red;
            lbl_ErrorText.Appearance.Options.UseFont = true;
            lbl_ErrorText.Appearance.Options.UseForeColor = true;
            lbl_ErrorText.LineColor = System.Drawing.Color.White;
            lbl_ErrorText.LineVisible = true;
            lbl_ErrorText.Location = new System.Drawing.Point(20, 95);
            lbl_ErrorText.Margin = new Padding(0);
            lbl_ErrorText.Name = "lbl_ErrorText";
            lbl_ErrorText.Size = new System.Drawing.Size(163, 17);
            lbl_ErrorText.TabIndex = 45;
            lbl_ErrorText.Text = resources.GetString("error text");
            lbl_ErrorText.Visible = false;
            // 
            // CostCenterCockpitSettingsView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelTop);
            Controls.Add(controlContent);
            Controls.Add(horizontalLine);
            Controls.Add(bottomPanel);
            Margin = new Padding(0);
            MinimumSize = new System.Drawing.Size(585, 900);
            Name = "CostCenterCockpitSettingsView";
            Padding = new Padding(24);
            Size = new System.Drawing.Size(585, 920);
            ((System.ComponentModel.ISupportInitialize)panelTop).EndInit();
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bottomPanel).EndInit();
            bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tb_SubTitle.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tb_Title.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tb_Description.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ce_ShowBalancePercentagePerCostCenter.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ce_ShowTotalBalancePerAccount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ce_ShowCostCentersTotalBalance.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ce_ShowCostCentersBalanceAssignedPercentage.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ce_Deviation.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lookUpCategory.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lookUpCoa.Properties).EndInit();
            controlContent.ResumeLayout(false);
            controlContent.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}

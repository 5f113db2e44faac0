namespace Obbenix.Fa.Client.Views.Common.Accounts
{
    partial class AccountSelectionView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl lbl_Subtitle;
        private DevExpress.XtraEditors.LabelControl lbl_Title;
        private DevExpress.XtraEditors.LabelControl lbl_Description;
        private DevExpress.XtraEditors.LabelControl lbl_CockpitCategory;
        private DevExpress.XtraEditors.DropDownButton dd_CockpitCategory;
        private DevExpress.XtraEditors.LabelControl lbl_DataSource;
        private DevExpress.XtraEditors.LabelControl lbl_ChartOfAccounts;
        private DevExpress.XtraEditors.LabelControl lbl_AccountArea;
        private DevExpress.XtraEditors.LabelControl lbl_AccountTitle;
        private DevExpress.XtraEditors.LabelControl lbl_SettingSubTitle;
        private ObbenixCloseButton btn_Close;
        private DevExpress.XtraEditors.LabelControl lbl_SettingTitle;
        private Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton btn_Ok;
        private Controls.ObbenixLookUpEdit lookUpEditCoa;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lbl_SelectedAccount;
        private Controls.CoaTreeList tl_Accounts;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlc_Name;
        private DevExpress.XtraEditors.SearchControl accountsSearchControl;
        private DevExpress.XtraGrid.GridControl gr_SelectedAccounts;
        public DevExpress.XtraGrid.Views.Grid.GridView gr_Accounts;
        private DevExpress.XtraGrid.Columns.GridColumn grColumn_CostCentersLabel;
        private Filter.CockpitHotOptionsControl categoryHotOptionsControl;
        private Filter.CockpitHotOptionsControl typeHotOptionsControl;
        private DevExpress.XtraEditors.LabelControl horizontalLine;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private System.Windows.Forms.Panel panelFilterCategory;
        private System.Windows.Forms.Panel panelFilterType;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountSelectionView));
            lbl_AccountTitle = new DevExpress.XtraEditors.LabelControl();
            lbl_SettingSubTitle = new DevExpress.XtraEditors.LabelControl();
            btn_Close = new ObbenixCloseButton();
            lbl_SettingTitle = new DevExpress.XtraEditors.LabelControl();
            btn_Ok = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
            lbl_SelectedAccount = new DevExpress.XtraEditors.LabelControl();
            tl_Accounts = new Obbenix.Fa.Client.Views.Common.Controls.CoaTreeList();
            tlc_Name = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            accountsSearchControl = new DevExpress.XtraEditors.SearchControl();
            gr_SelectedAccounts = new DevExpress.XtraGrid.GridControl();
            gr_Accounts = new DevExpress.XtraGrid.Views.Grid.GridView();
            grColumn_CostCentersLabel = new DevExpress.XtraGrid.Columns.GridColumn();
            categoryHotOptionsControl = new Filter.CockpitHotOptionsControl();
            typeHotOptionsControl = new Filter.CockpitHotOptionsControl();
            horizontalLine = new DevExpress.XtraEditors.LabelControl();
            panelBottom = new DevExpress.XtraEditors.PanelControl();
            panelTop = new DevExpress.XtraEditors.PanelControl();
            panelFilterCategory = new System.Windows.Forms.Panel();
            panelFilterType = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)tl_Accounts).BeginInit();
            ((System.ComponentModel.ISupportInitialize)accountsSearchControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gr_SelectedAccounts).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gr_Accounts).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelBottom).BeginInit();
            panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelTop).BeginInit();
            panelTop.SuspendLayout();
            panelFilterCategory.SuspendLayout();
            panelFilterType.SuspendLayout();
            SuspendLayout();
            // 
            // lbl_AccountTitle
            // 
            lbl_AccountTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_AccountTitle.Appearance.Font");
            lbl_AccountTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(lbl_AccountTitle, "lbl_AccountTitle");
            lbl_AccountTitle.Name = "lbl_AccountTitle";
            // 
            // lbl_SettingSubTitle
            // 
            lbl_SettingSubTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_SettingSubTitle.Appearance.Font");
            lbl_SettingSubTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(lbl_SettingSubTitle, "lbl_SettingSubTitle");
            lbl_SettingSubTitle.Name = "lbl_SettingSubTitle";
            // 
            // btn_Close
            // 
            resources.ApplyResources(btn_Close, "btn_Close");
            btn_Close.Name = "btn_Close";
            btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            // 
            // lbl_SettingTitle
            // 
            lbl_SettingTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_SettingTitle.Appearance.Font");
            lbl_SettingTitle.Appearance.Options.UseFont = true;
            lbl_SettingTitle.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lbl_SettingTitle, "lbl_SettingTitle");
            lbl_SettingTitle.Name = "lbl_SettingTitle";
            // 
            // btn_Ok
            // 
            resources.ApplyResources(btn_Ok, "btn_Ok");
            btn_Ok.Appearance.BackColor = Style.AppColors.BrandBackground.Color;
            btn_Ok.Appearance.Font = (System.Drawing.Font)resources.GetObject("btn_Ok.Appearance.Font");
            btn_Ok.Appearance.Options.UseBackColor = true;
            btn_Ok.Appearance.Options.UseFont = true;
            btn_Ok.Name = "btn_Ok";
            btn_Ok.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            // 
            // lbl_SelectedAccount
            // 
            lbl_SelectedAccount.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_SelectedAccount.Appearance.Font");
            lbl_SelectedAccount.Appearance.Options.UseFont = true;
            resources.ApplyResources(lbl_SelectedAccount, "lbl_SelectedAccount");
            lbl_SelectedAccount.Name = "lbl_SelectedAccount";
            // 
            // tl_Accounts
            // 
            resources.ApplyResources(tl_Accounts, "tl_Accounts");
            tl_Accounts.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            tl_Accounts.CheckBoxFieldName = "Selected";
            tl_Accounts.KeyFieldName = "Id";
            tl_Accounts.Name = "tl_Accounts";
            tl_Accounts.ParentFieldName = "ParentId";
            // 
            // tlc_Name
            // 
            tlc_Name.AllowIncrementalSearch = false;
            resources.ApplyResources(tlc_Name, "tlc_Name");
            tlc_Name.FieldName = "Label";
            tlc_Name.Name = "tlc_Name";
            // 
            // accountsSearchControl
            // 
            accountsSearchControl.Client = tl_Accounts;
            resources.ApplyResources(accountsSearchControl, "accountsSearchControl");
            accountsSearchControl.Name = "accountsSearchControl";
            accountsSearchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            accountsSearchControl.Properties.Client = tl_Accounts;
            // 
            // gr_SelectedAccounts
            // 
            resources.ApplyResources(gr_SelectedAccounts, "gr_SelectedAccounts");
            gr_SelectedAccounts.MainView = gr_Accounts;
            gr_SelectedAccounts.Name = "gr_SelectedAccounts";
            gr_SelectedAccounts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gr_Accounts });
            // 
            // gr_Accounts
            // 
            gr_Accounts.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gr_Accounts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { grColumn_CostCentersLabel });
            gr_Accounts.GridControl = gr_SelectedAccounts;
            gr_Accounts.Name = "gr_Accounts";
            gr_Accounts.OptionsCustomization.AllowGroup = false;
            gr_Accounts.OptionsDetail.EnableMasterViewMode = false;
            gr_Accounts.OptionsView.ShowColumnHeaders = false;
            gr_Accounts.OptionsView.ShowGroupPanel = false;
            gr_Accounts.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            gr_Accounts.OptionsView.ShowIndicator = false;
            gr_Accounts.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // grColumn_CostCentersLabel
            // 
            resources.ApplyResources(grColumn_CostCentersLabel, "grColumn_CostCentersLabel");
            grColumn_CostCentersLabel.FieldName = "Label";
            grColumn_CostCentersLabel.Name = "grColumn_CostCentersLabel";
            // 
            // categoryHotOptionsControl
            // 
            resources.ApplyResources(categoryHotOptionsControl, "categoryHotOptionsControl");
            categoryHotOptionsControl.Name = "categoryHotOptionsControl";
            // 
            // typeHotOptionsControl
            // 
            resources.ApplyResources(typeHotOptionsControl, "typeHotOptionsControl");
            typeHotOptionsControl.Name = "typeHotOptionsControl";
            // 
            // horizontalLine
            // 
            resources.ApplyResources(horizontalLine, "horizontalLine");
            horizontalLine.LineVisible = true;
            horizontalLine.Name = "horizontalLine";
            // 
            // panelBottom
            // 
            resources.ApplyResources(panelBottom, "panelBottom");
            panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelBottom.Controls.Add(btn_Ok);
            panelBottom.Name = "panelBottom";
            // 
            // panelTop
            // 
            panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelTop.Controls.Add(btn_Close);
            panelTop.Controls.Add(lbl_SettingTitle);
            panelTop.Controls.Add(lbl_SettingSubTitle);
            resources.ApplyResources(panelTop, "panelTop");
            panelTop.Name = "panelTop";
            // 
            // panelFilterCategory
            // 
            panelFilterCategory.Controls.Add(categoryHotOptionsControl);
            resources.ApplyResources(panelFilterCategory, "panelFilterCategory");
            panelFilterCategory.Name = "panelFilterCategory";
            // 
            // panelFilterType
            // 
            panelFilterType.Controls.Add(typeHotOptionsControl);
            resources.ApplyResources(panelFilterType, "panelFilterType");
            panelFilterType.Name = "panelFilterType";
            // 
            // AccountSelectionView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Font = (System.Drawing.Font)resources.GetObject("AccountSelectionView.Appearance.Font");
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gr_SelectedAccounts);
            Controls.Add(accountsSearchControl);
            Controls.Add(tl_Accounts);
            Controls.Add(lbl_SelectedAccount);
            Controls.Add(lbl_AccountTitle);
            Controls.Add(horizontalLine);
            Controls.Add(panelTop);
            Controls.Add(panelBottom);
            Controls.Add(panelFilterCategory);
            Controls.Add(panelFilterType);
            Name = "AccountSelectionView";
            ((System.ComponentModel.ISupportInitialize)tl_Accounts).EndInit();
            ((System.ComponentModel.ISupportInitialize)accountsSearchControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gr_SelectedAccounts).EndInit();
            ((System.ComponentModel.ISupportInitialize)gr_Accounts).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelBottom).EndInit();
            panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelTop).EndInit();
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            panelFilterCategory.ResumeLayout(false);
            panelFilterType.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}

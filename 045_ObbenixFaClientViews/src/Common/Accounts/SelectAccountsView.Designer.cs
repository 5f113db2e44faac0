using System.ComponentModel;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Filter;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Common.Accounts;

partial class SelectAccountsView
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
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectAccountsView));
        svgImageCollection = new DevExpress.Utils.SvgImageCollection(components);
        lbl_AccountTitle = new DevExpress.XtraEditors.LabelControl();
        lbl_SettingSubTitle = new DevExpress.XtraEditors.LabelControl();
        btn_Close = new ObbenixCloseButton();
        lbl_SettingTitle = new DevExpress.XtraEditors.LabelControl();
        btn_Ok = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
        lbl_SelectedAccount = new DevExpress.XtraEditors.LabelControl();
        tl_CockpitAccounts = new DevExpress.XtraTreeList.TreeList();
        tlc_Name = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        accountsSearchControl = new DevExpress.XtraEditors.SearchControl();
        gr_SelectedAccounts = new DevExpress.XtraGrid.GridControl();
        gr_Accounts = new DevExpress.XtraGrid.Views.Grid.GridView();
        grColumn_CostCentersLabel = new DevExpress.XtraGrid.Columns.GridColumn();
        cockpitHotOptionsControl = new CockpitHotOptionsControl();
        cockpitTypeHotOptionsControl = new CockpitHotOptionsControl();
        horizontalLine = new DevExpress.XtraEditors.LabelControl();
        panelBottom = new DevExpress.XtraEditors.PanelControl();
        panelTop = new DevExpress.XtraEditors.PanelControl();
        panelFilterCategory = new Panel();
        panelFilterType = new Panel();
        ((System.ComponentModel.ISupportInitialize)tl_CockpitAccounts).BeginInit();
        ((System.ComponentModel.ISupportInitialize)svgImageCollection).BeginInit();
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
        lbl_AccountTitle.Appearance.Font = new Font("Segoe UI Semibold", 20F, FontStyle.Bold, GraphicsUnit.Point);
        lbl_AccountTitle.Appearance.Options.UseFont = true;
        lbl_AccountTitle.Location = new Point(24, 89);
        lbl_AccountTitle.Margin = new Padding(0);
        lbl_AccountTitle.Name = "lbl_AccountTitle";
        lbl_AccountTitle.Size = new Size(83, 28);
        lbl_AccountTitle.TabIndex = 42;
        lbl_AccountTitle.Text = "Accounts";
        // 
        // lbl_SettingSubTitle
        // 
        lbl_SettingSubTitle.Appearance.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
        lbl_SettingSubTitle.Appearance.Options.UseFont = true;
        lbl_SettingSubTitle.Location = new Point(0, 32);
        lbl_SettingSubTitle.Margin = new Padding(0);
        lbl_SettingSubTitle.MinimumSize = new Size(0, 16);
        lbl_SettingSubTitle.Name = "lbl_SettingSubTitle";
        lbl_SettingSubTitle.Size = new Size(50, 16);
        lbl_SettingSubTitle.TabIndex = 25;
        lbl_SettingSubTitle.Text = "Accounts";
        // 
        // btn_Close
        // 
        btn_Close.Location = new Point(798, 0);
        btn_Close.Name = "btn_Close";
        btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        btn_Close.TabIndex = 24;
        // 
        // lbl_SettingTitle
        // 
        lbl_SettingTitle.Appearance.Font = new Font("Segoe UI Semibold", 24F, FontStyle.Bold, GraphicsUnit.Point, 0);
        lbl_SettingTitle.Appearance.Options.UseFont = true;
        lbl_SettingTitle.Appearance.Options.UseForeColor = true;
        lbl_SettingTitle.Location = new Point(0, 0);
        lbl_SettingTitle.Margin = new Padding(0);
        lbl_SettingTitle.Name = "lbl_SettingTitle";
        lbl_SettingTitle.Size = new Size(88, 32);
        lbl_SettingTitle.TabIndex = 0;
        lbl_SettingTitle.Text = "Settings";
        // 
        // btn_Ok
        // 
        btn_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btn_Ok.Appearance.BackColor = AppColors.BrandBackground.Color;
        btn_Ok.Appearance.Options.UseBackColor = true;
        btn_Ok.Location = new Point(0, 0);
        btn_Ok.Margin = new Padding(0);
        btn_Ok.Name = "btn_Ok";
        btn_Ok.Size = new Size(100, 32);
        btn_Ok.TabIndex = 0;
        btn_Ok.Text = "OK";
        btn_Ok.Click +=  btn_Ok_Click_1;
        // 
        // lbl_SelectedAccount
        // 
        lbl_SelectedAccount.Appearance.Font = new Font("Segoe UI Semibold", 20F, FontStyle.Bold, GraphicsUnit.Point);
        lbl_SelectedAccount.Appearance.Options.UseFont = true;
        lbl_SelectedAccount.Location = new Point(585, 89);
        lbl_SelectedAccount.Margin = new Padding(0);
        lbl_SelectedAccount.Name = "lbl_SelectedAccount";
        lbl_SelectedAccount.Size = new Size(163, 28);
        lbl_SelectedAccount.TabIndex = 34;
        lbl_SelectedAccount.Text = "Selected accounts";
       
        // 
        // tl_CockpitAccounts
        // 
        tl_CockpitAccounts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        tl_CockpitAccounts.Appearance.BandPanel.BackColor = Color.Transparent;
        tl_CockpitAccounts.Appearance.BandPanel.Options.UseBackColor = true;
        tl_CockpitAccounts.Appearance.Empty.BackColor = Color.Transparent;
        tl_CockpitAccounts.Appearance.Empty.Options.UseBackColor = true;
        tl_CockpitAccounts.Appearance.FocusedRow.BackColor = Color.Transparent;
        tl_CockpitAccounts.Appearance.FocusedRow.BorderColor = Color.Transparent;
        tl_CockpitAccounts.Appearance.FocusedRow.Options.UseBackColor = true;
        tl_CockpitAccounts.Appearance.FocusedRow.Options.UseBorderColor = true;
        tl_CockpitAccounts.Appearance.Row.BackColor = Color.Transparent;
        tl_CockpitAccounts.Appearance.Row.Options.UseBackColor = true;
        tl_CockpitAccounts.Appearance.SelectedRow.BackColor = Color.Transparent;
        tl_CockpitAccounts.Appearance.SelectedRow.BorderColor = Color.Transparent;
        tl_CockpitAccounts.Appearance.SelectedRow.ForeColor = Color.Transparent;
        tl_CockpitAccounts.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        tl_CockpitAccounts.Columns.AddRange(new[] { tlc_Name });
        tl_CockpitAccounts.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
        tl_CockpitAccounts.KeyFieldName = "Id";
        tl_CockpitAccounts.Location = new Point(24, 166);
        tl_CockpitAccounts.LookAndFeel.UseDefaultLookAndFeel = false;
        tl_CockpitAccounts.Margin = new Padding(0);
        tl_CockpitAccounts.Name = "tl_CockpitAccounts";
        tl_CockpitAccounts.OptionsBehavior.AutoSelectAllInEditor = false;
        tl_CockpitAccounts.OptionsBehavior.Editable = false;
        tl_CockpitAccounts.OptionsSelection.EnableAppearanceFocusedCell = false;
        tl_CockpitAccounts.OptionsSelection.EnableAppearanceHotTrackedRow = DevExpress.Utils.DefaultBoolean.False;
        tl_CockpitAccounts.OptionsSelection.InvertSelection = true;
        tl_CockpitAccounts.OptionsSelection.MultiSelect = true;
        tl_CockpitAccounts.OptionsSelection.UseIndicatorForSelection = true;
        tl_CockpitAccounts.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
        tl_CockpitAccounts.OptionsView.ShowColumns = false;
        tl_CockpitAccounts.OptionsView.ShowHierarchyIndentationLines = DevExpress.Utils.DefaultBoolean.False;
        tl_CockpitAccounts.OptionsView.ShowHorzLines = false;
        tl_CockpitAccounts.OptionsView.ShowIndicator = false;
        tl_CockpitAccounts.OptionsView.ShowVertLines = false;
        tl_CockpitAccounts.ParentFieldName = "ParentId";
        tl_CockpitAccounts.Size = new Size(537, 550);
        tl_CockpitAccounts.StateImageList = svgImageCollection;
        tl_CockpitAccounts.TabIndex = 30;
        // 
        // tlc_Name
        // 
        tlc_Name.AllowIncrementalSearch = false;
        tlc_Name.Caption = "Label";
        tlc_Name.FieldName = "Label";
        tlc_Name.Name = "tlc_Name";
        tlc_Name.Visible = true;
        tlc_Name.VisibleIndex = 0;
        // 
        // svgImageCollection
        // 
        svgImageCollection.Add("Group", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.Group"));
        svgImageCollection.Add("Counter", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.Counter"));
        svgImageCollection.Add("Account", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.Account"));
        svgImageCollection.Add("MirrorAcount", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.MirrorAcount"));
        svgImageCollection.Add("Result", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.Result"));
        // 
        // accountsSearchControl
        // 
        accountsSearchControl.Client = tl_CockpitAccounts;
        accountsSearchControl.Location = new Point(404, 120);
        accountsSearchControl.Margin = new Padding(0);
        accountsSearchControl.MinimumSize = new Size(157, 32);
        accountsSearchControl.Name = "accountsSearchControl";
        accountsSearchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
        accountsSearchControl.Properties.Client = tl_CockpitAccounts;
        accountsSearchControl.Size = new Size(157, 32);
        accountsSearchControl.TabIndex = 32;
        // 
        // gr_SelectedAccounts
        // 
        gr_SelectedAccounts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        gr_SelectedAccounts.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
        gr_SelectedAccounts.Location = new Point(585, 166);
        gr_SelectedAccounts.MainView = gr_Accounts;
        gr_SelectedAccounts.Margin = new Padding(0);
        gr_SelectedAccounts.Name = "gr_SelectedAccounts";
        gr_SelectedAccounts.Size = new Size(269, 550);
        gr_SelectedAccounts.TabIndex = 33;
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
        gr_Accounts.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
        gr_Accounts.OptionsView.ShowIndicator = false;
        gr_Accounts.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
        // 
        // grColumn_CostCentersLabel
        // 
        grColumn_CostCentersLabel.Caption = "Label";
        grColumn_CostCentersLabel.FieldName = "Label";
        grColumn_CostCentersLabel.Name = "grColumn_CostCentersLabel";
        grColumn_CostCentersLabel.Visible = true;
        grColumn_CostCentersLabel.VisibleIndex = 0;
        // 
        // cockpitHotOptionsControl
        // 
        cockpitHotOptionsControl.Dock = DockStyle.Fill;
        cockpitHotOptionsControl.Location = new Point(0, 0);
        cockpitHotOptionsControl.Margin = new Padding(0);
        cockpitHotOptionsControl.MinimumSize = new Size(0, 20);
        cockpitHotOptionsControl.Name = "cockpitHotOptionsControl";
        cockpitHotOptionsControl.Size = new Size(201, 34);
        cockpitHotOptionsControl.TabIndex = 14;
        // 
        // cockpitTypeHotOptionsControl
        // 
        cockpitTypeHotOptionsControl.Dock = DockStyle.Fill;
        cockpitTypeHotOptionsControl.Location = new Point(0, 0);
        cockpitTypeHotOptionsControl.Margin = new Padding(0);
        cockpitTypeHotOptionsControl.MinimumSize = new Size(0, 20);
        cockpitTypeHotOptionsControl.Name = "cockpitTypeHotOptionsControl";
        cockpitTypeHotOptionsControl.Size = new Size(165, 34);
        cockpitTypeHotOptionsControl.TabIndex = 14;
        // 
        // horizontalLine
        // 
        horizontalLine.Anchor = AnchorStyles.Bottom;
        horizontalLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        horizontalLine.LineVisible = true;
        horizontalLine.Location = new Point(24, 740);
        horizontalLine.Margin = new Padding(0);
        horizontalLine.Name = "horizontalLine";
        horizontalLine.Size = new Size(830, 12);
        horizontalLine.TabIndex = 18;
        // 
        // panelBottom
        // 
        panelBottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelBottom.Controls.Add(btn_Ok);
        panelBottom.Location = new Point(24, 754);
        panelBottom.Margin = new Padding(0);
        panelBottom.Name = "panelBottom";
        panelBottom.Size = new Size(830, 32);
        panelBottom.TabIndex = 24;
        // 
        // panelTop
        // 
        panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelTop.Controls.Add(btn_Close);
        panelTop.Controls.Add(lbl_SettingTitle);
        panelTop.Controls.Add(lbl_SettingSubTitle);
        panelTop.Location = new Point(24, 24);
        panelTop.Margin = new Padding(0);
        panelTop.Name = "panelTop";
        panelTop.Size = new Size(830, 65);
        panelTop.TabIndex = 30;
        // 
        // panelFilterCategory
        // 
        panelFilterCategory.Controls.Add(cockpitHotOptionsControl);
        panelFilterCategory.Location = new Point(24, 124);
        panelFilterCategory.Name = "panelFilterCategory";
        panelFilterCategory.Size = new Size(201, 34);
        panelFilterCategory.TabIndex = 20;
        // 
        // panelFilterType
        // 
        panelFilterType.Controls.Add(cockpitTypeHotOptionsControl);
        panelFilterType.Location = new Point(232, 124);
        panelFilterType.Name = "panelFilterType";
        panelFilterType.Size = new Size(165, 34);
        panelFilterType.TabIndex = 20;
        // 
        // SelectAccountsView
        // 
        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(gr_SelectedAccounts);
        Controls.Add(accountsSearchControl);
        Controls.Add(tl_CockpitAccounts);
        Controls.Add(lbl_SelectedAccount);
        Controls.Add(lbl_AccountTitle);
        Controls.Add(horizontalLine);
        Controls.Add(panelTop);
        Controls.Add(panelBottom);
        Controls.Add(panelFilterCategory);
        Controls.Add(panelFilterType);
        LookAndFeel.UseDefaultLookAndFeel = false;
        MinimumSize = new Size(878, 800);
        Name = "SelectAccountsView";
        Size = new Size(878, 800);

        ((System.ComponentModel.ISupportInitialize)tl_CockpitAccounts).EndInit();
        ((System.ComponentModel.ISupportInitialize)svgImageCollection).EndInit();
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

    private DevExpress.XtraTreeList.Columns.TreeListColumn tlc_Name;
    private DevExpress.XtraEditors.LabelControl horizontalLine;
    private CockpitHotOptionsControl cockpitHotOptionsControl;
    private CockpitHotOptionsControl cockpitTypeHotOptionsControl;
    private DevExpress.XtraEditors.LabelControl lbl_Subtitle;
    private DevExpress.XtraEditors.LabelControl lbl_Title;
    private DevExpress.XtraEditors.LabelControl lbl_Description;
    private DevExpress.XtraEditors.LabelControl lbl_CockpitCategory;
    private DevExpress.XtraEditors.DropDownButton dd_CockpitCategory;
    private DevExpress.XtraEditors.LabelControl lbl_DataSource;
    private DevExpress.XtraEditors.LabelControl lbl_ChartOfAccounts;
    private DevExpress.XtraEditors.LabelControl lbl_AccountArea;
    private DevExpress.XtraEditors.PanelControl panelBottom;
    private DevExpress.XtraEditors.LabelControl lbl_AccountTitle;
    private DevExpress.XtraEditors.LabelControl lbl_SettingSubTitle;
    private DevExpress.XtraTreeList.TreeList tl_CockpitAccounts;
    private Common.Controls.ObbenixLookUpEdit lookUpEditCoa;
    private DevExpress.Utils.SvgImageCollection svgImageCollection;
    private ObbenixCloseButton btn_Close;
    private DevExpress.XtraEditors.LabelControl lbl_SettingTitle;
    private Common.Controls.ObbenixSimpleButton btn_Ok;
    private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox;
    private DevExpress.XtraEditors.SearchControl accountsSearchControl;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.PanelControl panelTop;
    private DevExpress.XtraEditors.LabelControl lbl_SelectedAccount;
    private DevExpress.XtraGrid.GridControl gr_SelectedAccounts;
    private DevExpress.XtraGrid.Columns.GridColumn grColumn_CostCentersLabel;
    public  DevExpress.XtraGrid.Views.Grid.GridView gr_Accounts;
    private Panel panelFilterCategory;
    private Panel panelFilterType;
}

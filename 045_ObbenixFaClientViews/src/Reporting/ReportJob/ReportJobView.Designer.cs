namespace Obbenix.Fa.Client.Views.Reporting.ReportJob;

partial class ReportJobView
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged;
        }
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportJobView));
        DevExpress.Utils.ContextButton contextButton1 = new DevExpress.Utils.ContextButton();
        barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(components);
        barManager = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixBarManager(components);
        mainBar = new DevExpress.XtraBars.Bar();
        bt_AddReport = new DevExpress.XtraBars.BarButtonItem();
        bt_ReportJobProperties = new DevExpress.XtraBars.BarButtonItem();
        bt_preview = new DevExpress.XtraBars.BarButtonItem();
        bt_clear = new DevExpress.XtraBars.BarButtonItem();
        bt_delete = new DevExpress.XtraBars.BarButtonItem();
        standaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        bt_Duplicate = new DevExpress.XtraBars.BarButtonItem();
        bt_MoveUp = new DevExpress.XtraBars.BarButtonItem();
        bt_MoveDown = new DevExpress.XtraBars.BarButtonItem();
        bt_Properties = new DevExpress.XtraBars.BarButtonItem();
        tileControl = new Obbenix.Fa.Client.Views.Common.Controls.TileControlView();
        previewHost = new DevExpress.XtraBars.Navigation.NavigationFrame();
        popupMenu = new DevExpress.XtraBars.PopupMenu(components);
        _tileMoreMenu = new DevExpress.XtraBars.PopupMenu(components);
        linkAddReport = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixLinkLabel();
        labelAnyReports = new System.Windows.Forms.Label();
        panelSplitter = new System.Windows.Forms.Panel();
        panelSpaceTop = new System.Windows.Forms.Panel();
        panelTopTabs = new System.Windows.Forms.Panel();
        navViewControl = new Obbenix.Fa.Client.Views.Common.Navigation.NavigationTabsView();
        panelControlCompose = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixDefaultPanelControl();
        mainNavigationFrame = new DevExpress.XtraBars.Navigation.NavigationFrame();
        navPageCompose = new DevExpress.XtraBars.Navigation.NavigationPage();
        navPagePreview = new DevExpress.XtraBars.Navigation.NavigationPage();
        ((System.ComponentModel.ISupportInitialize)barAndDockingController1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
        ((System.ComponentModel.ISupportInitialize)tileControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)previewHost).BeginInit();
        ((System.ComponentModel.ISupportInitialize)popupMenu).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_tileMoreMenu).BeginInit();
        panelTopTabs.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panelControlCompose).BeginInit();
        panelControlCompose.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)mainNavigationFrame).BeginInit();
        mainNavigationFrame.SuspendLayout();
        navPageCompose.SuspendLayout();
        SuspendLayout();
        // 
        // barAndDockingController1
        // 
        barAndDockingController1.AppearancesBar.ItemsFont = new System.Drawing.Font("Segoe UI", 10F);
        // 
        // barManager
        // 
        barManager.AllowQuickCustomization = false;
        barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { mainBar });
        barManager.Controller = barAndDockingController1;
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.DockControls.Add(standaloneBarDockControl);
        barManager.Form = this;
        barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { bt_preview, bt_delete, bt_clear, bt_AddReport, bt_Duplicate, bt_MoveUp, bt_MoveDown, bt_Properties, bt_ReportJobProperties });
        barManager.MainMenu = mainBar;
        barManager.MaxItemId = 30;
        // 
        // mainBar
        // 
        mainBar.BarAppearance.Disabled.BackColor = System.Drawing.Color.White;
        mainBar.BarAppearance.Disabled.Options.UseBackColor = true;
        mainBar.BarAppearance.Normal.BackColor = System.Drawing.Color.White;
        mainBar.BarAppearance.Normal.Options.UseBackColor = true;
        mainBar.BarAppearance.Pressed.BackColor = System.Drawing.Color.White;
        mainBar.BarAppearance.Pressed.Options.UseBackColor = true;
        mainBar.BarName = "Main";
        mainBar.DockCol = 0;
        mainBar.DockRow = 0;
        mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
        mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(bt_AddReport),
            new DevExpress.XtraBars.LinkPersistInfo(bt_ReportJobProperties),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, bt_preview, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, bt_clear, "", false, true, false, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, bt_delete, "", false, true, false, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
        mainBar.OptionsBar.AllowQuickCustomization = false;
        mainBar.OptionsBar.DisableCustomization = true;
        mainBar.OptionsBar.DrawBorder = false;
        mainBar.OptionsBar.DrawDragBorder = false;
        mainBar.StandaloneBarDockControl = standaloneBarDockControl;
        mainBar.Text = "MainBar";
        // 
        // bt_AddReport
        // 
        bt_AddReport.Caption = "Add report";
        bt_AddReport.Id = 9;
        bt_AddReport.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("bt_AddReport.ImageOptions.SvgImage");
        bt_AddReport.Name = "bt_AddReport";
        bt_AddReport.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        // 
        // bt_ReportJobProperties
        // 
        bt_ReportJobProperties.Caption = "Properties";
        bt_ReportJobProperties.Id = 27;
        bt_ReportJobProperties.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("bt_ReportJobProperties.ImageOptions.SvgImage");
        bt_ReportJobProperties.Name = "bt_ReportJobProperties";
        bt_ReportJobProperties.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        // 
        // bt_preview
        // 
        bt_preview.Caption = "Generate job";
        bt_preview.Id = 8;
        bt_preview.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("bt_preview.ImageOptions.SvgImage");
        bt_preview.Name = "bt_preview";
        // 
        // bt_clear
        // 
        bt_clear.Caption = "Clear";
        bt_clear.Id = 8;
        bt_clear.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("bt_clear.ImageOptions.SvgImage");
        bt_clear.Name = "bt_clear";
        // 
        // bt_delete
        // 
        bt_delete.Caption = "Delete";
        bt_delete.Id = 2;
        bt_delete.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("bt_delete.ImageOptions.SvgImage");
        bt_delete.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
        bt_delete.Name = "bt_delete";
        // 
        // standaloneBarDockControl
        // 
        standaloneBarDockControl.Appearance.BackColor = System.Drawing.Color.White;
        standaloneBarDockControl.Appearance.BorderColor = System.Drawing.Color.White;
        standaloneBarDockControl.Appearance.Options.UseBackColor = true;
        standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
        standaloneBarDockControl.Border = DevExpress.XtraBars.BarDockControlBorder.Bottom;
        standaloneBarDockControl.CausesValidation = false;
        standaloneBarDockControl.Dock = System.Windows.Forms.DockStyle.Top;
        standaloneBarDockControl.Location = new System.Drawing.Point(0, 0);
        standaloneBarDockControl.Manager = barManager;
        standaloneBarDockControl.Margin = new System.Windows.Forms.Padding(0);
        standaloneBarDockControl.MinimumSize = new System.Drawing.Size(0, 30);
        standaloneBarDockControl.Name = "standaloneBarDockControl";
        standaloneBarDockControl.Size = new System.Drawing.Size(1098, 35);
        standaloneBarDockControl.Text = "standaloneBarDockControl";
        // 
        // barDockControlTop
        // 
        barDockControlTop.Appearance.BackColor = System.Drawing.Color.White;
        barDockControlTop.Appearance.BorderColor = System.Drawing.Color.White;
        barDockControlTop.Appearance.Options.UseBackColor = true;
        barDockControlTop.Appearance.Options.UseBorderColor = true;
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        barDockControlTop.Location = new System.Drawing.Point(0, 0);
        barDockControlTop.Manager = barManager;
        barDockControlTop.Size = new System.Drawing.Size(1098, 0);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        barDockControlBottom.Location = new System.Drawing.Point(0, 793);
        barDockControlBottom.Manager = barManager;
        barDockControlBottom.Size = new System.Drawing.Size(1098, 0);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        barDockControlLeft.Location = new System.Drawing.Point(0, 0);
        barDockControlLeft.Manager = barManager;
        barDockControlLeft.Size = new System.Drawing.Size(0, 793);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        barDockControlRight.Location = new System.Drawing.Point(1098, 0);
        barDockControlRight.Manager = barManager;
        barDockControlRight.Size = new System.Drawing.Size(0, 793);
        // 
        // bt_Duplicate
        // 
        bt_Duplicate.Caption = "Duplicate";
        bt_Duplicate.Id = 19;
        bt_Duplicate.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("bt_Duplicate.ImageOptions.SvgImage");
        bt_Duplicate.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D);
        bt_Duplicate.Name = "bt_Duplicate";
        bt_Duplicate.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        // 
        // bt_MoveUp
        // 
        bt_MoveUp.Caption = "Move up";
        bt_MoveUp.Id = 21;
        bt_MoveUp.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("bt_MoveUp.ImageOptions.SvgImage");
        bt_MoveUp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Up);
        bt_MoveUp.Name = "bt_MoveUp";
        bt_MoveUp.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        // 
        // bt_MoveDown
        // 
        bt_MoveDown.Caption = "Move down";
        bt_MoveDown.Id = 22;
        bt_MoveDown.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("bt_MoveDown.ImageOptions.SvgImage");
        bt_MoveDown.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Down);
        bt_MoveDown.Name = "bt_MoveDown";
        bt_MoveDown.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        // 
        // bt_Properties
        // 
        bt_Properties.Caption = "Properties";
        bt_Properties.Id = 23;
        bt_Properties.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("bt_Properties.ImageOptions.SvgImage");
        bt_Properties.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Enter);
        bt_Properties.Name = "bt_Properties";
        bt_Properties.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
        // 
        // tileControl
        // 
        contextButton1.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Top;
        contextButton1.AlignmentOptions.Position = DevExpress.Utils.ContextItemPosition.Far;
        contextButton1.Id = new System.Guid("4e083b10-fdaf-42ba-8a7b-eb6748b6fe2b");
        contextButton1.ImageOptionsCollection.ItemNormal.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("resource.SvgImage");
        contextButton1.ImageOptionsCollection.ItemNormal.SvgImageSize = new System.Drawing.Size(16, 16);
        contextButton1.Name = "cbtn_Trash";
        tileControl.ContextButtons.Add(contextButton1);
        tileControl.DisplayMode = Obbenix.Fa.Client.Views.Common.Controls.TileDisplayMode.ClickableButtons;
        tileControl.Dock = System.Windows.Forms.DockStyle.Left;
        tileControl.Location = new System.Drawing.Point(0, 51);
        tileControl.Margin = new System.Windows.Forms.Padding(0);
        tileControl.Name = "tileControl";
        tileControl.ShowSearchControl = false;
        tileControl.Size = new System.Drawing.Size(323, 690);
        tileControl.TabIndex = 0;
        // 
        // previewHost
        // 
        previewHost.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.False;
        previewHost.Appearance.BackColor = System.Drawing.Color.White;
        previewHost.Appearance.Options.UseBackColor = true;
        previewHost.Dock = System.Windows.Forms.DockStyle.Fill;
        previewHost.Location = new System.Drawing.Point(335, 51);
        previewHost.Name = "previewHost";
        previewHost.Size = new System.Drawing.Size(763, 690);
        previewHost.TabIndex = 101;
        // 
        // popupMenu
        // 
        popupMenu.Manager = barManager;
        popupMenu.Name = "popupMenu";
        // 
        // _tileMoreMenu
        // 
        _tileMoreMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(bt_Duplicate),
            new DevExpress.XtraBars.LinkPersistInfo(bt_Properties),
            new DevExpress.XtraBars.LinkPersistInfo(bt_MoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(bt_MoveDown),
            new DevExpress.XtraBars.LinkPersistInfo(bt_delete, true) });
        _tileMoreMenu.Manager = barManager;
        _tileMoreMenu.Name = "_tileMoreMenu";
        // 
        // linkAddReport
        // 
        linkAddReport.ActiveLinkColor = System.Drawing.Color.FromArgb(15, 84, 140);
        linkAddReport.AutoSize = true;
        linkAddReport.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        linkAddReport.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
        linkAddReport.LinkColor = System.Drawing.Color.FromArgb(17, 94, 163);
        linkAddReport.Location = new System.Drawing.Point(97, 355);
        linkAddReport.Name = "linkAddReport";
        linkAddReport.Size = new System.Drawing.Size(129, 19);
        linkAddReport.TabIndex = 0;
        linkAddReport.TabStop = true;
        linkAddReport.Text = "Open report gallery";
        linkAddReport.VisitedLinkColor = System.Drawing.Color.FromArgb(12, 59, 94);
        // 
        // labelAnyReports
        // 
        labelAnyReports.AutoSize = true;
        labelAnyReports.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        labelAnyReports.Location = new System.Drawing.Point(31, 334);
        labelAnyReports.Name = "labelAnyReports";
        labelAnyReports.Size = new System.Drawing.Size(259, 21);
        labelAnyReports.TabIndex = 107;
        labelAnyReports.Text = "You don't have any reports here yet.";
        // 
        // panelSplitter
        // 
        panelSplitter.Dock = System.Windows.Forms.DockStyle.Left;
        panelSplitter.Location = new System.Drawing.Point(323, 51);
        panelSplitter.Name = "panelSplitter";
        panelSplitter.Size = new System.Drawing.Size(12, 690);
        panelSplitter.TabIndex = 0;
        // 
        // panelSpaceTop
        // 
        panelSpaceTop.Dock = System.Windows.Forms.DockStyle.Top;
        panelSpaceTop.Location = new System.Drawing.Point(0, 35);
        panelSpaceTop.Name = "panelSpaceTop";
        panelSpaceTop.Size = new System.Drawing.Size(1098, 16);
        panelSpaceTop.TabIndex = 0;
        // 
        // panelTopTabs
        // 
        panelTopTabs.Controls.Add(navViewControl);
        panelTopTabs.Dock = System.Windows.Forms.DockStyle.Top;
        panelTopTabs.Location = new System.Drawing.Point(0, 0);
        panelTopTabs.Margin = new System.Windows.Forms.Padding(0);
        panelTopTabs.Name = "panelTopTabs";
        panelTopTabs.Size = new System.Drawing.Size(1098, 52);
        panelTopTabs.TabIndex = 0;
        // 
        // navViewControl
        // 
        navViewControl.Appearance.BackColor = System.Drawing.Color.White;
        navViewControl.Appearance.Options.UseBackColor = true;
        navViewControl.Dock = System.Windows.Forms.DockStyle.Top;
        navViewControl.Location = new System.Drawing.Point(0, 0);
        navViewControl.Margin = new System.Windows.Forms.Padding(0);
        navViewControl.Name = "navViewControl";
        navViewControl.Size = new System.Drawing.Size(1098, 44);
        navViewControl.TabIndex = 5;
        // 
        // panelControlCompose
        // 
        panelControlCompose.AutoSize = true;
        panelControlCompose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        panelControlCompose.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelControlCompose.Controls.Add(linkAddReport);
        panelControlCompose.Controls.Add(labelAnyReports);
        panelControlCompose.Controls.Add(previewHost);
        panelControlCompose.Controls.Add(panelSplitter);
        panelControlCompose.Controls.Add(tileControl);
        panelControlCompose.Controls.Add(panelSpaceTop);
        panelControlCompose.Controls.Add(standaloneBarDockControl);
        panelControlCompose.Dock = System.Windows.Forms.DockStyle.Fill;
        panelControlCompose.Location = new System.Drawing.Point(0, 0);
        panelControlCompose.Margin = new System.Windows.Forms.Padding(0);
        panelControlCompose.Name = "panelControlCompose";
        panelControlCompose.Size = new System.Drawing.Size(1098, 741);
        panelControlCompose.TabIndex = 113;
        // 
        // mainNavigationFrame
        // 
        mainNavigationFrame.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.False;
        mainNavigationFrame.Appearance.BackColor = System.Drawing.Color.White;
        mainNavigationFrame.Appearance.Options.UseBackColor = true;
        mainNavigationFrame.Controls.Add(navPageCompose);
        mainNavigationFrame.Controls.Add(navPagePreview);
        mainNavigationFrame.Dock = System.Windows.Forms.DockStyle.Fill;
        mainNavigationFrame.Location = new System.Drawing.Point(0, 52);
        mainNavigationFrame.Name = "mainNavigationFrame";
        mainNavigationFrame.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] { navPageCompose, navPagePreview });
        mainNavigationFrame.SelectedPage = navPageCompose;
        mainNavigationFrame.Size = new System.Drawing.Size(1098, 741);
        mainNavigationFrame.TabIndex = 118;
        mainNavigationFrame.Text = "navigationFrame1";
        // 
        // navPageCompose
        // 
        navPageCompose.Appearance.BackColor = System.Drawing.Color.White;
        navPageCompose.Appearance.Options.UseBackColor = true;
        navPageCompose.Caption = "navPageCompose";
        navPageCompose.Controls.Add(panelControlCompose);
        navPageCompose.Name = "navPageCompose";
        navPageCompose.Size = new System.Drawing.Size(1098, 741);
        // 
        // navPagePreview
        // 
        navPagePreview.Appearance.BackColor = System.Drawing.Color.White;
        navPagePreview.Appearance.Options.UseBackColor = true;
        navPagePreview.Caption = "navPagePreview";
        navPagePreview.Name = "navPagePreview";
        navPagePreview.Size = new System.Drawing.Size(1098, 741);
        // 
        // ReportJobView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(mainNavigationFrame);
        Controls.Add(panelTopTabs);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "ReportJobView";
        Padding = new System.Windows.Forms.Padding(0, 0, 24, 0);
        Size = new System.Drawing.Size(1122, 793);
        ((System.ComponentModel.ISupportInitialize)barAndDockingController1).EndInit();
        ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
        ((System.ComponentModel.ISupportInitialize)tileControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)previewHost).EndInit();
        ((System.ComponentModel.ISupportInitialize)popupMenu).EndInit();
        ((System.ComponentModel.ISupportInitialize)_tileMoreMenu).EndInit();
        panelTopTabs.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)panelControlCompose).EndInit();
        panelControlCompose.ResumeLayout(false);
        panelControlCompose.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)mainNavigationFrame).EndInit();
        mainNavigationFrame.ResumeLayout(false);
        navPageCompose.ResumeLayout(false);
        navPageCompose.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private Obbenix.Fa.Client.Views.Common.Controls.TileControlView tileControl;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixBarManager barManager;
    private DevExpress.XtraBars.BarButtonItem bt_preview;
    private DevExpress.XtraBars.BarButtonItem bt_delete;
    private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem bt_clear;
    private DevExpress.XtraBars.BarButtonItem bt_AddReport;
    private DevExpress.XtraBars.PopupMenu popupMenu;
    private DevExpress.XtraBars.Navigation.NavigationFrame previewHost;
    private DevExpress.XtraBars.PopupMenu _tileMoreMenu;
    private DevExpress.XtraBars.BarButtonItem bt_Duplicate;
    private DevExpress.XtraBars.BarButtonItem bt_MoveUp;
    private DevExpress.XtraBars.BarButtonItem bt_MoveDown;
    private DevExpress.XtraBars.BarButtonItem bt_Properties;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixLinkLabel linkAddReport;
    private System.Windows.Forms.Label labelAnyReports;
    private DevExpress.XtraBars.BarButtonItem bt_ReportJobProperties;
    private System.Windows.Forms.Panel panelSplitter;
    private System.Windows.Forms.Panel panelSpaceTop;
    private System.Windows.Forms.Panel panelTopTabs;
    protected Obbenix.Fa.Client.Views.Common.Navigation.NavigationTabsView navViewControl;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixDefaultPanelControl panelControlCompose;
    private DevExpress.XtraBars.Navigation.NavigationFrame mainNavigationFrame;
    private DevExpress.XtraBars.Navigation.NavigationPage navPageCompose;
    private DevExpress.XtraBars.Navigation.NavigationPage navPagePreview;
    private DevExpress.XtraBars.Bar mainBar;
    private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
}

using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Properties;

namespace Obbenix.Fa.Client.Views.Vats;

partial class VatReportListView
{
    private System.ComponentModel.IContainer components = null;

    private DevExpress.XtraBars.Bar mainBar;
    private ObbenixBarManager barManager;
    private DevExpress.XtraBars.BarButtonItem btn_Back;
    private System.Windows.Forms.Panel panelHeader;
    private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
    private DevExpress.XtraBars.PopupMenu popupTileMoreMenu;
    private CustomScrollableControl scrollPanel;
    private VatReportTileControlView vatReportTileControlView;
    private LinksTileControl linksTileControl;
    private BarButtonItem barButtonItemLock;
    private BarButtonItem barButtonItemUnlock;
    private BarButtonItem barButtonItemDelete;
    private BarButtonItem barButtonItemCompoundTransaction;
    private BarButtonItem barButtonItemPayableInvoice;
    private BarSubItem barSubItemCreateTransaction;
    private BarButtonItem btn_Settings;
    private BarStaticItem springItem;
    private BarButtonItem btn_Save;
    private BarButtonItem btn_Print;
    private BarButtonItem btn_Export;
    private BarButtonItem btn_PopOut;
    private BarButtonItem barButtonItemExport;

    /// <summary>
    ///  Clean up any resources being used.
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

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VatReportListView));
        this.vatReportTileControlView = new Obbenix.Fa.Client.Views.Common.Controls.VatReportTileControlView();
        this.popupTileMoreMenu = new DevExpress.XtraBars.PopupMenu(this.components);
        this.barButtonItemLock = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItemUnlock = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItemExport = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItemCreateTransaction = new DevExpress.XtraBars.BarSubItem();
        this.barButtonItemPayableInvoice = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItemCompoundTransaction = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
        this.barManager = new ObbenixBarManager(this.components);
        this.mainBar = new DevExpress.XtraBars.Bar();
        this.btn_Settings = new DevExpress.XtraBars.BarButtonItem();
        this.springItem = new DevExpress.XtraBars.BarStaticItem();
        this.btn_Save = new DevExpress.XtraBars.BarButtonItem();
        this.btn_Print = new DevExpress.XtraBars.BarButtonItem();
        this.btn_Export = new DevExpress.XtraBars.BarButtonItem();
        this.btn_PopOut = new DevExpress.XtraBars.BarButtonItem();
        this.standaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
        this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.btn_Back = new DevExpress.XtraBars.BarButtonItem();
        this.scrollPanel = new Obbenix.Fa.Client.Views.Common.Controls.CustomScrollableControl();
        this.linksTileControl = new Obbenix.Fa.Client.Views.Vats.LinksTileControl();
        this.panelHeader = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.vatReportTileControlView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.popupTileMoreMenu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
        this.scrollPanel.SuspendLayout();
        this.panelHeader.SuspendLayout();
        this.SuspendLayout();
        // 
        // vatReportTileControlView
        // 
        resources.ApplyResources(this.vatReportTileControlView, "vatReportTileControlView");
        this.vatReportTileControlView.Name = "vatReportTileControlView";
        // 
        // popupTileMoreMenu
        // 
        this.popupTileMoreMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLock),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUnlock),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemCreateTransaction),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete)});
        this.popupTileMoreMenu.Manager = this.barManager;
        this.popupTileMoreMenu.Name = "popupTileMoreMenu";
        // 
        // barButtonItemLock
        // 
        resources.ApplyResources(this.barButtonItemLock, "barButtonItemLock");
        this.barButtonItemLock.Id = 4;
        this.barButtonItemLock.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemLock.ImageOptions.SvgImage")));
        this.barButtonItemLock.Name = "barButtonItemLock";
        // 
        // barButtonItemUnlock
        // 
        resources.ApplyResources(this.barButtonItemUnlock, "barButtonItemUnlock");
        this.barButtonItemUnlock.Id = 5;
        this.barButtonItemUnlock.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemUnlock.ImageOptions.SvgImage")));
        this.barButtonItemUnlock.Name = "barButtonItemUnlock";
        // 
        // barButtonItemExport
        // 
        resources.ApplyResources(this.barButtonItemExport, "barButtonItemExport");
        this.barButtonItemExport.Id = 6;
        this.barButtonItemExport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemExport.ImageOptions.SvgImage")));
        this.barButtonItemExport.Name = "barButtonItemExport";
        // 
        // barSubItemCreateTransaction
        // 
        resources.ApplyResources(this.barSubItemCreateTransaction, "barSubItemCreateTransaction");
        this.barSubItemCreateTransaction.Id = 7;
        this.barSubItemCreateTransaction.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPayableInvoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCompoundTransaction)});
        this.barSubItemCreateTransaction.Name = "barSubItemCreateTransaction";
        // 
        // barButtonItemPayableInvoice
        // 
        resources.ApplyResources(this.barButtonItemPayableInvoice, "barButtonItemPayableInvoice");
        this.barButtonItemPayableInvoice.Id = 8;
        this.barButtonItemPayableInvoice.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemPayableInvoice.ImageOptions.SvgImage")));
        this.barButtonItemPayableInvoice.Name = "barButtonItemPayableInvoice";
        // 
        // barButtonItemCompoundTransaction
        // 
        resources.ApplyResources(this.barButtonItemCompoundTransaction, "barButtonItemCompoundTransaction");
        this.barButtonItemCompoundTransaction.Id = 9;
        this.barButtonItemCompoundTransaction.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemCompoundTransaction.ImageOptions.SvgImage")));
        this.barButtonItemCompoundTransaction.Name = "barButtonItemCompoundTransaction";
        // 
        // barButtonItemDelete
        // 
        resources.ApplyResources(this.barButtonItemDelete, "barButtonItemDelete");
        this.barButtonItemDelete.Id = 4;
        this.barButtonItemDelete.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemDelete.ImageOptions.SvgImage")));
        this.barButtonItemDelete.Name = "barButtonItemDelete";
        // 
        // barManager
        // 
        this.barManager.AllowCustomization = false;
        this.barManager.AllowQuickCustomization = false;
        this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar});
        this.barManager.Controller = this.barAndDockingController1;
        this.barManager.DockControls.Add(this.standaloneBarDockControl);
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.Form = this;
        this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btn_Back,
            this.barButtonItemLock,
            this.barButtonItemUnlock,
            this.barButtonItemExport,
            this.barSubItemCreateTransaction,
            this.barButtonItemDelete,
            this.barButtonItemPayableInvoice,
            this.barButtonItemCompoundTransaction,
            this.btn_Settings,
            this.springItem,
            this.btn_Save,
            this.btn_Print,
            this.btn_Export,
            this.btn_PopOut});
        this.barManager.MaxItemId = 10;
        this.barManager.ShowCloseButton = true;
        // 
        // mainBar
        // 
        this.mainBar.BarAppearance.Normal.BackColor = System.Drawing.Color.White;
        this.mainBar.BarAppearance.Normal.BorderColor = System.Drawing.Color.White;
        this.mainBar.BarAppearance.Normal.Options.UseBackColor = true;
        this.mainBar.BarAppearance.Normal.Options.UseBorderColor = true;
        this.mainBar.BarName = "Main menu";
        this.mainBar.DockCol = 0;
        this.mainBar.DockRow = 0;
        this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
        this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btn_Settings, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.springItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn_Save),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn_Print),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn_Export),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btn_PopOut, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
        this.mainBar.OptionsBar.DrawBorder = false;
        this.mainBar.OptionsBar.DrawDragBorder = false;
        this.mainBar.OptionsBar.MinHeight = 32;
        this.mainBar.StandaloneBarDockControl = this.standaloneBarDockControl;
        resources.ApplyResources(this.mainBar, "mainBar");
        // 
        // btn_Settings
        // 
        resources.ApplyResources(this.btn_Settings, "btn_Settings");
        this.btn_Settings.Id = 4;
        this.btn_Settings.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Settings.ImageOptions.SvgImage")));
        this.btn_Settings.Name = "btn_Settings";
        // 
        // springItem
        // 
        this.springItem.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
        this.springItem.Id = 5;
        this.springItem.Name = "springItem";
        // 
        // btn_Save
        // 
        this.btn_Save.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
        resources.ApplyResources(this.btn_Save, "btn_Save");
        this.btn_Save.Id = 6;
        this.btn_Save.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Save.ImageOptions.SvgImage")));
        this.btn_Save.Name = "btn_Save";
        // 
        // btn_Print
        // 
        resources.ApplyResources(this.btn_Print, "btn_Print");
        this.btn_Print.Id = 7;
        this.btn_Print.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Print.ImageOptions.SvgImage")));
        this.btn_Print.Name = "btn_Print";
        // 
        // btn_Export
        // 
        this.btn_Export.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
        resources.ApplyResources(this.btn_Export, "btn_Export");
        this.btn_Export.Id = 8;
        this.btn_Export.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Export.ImageOptions.SvgImage")));
        this.btn_Export.Name = "btn_Export";
        // 
        // btn_PopOut
        // 
        resources.ApplyResources(this.btn_PopOut, "btn_PopOut");
        this.btn_PopOut.Id = 9;
        this.btn_PopOut.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_PopOut.ImageOptions.SvgImage")));
        this.btn_PopOut.Name = "btn_PopOut";
        // 
        // standaloneBarDockControl
        // 
        this.standaloneBarDockControl.Appearance.BackColor = System.Drawing.Color.White;
        this.standaloneBarDockControl.Appearance.BorderColor = System.Drawing.Color.White;
        this.standaloneBarDockControl.Appearance.Options.UseBackColor = true;
        this.standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
        this.standaloneBarDockControl.Border = DevExpress.XtraBars.BarDockControlBorder.Bottom;
        this.standaloneBarDockControl.CausesValidation = false;
        resources.ApplyResources(this.standaloneBarDockControl, "standaloneBarDockControl");
        this.standaloneBarDockControl.Manager = this.barManager;
        this.standaloneBarDockControl.Name = "standaloneBarDockControl";
        // 
        // barAndDockingController1
        // 
        this.barAndDockingController1.AppearancesBar.ItemsFont = new System.Drawing.Font("Segoe UI", 10.5F);
        this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
        this.barDockControlTop.Manager = this.barManager;
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
        this.barDockControlBottom.Manager = this.barManager;
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
        this.barDockControlLeft.Manager = this.barManager;
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
        this.barDockControlRight.Manager = this.barManager;
        // 
        // btn_Back
        // 
        this.btn_Back.Id = 1;
        this.btn_Back.Name = "btn_Back";
        // 
        // scrollPanel
        // 
        this.scrollPanel.AlwaysScrollActiveControlIntoView = false;
        this.scrollPanel.Controls.Add(this.linksTileControl);
        this.scrollPanel.Controls.Add(this.vatReportTileControlView);
        resources.ApplyResources(this.scrollPanel, "scrollPanel");
        this.scrollPanel.Name = "scrollPanel";
        // 
        // linksTileControl
        // 
        this.linksTileControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("linksTileControl.Appearance.Font")));
        this.linksTileControl.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.linksTileControl, "linksTileControl");
        this.linksTileControl.Name = "linksTileControl";
        // 
        // panelHeader
        // 
        this.panelHeader.BackColor = System.Drawing.Color.White;
        this.panelHeader.Controls.Add(this.standaloneBarDockControl);
        resources.ApplyResources(this.panelHeader, "panelHeader");
        this.panelHeader.Name = "panelHeader";
        // 
        // VatReportListView
        // 
        this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("VatReportListView.Appearance.Font")));
        this.Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.scrollPanel);
        this.Controls.Add(this.panelHeader);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlTop);
        this.Name = "VatReportListView";
        ((System.ComponentModel.ISupportInitialize)(this.vatReportTileControlView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.popupTileMoreMenu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
        this.scrollPanel.ResumeLayout(false);
        this.panelHeader.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}

namespace Obbenix.Fa.Client.Views.Vats;

partial class VatControlView
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged;

        if (disposing && (components != null))
            components.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VatControlView));
        this.vatGridControl = new Obbenix.Fa.Client.Views.Vats.Controls.VatGridControl();
        this.panelPills = new System.Windows.Forms.Panel();
        this.pillsControl = new Obbenix.Fa.Client.Views.Common.Controls.PillsControl();
        this.panelHeader = new System.Windows.Forms.Panel();
        this.standaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
        this.barManager = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixBarManager(this.components);
        this.mainBar = new DevExpress.XtraBars.Bar();
        this.btn_PostLockChanges = new DevExpress.XtraBars.BarButtonItem();
        this.btn_Settings = new DevExpress.XtraBars.BarButtonItem();
        this.springItem = new DevExpress.XtraBars.BarStaticItem();
        this.btn_Save = new DevExpress.XtraBars.BarButtonItem();
        this.btn_Print = new DevExpress.XtraBars.BarButtonItem();
        this.btn_Export = new DevExpress.XtraBars.BarButtonItem();
        this.btn_PopOut = new DevExpress.XtraBars.BarButtonItem();
        this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.btn_Back = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItemLock = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItemUnlock = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItemExport = new DevExpress.XtraBars.BarButtonItem();
        this.barSubItemCreateTransaction = new DevExpress.XtraBars.BarSubItem();
        this.barButtonItemPayableInvoice = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItemCompoundTransaction = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
        this.panelPills.SuspendLayout();
        this.panelHeader.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
        this.SuspendLayout();
        // 
        // vatGridControl
        // 
        this.vatGridControl.AccountFont = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.vatGridControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.vatGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.vatGridControl.ErrorBackColor = System.Drawing.Color.FromArgb(255, 230, 230);
        this.vatGridControl.FinishMainGroupHeaderFont = new System.Drawing.Font("Segoe UI Semibold", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.vatGridControl.GridDefaultFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.vatGridControl.GroupBackColor = System.Drawing.Color.White;
        this.vatGridControl.GroupBorderColor = System.Drawing.Color.Gray;
        this.vatGridControl.GroupBorderWidth = 1;
        this.vatGridControl.GroupCategoryHeaderFont = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.vatGridControl.GroupForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
        this.vatGridControl.GroupHeaderFont = new System.Drawing.Font("Segoe UI Semibold", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.vatGridControl.HoveredGroupRowBackColor = System.Drawing.Color.FromArgb(245, 245, 245);
        this.vatGridControl.HoveredRowBackColor = System.Drawing.Color.FromArgb(245, 245, 245);
        this.vatGridControl.Location = new System.Drawing.Point(0, 77);
        this.vatGridControl.Margin = new System.Windows.Forms.Padding(0);
        this.vatGridControl.Name = "vatGridControl";
        this.vatGridControl.NormalBackColor = System.Drawing.Color.White;
        this.vatGridControl.NormalForeColor = System.Drawing.Color.Black;
        this.vatGridControl.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
        this.vatGridControl.RowHeight = 40;
        this.vatGridControl.SelectedRowBackColor = System.Drawing.Color.FromArgb(51, 153, 255);
        this.vatGridControl.SelectedRowForeColor = System.Drawing.Color.White;
        this.vatGridControl.ShowBookedColumn = true;
        this.vatGridControl.ShowDifferenceColumn = true;
        this.vatGridControl.Size = new System.Drawing.Size(857, 443);
        this.vatGridControl.SubGroupBackColor = System.Drawing.Color.White;
        this.vatGridControl.SubGroupForeColor = System.Drawing.Color.Black;
        this.vatGridControl.TabIndex = 0;
        this.vatGridControl.VatBackColor = System.Drawing.Color.FromArgb(245, 245, 245);
        this.vatGridControl.VatFont = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.vatGridControl.VatForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.vatGridControl.WarningBackColor = System.Drawing.Color.FromArgb(255, 255, 230);
        // 
        // panelPills
        // 
        this.panelPills.Controls.Add(this.pillsControl);
        this.panelPills.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelPills.Location = new System.Drawing.Point(0, 37);
        this.panelPills.Margin = new System.Windows.Forms.Padding(0);
        this.panelPills.Name = "panelPills";
        this.panelPills.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
        this.panelPills.Size = new System.Drawing.Size(857, 40);
        this.panelPills.TabIndex = 1;
        // 
        // pillsControl
        // 
        this.pillsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.pillsControl.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
        this.pillsControl.Appearance.Options.UseBackColor = true;
        this.pillsControl.Appearance.Options.UseFont = true;
        this.pillsControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pillsControl.Focusable = true;
        this.pillsControl.IsSmall = false;
        this.pillsControl.Location = new System.Drawing.Point(0, 16);
        this.pillsControl.Margin = new System.Windows.Forms.Padding(0);
        this.pillsControl.MaxRowCount = -1;
        this.pillsControl.Name = "pillsControl";
        this.pillsControl.SelectedPillId = null;
        this.pillsControl.SingleScrollPanel = true;
        this.pillsControl.Size = new System.Drawing.Size(857, 24);
        this.pillsControl.TabIndex = 0;
        this.pillsControl.WrapPills = false;
        // 
        // panelHeader
        // 
        this.panelHeader.BackColor = System.Drawing.Color.White;
        this.panelHeader.Controls.Add(this.standaloneBarDockControl);
        this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelHeader.Location = new System.Drawing.Point(0, 0);
        this.panelHeader.Name = "panelHeader";
        this.panelHeader.Padding = new System.Windows.Forms.Padding(0, 0, 24, 0);
        this.panelHeader.Size = new System.Drawing.Size(857, 37);
        this.panelHeader.TabIndex = 6;
        // 
        // standaloneBarDockControl
        // 
        this.standaloneBarDockControl.Appearance.BackColor = System.Drawing.Color.White;
        this.standaloneBarDockControl.Appearance.BorderColor = System.Drawing.Color.Gray;
        this.standaloneBarDockControl.Appearance.Options.UseBackColor = true;
        this.standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
        this.standaloneBarDockControl.Border = DevExpress.XtraBars.BarDockControlBorder.Bottom;
        this.standaloneBarDockControl.CausesValidation = false;
        this.standaloneBarDockControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.standaloneBarDockControl.Location = new System.Drawing.Point(0, 0);
        this.standaloneBarDockControl.Manager = this.barManager;
        this.standaloneBarDockControl.Name = "standaloneBarDockControl";
        this.standaloneBarDockControl.Size = new System.Drawing.Size(833, 37);
        // 
        // barManager
        // 
        this.barManager.AllowCustomization = false;
        this.barManager.AllowQuickCustomization = false;
        this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
        this.mainBar});
        this.barManager.Controller = this.barAndDockingController;
        this.barManager.DockControls.Add(this.standaloneBarDockControl);
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.Form = this;
        this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
        this.btn_Back,
        this.btn_Export,
        this.btn_PostLockChanges,
        this.btn_PopOut,
        this.btn_Save,
        this.btn_Print,
        this.btn_Settings,
        this.springItem});
        this.barManager.MaxItemId = 11;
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
        new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btn_PostLockChanges, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
        new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btn_Settings, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
        new DevExpress.XtraBars.LinkPersistInfo(this.springItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.btn_Save),
        new DevExpress.XtraBars.LinkPersistInfo(this.btn_Print),
        new DevExpress.XtraBars.LinkPersistInfo(this.btn_Export),
        new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btn_PopOut, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
        this.mainBar.OptionsBar.DrawBorder = false;
        this.mainBar.OptionsBar.DrawDragBorder = false;
        this.mainBar.OptionsBar.MinHeight = 32;
        this.mainBar.StandaloneBarDockControl = this.standaloneBarDockControl;
        this.mainBar.Text = "Main menu";
        // 
        // btn_PostLockChanges
        // 
        this.btn_PostLockChanges.Caption = "Post-lock changes";
        this.btn_PostLockChanges.Id = 10;
        this.btn_PostLockChanges.Name = "btn_PostLockChanges";
        // 
        // btn_Settings
        // 
        this.btn_Settings.Caption = "Settings";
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
        this.btn_Save.Caption = "Save as";
        this.btn_Save.Id = 6;
        this.btn_Save.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Save.ImageOptions.SvgImage")));
        this.btn_Save.Name = "btn_Save";
        // 
        // btn_Print
        // 
        this.btn_Print.Caption = "Print";
        this.btn_Print.Id = 7;
        this.btn_Print.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Print.ImageOptions.SvgImage")));
        this.btn_Print.Name = "btn_Print";
        // 
        // btn_Export
        // 
        this.btn_Export.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
        this.btn_Export.Caption = "Export";
        this.btn_Export.Id = 8;
        this.btn_Export.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Export.ImageOptions.SvgImage")));
        this.btn_Export.Name = "btn_Export";
        // 
        // btn_PopOut
        // 
        this.btn_PopOut.Caption = "Pop-out";
        this.btn_PopOut.Id = 9;
        this.btn_PopOut.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_PopOut.ImageOptions.SvgImage")));
        this.btn_PopOut.Name = "btn_PopOut";
        // 
        // barAndDockingController
        // 
        this.barAndDockingController.AppearancesBar.ItemsFont = new System.Drawing.Font("Segoe UI", 10.5F);
        this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControlTop.Location = new System.Drawing.Point(0, 520);
        this.barDockControlTop.Manager = this.barManager;
        this.barDockControlTop.Size = new System.Drawing.Size(857, 0);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControlBottom.Location = new System.Drawing.Point(0, 0);
        this.barDockControlBottom.Manager = this.barManager;
        this.barDockControlBottom.Size = new System.Drawing.Size(0, 520);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControlLeft.Location = new System.Drawing.Point(857, 0);
        this.barDockControlLeft.Manager = this.barManager;
        this.barDockControlLeft.Size = new System.Drawing.Size(0, 520);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Location = new System.Drawing.Point(0, 0);
        this.barDockControlRight.Manager = this.barManager;
        this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
        // 
        // btn_Back
        // 
        this.btn_Back.Id = 1;
        this.btn_Back.Name = "btn_Back";
        // 
        // barButtonItemLock
        // 
        this.barButtonItemLock.Caption = "Lock";
        this.barButtonItemLock.Id = 4;
        this.barButtonItemLock.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemLock.ImageOptions.SvgImage")));
        this.barButtonItemLock.Name = "barButtonItemLock";
        // 
        // barButtonItemUnlock
        // 
        this.barButtonItemUnlock.Caption = "Unlock";
        this.barButtonItemUnlock.Id = 5;
        this.barButtonItemUnlock.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemUnlock.ImageOptions.SvgImage")));
        this.barButtonItemUnlock.Name = "barButtonItemUnlock";
        // 
        // barButtonItemExport
        // 
        this.barButtonItemExport.Caption = "Export VAT XML";
        this.barButtonItemExport.Id = 6;
        this.barButtonItemExport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemExport.ImageOptions.SvgImage")));
        this.barButtonItemExport.Name = "barButtonItemExport";
        // 
        // barSubItemCreateTransaction
        // 
        this.barSubItemCreateTransaction.Caption = "Create transaction";
        this.barSubItemCreateTransaction.Id = 7;
        this.barSubItemCreateTransaction.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPayableInvoice),
        new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCompoundTransaction)});
        this.barSubItemCreateTransaction.Name = "barSubItemCreateTransaction";
        // 
        // barButtonItemPayableInvoice
        // 
        this.barButtonItemPayableInvoice.Caption = "Payable invoice";
        this.barButtonItemPayableInvoice.Id = 8;
        this.barButtonItemPayableInvoice.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemPayableInvoice.ImageOptions.SvgImage")));
        this.barButtonItemPayableInvoice.Name = "barButtonItemPayableInvoice";
        // 
        // barButtonItemCompoundTransaction
        // 
        this.barButtonItemCompoundTransaction.Caption = "Compound transaction";
        this.barButtonItemCompoundTransaction.Id = 9;
        this.barButtonItemCompoundTransaction.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemCompoundTransaction.ImageOptions.SvgImage")));
        this.barButtonItemCompoundTransaction.Name = "barButtonItemCompoundTransaction";
        // 
        // barButtonItemDelete
        // 
        this.barButtonItemDelete.Caption = "Delete transaction";
        this.barButtonItemDelete.Id = 4;
        this.barButtonItemDelete.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemDelete.ImageOptions.SvgImage")));
        this.barButtonItemDelete.Name = "barButtonItemDelete";
        // 
        // VatControlView
        // 
        this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.Appearance.Options.UseFont = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.vatGridControl);
        this.Controls.Add(this.panelPills);
        this.Controls.Add(this.panelHeader);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlTop);
        this.Name = "VatControlView";
        this.Size = new System.Drawing.Size(857, 520);
        this.panelPills.ResumeLayout(false);
        this.panelHeader.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private Obbenix.Fa.Client.Views.Vats.Controls.VatGridControl vatGridControl;
    private System.Windows.Forms.Panel panelPills;
    private Obbenix.Fa.Client.Views.Common.Controls.PillsControl pillsControl;
    private System.Windows.Forms.Panel panelHeader;
    private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl;
    private DevExpress.XtraBars.Bar mainBar;
    private DevExpress.XtraBars.BarButtonItem btn_PostLockChanges;
    private DevExpress.XtraBars.BarButtonItem btn_Settings;
    private DevExpress.XtraBars.BarStaticItem springItem;
    private DevExpress.XtraBars.BarButtonItem btn_Save;
    private DevExpress.XtraBars.BarButtonItem btn_Print;
    private DevExpress.XtraBars.BarButtonItem btn_Export;
    private DevExpress.XtraBars.BarButtonItem btn_PopOut;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem btn_Back;
    private DevExpress.XtraBars.BarButtonItem barButtonItemLock;
    private DevExpress.XtraBars.BarButtonItem barButtonItemUnlock;
    private DevExpress.XtraBars.BarButtonItem barButtonItemExport;
    private DevExpress.XtraBars.BarSubItem barSubItemCreateTransaction;
    private DevExpress.XtraBars.BarButtonItem barButtonItemPayableInvoice;
    private DevExpress.XtraBars.BarButtonItem barButtonItemCompoundTransaction;
    private DevExpress.XtraBars.BarButtonItem barButtonItemDelete;
    private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixBarManager barManager;
}

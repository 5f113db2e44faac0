/*
 * Lets the user choose an export format (CSV or XLSX) and a row set (Selected or Filtered), then
 * confirm or close through commands on the view model. The constructor builds the layout, fixes
 * the minimum width, and outside the designer registers OnWhenActivated. On each activation, both
 * combo box texts are bound two ways to the view model, and the OK and close buttons are bound to
 * its commands. Every binding is disposed when the view deactivates.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ReactiveUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Cockpit.Settings;

public class BalanceExportView : XtraUserControl, IViewFor<BalanceExportViewModel>
{
    private IContainer? components = null;

    /// <summary>
    /// The ViewModel corresponding to this View
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BalanceExportViewModel? ViewModel { get; set; }
    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = value as BalanceExportViewModel;
    }

    private BarManager barManager;
    private LabelControl lbl_Description;
    private LabelControl lbl_Title;
    private LabelControl labelControl1;
    private LabelControl lbl_Name;
    private SimpleButton closeButton;
    private LabelControl lbl_Export;
    private BarButtonItem btnZoomIn;
    private BarButtonItem btnZoomOut;
    private CheckedComboBoxEdit checkedComboBoxEdit1;
    private ComboBoxEdit tb_Title;
    private ComboBoxEdit tb_Selection;
    private ObbenixSimpleButton btn_Ok;
    private LabelControl lbl_Settings;
    private LabelControl labelControl3;
    private PanelControl bottomPanel;
    private LabelControl horizontalLine;
    /// <summary>
    /// Unlike the other controls, this field is reachable from derived classes and from the same
    /// assembly.
    /// </summary>
    protected internal ComboBoxEdit tb_Format;
    private SimpleButton btn_Close;

    public BalanceExportView()
    {
        InitializeComponent();
        // The width set by InitializeComponent (570 at design scale) becomes the minimum width. A
        // minimum height of 0 leaves the height free to shrink.
        this.MinimumSize = new(this.Width,0);

        if (this.IsInDesignMode())
            return;

        this.WhenActivated(OnWhenActivated);
    }

    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        // The bindings below need a view model, so activating without one throws.
        ArgumentNullException.ThrowIfNull(ViewModel);
        // Each binding is two-way: editing the combo text updates Selection, and changing
        // Selection updates the text. Disposing with the activation scope keeps repeated
        // activations from stacking duplicate bindings.
        this.Bind(ViewModel, x => x.Selection, x => x.tb_Selection.Text)
            .DisposeWith(disposables);
        this.Bind(ViewModel, x => x.Format, x => x.tb_Format.Text)
            .DisposeWith(disposables);
        // BindCommand runs the command on click, and ReactiveUI also ties the button's enabled
        // state to the command's ability to execute.
        btn_Close.BindCommand(ViewModel.CloseCommand)
            .DisposeWith(disposables);
        btn_Ok.BindCommand(ViewModel.OkCommand)
            .DisposeWith(disposables);
    }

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalanceExportView));
        this.lbl_Description = new DevExpress.XtraEditors.LabelControl();
        this.btnZoomIn = new DevExpress.XtraBars.BarButtonItem();
        this.btnZoomOut = new DevExpress.XtraBars.BarButtonItem();
        this.checkedComboBoxEdit1 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
        this.lbl_Title = new DevExpress.XtraEditors.LabelControl();
        this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
        this.lbl_Name = new DevExpress.XtraEditors.LabelControl();
        this.lbl_Export = new DevExpress.XtraEditors.LabelControl();
        this.btn_Ok = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
        this.lbl_Settings = new DevExpress.XtraEditors.LabelControl();
        this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
        this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
        this.horizontalLine = new DevExpress.XtraEditors.LabelControl();
        this.tb_Format = new DevExpress.XtraEditors.ComboBoxEdit();
        this.tb_Selection = new DevExpress.XtraEditors.ComboBoxEdit();
        this.btn_Close = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEdit1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
        this.bottomPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tb_Format.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tb_Selection.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // lbl_Description
        // 
        resources.ApplyResources(this.lbl_Description, "lbl_Description");
        this.lbl_Description.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
        this.lbl_Description.Appearance.Options.UseFont = true;
        this.lbl_Description.Location = new System.Drawing.Point(24, 181);
        this.lbl_Description.Name = "lbl_Description";
        this.lbl_Description.Size = new System.Drawing.Size(54, 19);
        this.lbl_Description.TabIndex = 16;
        // 
        // btnZoomIn
        // 
        this.btnZoomIn.Name = "btnZoomIn";
        // 
        // btnZoomOut
        // 
        this.btnZoomOut.Name = "btnZoomOut";
        // 
        // checkedComboBoxEdit1
        // 
        this.checkedComboBoxEdit1.EditValue = "One; 2; True";
        this.checkedComboBoxEdit1.Location = new System.Drawing.Point(50, 250);
        this.checkedComboBoxEdit1.Name = "checkedComboBoxEdit1";
        this.checkedComboBoxEdit1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("One", "Item with string value", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(2, "Item with integer value", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(true, "Item with boolean value", System.Windows.Forms.CheckState.Checked)});
        this.checkedComboBoxEdit1.Properties.SeparatorChar = ';';
        this.checkedComboBoxEdit1.Size = new System.Drawing.Size(25, 20);
        this.checkedComboBoxEdit1.TabIndex = 0;
        // 
        // lbl_Title
        // 
        resources.ApplyResources(this.lbl_Title, "lbl_Title");
        this.lbl_Title.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
        this.lbl_Title.Appearance.Options.UseFont = true;
        this.lbl_Title.Location = new System.Drawing.Point(24, 108);
        this.lbl_Title.Name = "lbl_Title";
        this.lbl_Title.Size = new System.Drawing.Size(44, 19);
        this.lbl_Title.TabIndex = 14;
        // 
        // labelControl1
        // 
        this.labelControl1.Location = new System.Drawing.Point(0, 0);
        this.labelControl1.Name = "labelControl1";
        this.labelControl1.Size = new System.Drawing.Size(0, 13);
        this.labelControl1.TabIndex = 18;
        // 
        // lbl_Name
        // 
        this.lbl_Name.Location = new System.Drawing.Point(0, 0);
        this.lbl_Name.Name = "lbl_Name";
        this.lbl_Name.Size = new System.Drawing.Size(0, 13);
        this.lbl_Name.TabIndex = 19;
        // 
        // lbl_Export
        // 
        resources.ApplyResources(this.lbl_Export, "lbl_Export");
        this.lbl_Export.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.lbl_Export.Appearance.Options.UseFont = true;
        this.lbl_Export.Location = new System.Drawing.Point(24, 56);
        this.lbl_Export.Name = "lbl_Export";
        this.lbl_Export.Size = new System.Drawing.Size(34, 15);
        this.lbl_Export.TabIndex = 10;
        // 
        // btn_Ok
        // 
        this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btn_Ok.Appearance.BackColor = Obbenix.Fa.Client.Views.Common.Style.AppColors.BrandBackground.Color;
        this.btn_Ok.Appearance.Options.UseBackColor = true;
        this.btn_Ok.Location = new System.Drawing.Point(3, 2);
        this.btn_Ok.Name = "btn_Ok";
        this.btn_Ok.Size = new System.Drawing.Size(100, 32);
        this.btn_Ok.TabIndex = 27;
        this.btn_Ok.Text = "OK";
        // 
        // lbl_Settings
        // 
        this.lbl_Settings.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbl_Settings.Appearance.Options.UseFont = true;
        this.lbl_Settings.Location = new System.Drawing.Point(24, 24);
        this.lbl_Settings.Name = "lbl_Settings";
        this.lbl_Settings.Size = new System.Drawing.Size(88, 32);
        this.lbl_Settings.TabIndex = 30;
        this.lbl_Settings.Text = "Settings";
        // 
        // labelControl3
        // 
        this.labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        this.labelControl3.LineVisible = true;
        this.labelControl3.Location = new System.Drawing.Point(18, 77);
        this.labelControl3.Name = "labelControl3";
        this.labelControl3.Size = new System.Drawing.Size(522, 12);
        this.labelControl3.TabIndex = 33;
        // 
        // bottomPanel
        // 
        this.bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.bottomPanel.Controls.Add(this.btn_Ok);
        this.bottomPanel.Location = new System.Drawing.Point(24, 533);
        this.bottomPanel.Margin = new System.Windows.Forms.Padding(0);
        this.bottomPanel.Name = "bottomPanel";
        this.bottomPanel.Size = new System.Drawing.Size(522, 35);
        this.bottomPanel.TabIndex = 34;
        // 
        // horizontalLine
        // 
        this.horizontalLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.horizontalLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.horizontalLine.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        this.horizontalLine.LineVisible = true;
        this.horizontalLine.Location = new System.Drawing.Point(24, 514);
        this.horizontalLine.Name = "horizontalLine";
        this.horizontalLine.Size = new System.Drawing.Size(522, 12);
        this.horizontalLine.TabIndex = 35;
        // 
        // tb_Format
        // 
        this.tb_Format.Location = new System.Drawing.Point(24, 133);
        this.tb_Format.Name = "tb_Format";
        this.tb_Format.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.tb_Format.Properties.Appearance.Options.UseFont = true;
        this.tb_Format.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.tb_Format.Properties.Items.AddRange(new object[] {
            "CSV",
            "XLSX"});
        this.tb_Format.Properties.Sorted = true;
        this.tb_Format.Size = new System.Drawing.Size(522, 22);
        this.tb_Format.TabIndex = 36;
        // 
        // tb_Selection
        // 
        this.tb_Selection.Location = new System.Drawing.Point(24, 205);
        this.tb_Selection.Name = "tb_Selection";
        this.tb_Selection.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.tb_Selection.Properties.Appearance.Options.UseFont = true;
        this.tb_Selection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.tb_Selection.Properties.Items.AddRange(new object[] {
            "Selected",
            "Filtered"});
        this.tb_Selection.Size = new System.Drawing.Size(522, 22);
        this.tb_Selection.TabIndex = 37;
        // 
        // btn_Close
        // 
        this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btn_Close.Appearance.BorderColor = System.Drawing.Color.Transparent;
        this.btn_Close.Appearance.Options.UseBorderColor = true;
        this.btn_Close.Appearance.Options.UseTextOptions = true;
        this.btn_Close.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.btn_Close.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        this.btn_Close.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.btn_Close.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Close.ImageOptions.SvgImage")));
        this.btn_Close.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        this.btn_Close.Location = new System.Drawing.Point(508, 30);
        this.btn_Close.Margin = new System.Windows.Forms.Padding(0);
        this.btn_Close.Name = "btn_Close";
        this.btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        this.btn_Close.Size = new System.Drawing.Size(32, 32);
        this.btn_Close.TabIndex = 38;
        // 
        // BalanceExportView
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.btn_Close);
        this.Controls.Add(this.tb_Selection);
        this.Controls.Add(this.tb_Format);
        this.Controls.Add(this.horizontalLine);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.labelControl3);
        this.Controls.Add(this.lbl_Description);
        this.Controls.Add(this.lbl_Title);
        this.Controls.Add(this.labelControl1);
        this.Controls.Add(this.lbl_Name);
        this.Controls.Add(this.lbl_Settings);
        this.Controls.Add(this.lbl_Export);
        this.Location = new System.Drawing.Point(100, 0);
        this.Name = "BalanceExportView";
        this.Size = new System.Drawing.Size(570, 593);
        ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEdit1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
        this.bottomPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.tb_Format.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tb_Selection.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}

using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Cockpit;

partial class CostCenterPeriodHotOptionsView
{
    private System.ComponentModel.IContainer components = null;

    private Obbenix.Fa.Client.Views.Common.Controls.PillsControl pillsControl;
    private DevExpress.XtraEditors.LabelControl labelPresets;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFY;
    private DevExpress.XtraEditors.DateEdit dateTo;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.DateEdit dateFrom;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.LabelControl horizontalLine;
    private Common.Controls.ObbenixSimpleButton btnOK;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.LabelControl labelFrom;
    private DevExpress.XtraEditors.LabelControl labelTo;
    private DevExpress.XtraEditors.PanelControl panelBottom;
    private DevExpress.XtraEditors.PanelControl panelTop;
    private DevExpress.XtraEditors.LabelControl labelCostCenterOptions;
    private DevExpress.XtraEditors.SimpleButton btnClose;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPrevFY;
    private DevExpress.XtraEditors.LabelControl labelPrevFrom;
    private DevExpress.XtraEditors.DateEdit datePrevFrom;
    private DevExpress.XtraEditors.LabelControl labelPrevUntil;
    private DevExpress.XtraEditors.DateEdit datePrevUntil;
    private DevExpress.XtraEditors.LabelControl labelCurrentYesr;
    private DevExpress.XtraEditors.LabelControl labelPrevYear;

    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }
    
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCenterPeriodHotOptionsView));
        pillsControl = new PillsControl();
        labelPresets = new DevExpress.XtraEditors.LabelControl();
        tableLayoutPanelFY = new System.Windows.Forms.TableLayoutPanel();
        labelFrom = new DevExpress.XtraEditors.LabelControl();
        dateFrom = new DevExpress.XtraEditors.DateEdit();
        labelTo = new DevExpress.XtraEditors.LabelControl();
        dateTo = new DevExpress.XtraEditors.DateEdit();
        horizontalLine = new DevExpress.XtraEditors.LabelControl();
        btnOK = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
        panelBottom = new DevExpress.XtraEditors.PanelControl();
        panelTop = new DevExpress.XtraEditors.PanelControl();
        btnClose = new DevExpress.XtraEditors.SimpleButton();
        labelCostCenterOptions = new DevExpress.XtraEditors.LabelControl();
        tableLayoutPanelPrevFY = new System.Windows.Forms.TableLayoutPanel();
        labelPrevFrom = new DevExpress.XtraEditors.LabelControl();
        datePrevFrom = new DevExpress.XtraEditors.DateEdit();
        labelPrevUntil = new DevExpress.XtraEditors.LabelControl();
        datePrevUntil = new DevExpress.XtraEditors.DateEdit();
        labelCurrentYesr = new DevExpress.XtraEditors.LabelControl();
        labelPrevYear = new DevExpress.XtraEditors.LabelControl();
        tableLayoutPanelFY.SuspendLayout();
        ((ISupportInitialize)dateFrom.Properties).BeginInit();
        ((ISupportInitialize)dateFrom.Properties.CalendarTimeProperties).BeginInit();
        ((ISupportInitialize)dateTo.Properties).BeginInit();
        ((ISupportInitialize)dateTo.Properties.CalendarTimeProperties).BeginInit();
        ((ISupportInitialize)panelBottom).BeginInit();
        panelBottom.SuspendLayout();
        ((ISupportInitialize)panelTop).BeginInit();
        panelTop.SuspendLayout();
        ((ISupportInitialize)datePrevFrom.Properties).BeginInit();
        ((ISupportInitialize)datePrevFrom.Properties.CalendarTimeProperties).BeginInit();
        ((ISupportInitialize)datePrevUntil.Properties).BeginInit();
        ((ISupportInitialize)datePrevUntil.Properties.CalendarTimeProperties).BeginInit();
        SuspendLayout();
        // 
        // pillsControl
        // 
        pillsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
        pillsControl.Appearance.Options.UseFont = true;
        pillsControl.Dock = System.Windows.Forms.DockStyle.Fill;
        pillsControl.Focusable = true;
        pillsControl.Location = new System.Drawing.Point(24, 125);
        pillsControl.Margin = new System.Windows.Forms.Padding(0);
        pillsControl.MaximumSize = new System.Drawing.Size(410, 126);
        pillsControl.MinimumSize = new System.Drawing.Size(410, 126);
        pillsControl.Name = "pillsControl";
        pillsControl.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
        pillsControl.SelectedPillId = null;
        pillsControl.SingleScrollPanel = true;
        pillsControl.Size = new System.Drawing.Size(410, 126);
        pillsControl.TabIndex = 2;
        pillsControl.WrapPills = false;
        // 
        // labelPresets
        // 
        labelPresets.Location = new System.Drawing.Point(0, 0);
        labelPresets.Name = "labelPresets";
        labelPresets.Size = new System.Drawing.Size(0, 13);
        labelPresets.TabIndex = 3;
        // 
        // tableLayoutPanelFY
        // 
        tableLayoutPanelFY.ColumnCount = 2;
        tableLayoutPanelFY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanelFY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanelFY.Controls.Add(labelFrom, 0, 0);
        tableLayoutPanelFY.Controls.Add(dateFrom, 0, 1);
        tableLayoutPanelFY.Controls.Add(labelTo, 1, 0);
        tableLayoutPanelFY.Controls.Add(dateTo, 1, 1);
        tableLayoutPanelFY.Dock = System.Windows.Forms.DockStyle.Top;
        tableLayoutPanelFY.Location = new System.Drawing.Point(24, 55);
        tableLayoutPanelFY.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
        tableLayoutPanelFY.Name = "tableLayoutPanelFY";
        tableLayoutPanelFY.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
        tableLayoutPanelFY.RowCount = 2;
        tableLayoutPanelFY.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tableLayoutPanelFY.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
        tableLayoutPanelFY.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tableLayoutPanelFY.Size = new System.Drawing.Size(410, 70);
        tableLayoutPanelFY.TabIndex = 77;
        // 
        // labelFrom
        // 
        labelFrom.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        labelFrom.Appearance.Options.UseFont = true;
        labelFrom.Location = new System.Drawing.Point(0, 16);
        labelFrom.Margin = new System.Windows.Forms.Padding(0);
        labelFrom.MaximumSize = new System.Drawing.Size(32, 20);
        labelFrom.MinimumSize = new System.Drawing.Size(32, 20);
        labelFrom.Name = "labelFrom";
        labelFrom.Size = new System.Drawing.Size(32, 20);
        labelFrom.TabIndex = 52;
        labelFrom.Text = "From";
        // 
        // dateFrom
        // 
        dateFrom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        dateFrom.EditValue = null;
        dateFrom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        dateFrom.Location = new System.Drawing.Point(0, 36);
        dateFrom.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
        dateFrom.MaximumSize = new System.Drawing.Size(203, 32);
        dateFrom.MinimumSize = new System.Drawing.Size(203, 32);
        dateFrom.Name = "dateFrom";
        dateFrom.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        dateFrom.Properties.Appearance.Options.UseFont = true;
        dateFrom.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        dateFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        dateFrom.Size = new System.Drawing.Size(203, 32);
        dateFrom.TabIndex = 51;
        // 
        // labelTo
        // 
        labelTo.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        labelTo.Appearance.Options.UseFont = true;
        labelTo.Location = new System.Drawing.Point(205, 16);
        labelTo.Margin = new System.Windows.Forms.Padding(0);
        labelTo.Name = "labelTo";
        labelTo.Size = new System.Drawing.Size(15, 19);
        labelTo.TabIndex = 55;
        labelTo.Text = "To";
        // 
        // dateTo
        // 
        dateTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        dateTo.EditValue = null;
        dateTo.Location = new System.Drawing.Point(207, 36);
        dateTo.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
        dateTo.MaximumSize = new System.Drawing.Size(203, 32);
        dateTo.MinimumSize = new System.Drawing.Size(203, 32);
        dateTo.Name = "dateTo";
        dateTo.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        dateTo.Properties.Appearance.Options.UseFont = true;
        dateTo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        dateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        dateTo.Size = new System.Drawing.Size(203, 32);
        dateTo.TabIndex = 54;
        // 
        // horizontalLine
        // 
        horizontalLine.AutoSizeMode = LabelAutoSizeMode.Vertical;
        horizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
        horizontalLine.LineVisible = true;
        horizontalLine.Location = new System.Drawing.Point(0, 0);
        horizontalLine.Name = "horizontalLine";
        horizontalLine.Size = new System.Drawing.Size(410, 13);
        horizontalLine.TabIndex = 78;
        // 
        // btnOK
        // 
        btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        btnOK.Appearance.BackColor = AppColors.BrandBackground.Color;
        btnOK.Appearance.Options.UseBackColor = true;
        btnOK.Location = new System.Drawing.Point(3, 19);
        btnOK.Margin = new System.Windows.Forms.Padding(0);
        btnOK.Name = "btnOK";
        btnOK.Size = new System.Drawing.Size(100, 32);
        btnOK.TabIndex = 11;
        btnOK.Text = "OK";
        // 
        // panelBottom
        // 
        panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelBottom.Controls.Add(horizontalLine);
        panelBottom.Controls.Add(btnOK);
        panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        panelBottom.Location = new System.Drawing.Point(24, 325);
        panelBottom.Name = "panelBottom";
        panelBottom.Size = new System.Drawing.Size(410, 51);
        panelBottom.TabIndex = 79;
        // 
        // panelTop
        // 
        panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelTop.Controls.Add(btnClose);
        panelTop.Controls.Add(labelCostCenterOptions);
        panelTop.Dock = System.Windows.Forms.DockStyle.Top;
        panelTop.Location = new System.Drawing.Point(24, 24);
        panelTop.Margin = new System.Windows.Forms.Padding(0);
        panelTop.Name = "panelTop";
        panelTop.Size = new System.Drawing.Size(410, 31);
        panelTop.TabIndex = 80;
        // 
        // btnClose
        // 
        btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnClose.Appearance.BorderColor = System.Drawing.Color.Transparent;
        btnClose.Appearance.Options.UseBorderColor = true;
        btnClose.Appearance.Options.UseTextOptions = true;
        btnClose.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        btnClose.Appearance.TextOptions.VAlignment = VertAlignment.Center;
        btnClose.ImageOptions.Location = ImageLocation.BeforeText;
        btnClose.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnClose.ImageOptions.SvgImage");
        btnClose.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        btnClose.Location = new System.Drawing.Point(378, 0);
        btnClose.Margin = new System.Windows.Forms.Padding(0);
        btnClose.Name = "btnClose";
        btnClose.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        btnClose.Size = new System.Drawing.Size(32, 32);
        btnClose.TabIndex = 25;
        // 
        // labelCostCenterOptions
        // 
        labelCostCenterOptions.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
        labelCostCenterOptions.Appearance.Options.UseFont = true;
        labelCostCenterOptions.Location = new System.Drawing.Point(0, 0);
        labelCostCenterOptions.Margin = new System.Windows.Forms.Padding(0);
        labelCostCenterOptions.MaximumSize = new System.Drawing.Size(0, 32);
        labelCostCenterOptions.MinimumSize = new System.Drawing.Size(0, 32);
        labelCostCenterOptions.Name = "labelCostCenterOptions";
        labelCostCenterOptions.Size = new System.Drawing.Size(70, 32);
        labelCostCenterOptions.TabIndex = 22;
        labelCostCenterOptions.Text = "Period";
        // 
        // tableLayoutPanelPrevFY
        // 
        tableLayoutPanelPrevFY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tableLayoutPanelPrevFY.Location = new System.Drawing.Point(0, 94);
        tableLayoutPanelPrevFY.Name = "tableLayoutPanelPrevFY";
        tableLayoutPanelPrevFY.Size = new System.Drawing.Size(10, 10);
        tableLayoutPanelPrevFY.TabIndex = 4;
        // 
        // labelPrevFrom
        // 
        labelPrevFrom.Location = new System.Drawing.Point(0, 0);
        labelPrevFrom.Name = "labelPrevFrom";
        labelPrevFrom.Size = new System.Drawing.Size(75, 14);
        labelPrevFrom.TabIndex = 0;
        // 
        // datePrevFrom
        // 
        datePrevFrom.EditValue = new System.DateTime(2024, 10, 28, 0, 0, 0, 0);
        datePrevFrom.Location = new System.Drawing.Point(0, 0);
        datePrevFrom.Name = "datePrevFrom";
        datePrevFrom.Size = new System.Drawing.Size(100, 20);
        datePrevFrom.TabIndex = 0;
        // 
        // labelPrevUntil
        // 
        labelPrevUntil.Location = new System.Drawing.Point(0, 0);
        labelPrevUntil.Name = "labelPrevUntil";
        labelPrevUntil.Size = new System.Drawing.Size(75, 14);
        labelPrevUntil.TabIndex = 0;
        // 
        // datePrevUntil
        // 
        datePrevUntil.EditValue = new System.DateTime(2024, 10, 28, 0, 0, 0, 0);
        datePrevUntil.Location = new System.Drawing.Point(0, 0);
        datePrevUntil.Name = "datePrevUntil";
        datePrevUntil.Size = new System.Drawing.Size(100, 20);
        datePrevUntil.TabIndex = 0;
        // 
        // labelCurrentYesr
        // 
        labelCurrentYesr.Location = new System.Drawing.Point(0, 0);
        labelCurrentYesr.Name = "labelCurrentYesr";
        labelCurrentYesr.Size = new System.Drawing.Size(0, 13);
        labelCurrentYesr.TabIndex = 78;
        // 
        // labelPrevYear
        // 
        labelPrevYear.Location = new System.Drawing.Point(0, 0);
        labelPrevYear.Name = "labelPrevYear";
        labelPrevYear.Size = new System.Drawing.Size(0, 13);
        labelPrevYear.TabIndex = 5;
        // 
        // CostCenterPeriodHotOptionsView
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(pillsControl);
        Controls.Add(labelPresets);
        Controls.Add(tableLayoutPanelPrevFY);
        Controls.Add(labelPrevYear);
        Controls.Add(tableLayoutPanelFY);
        Controls.Add(labelCurrentYesr);
        Controls.Add(panelTop);
        Controls.Add(panelBottom);
        Name = "CostCenterPeriodHotOptionsView";
        Padding = new System.Windows.Forms.Padding(24);
        Size = new System.Drawing.Size(458, 400);
        tableLayoutPanelFY.ResumeLayout(false);
        tableLayoutPanelFY.PerformLayout();
        ((ISupportInitialize)dateFrom.Properties.CalendarTimeProperties).EndInit();
        ((ISupportInitialize)dateFrom.Properties).EndInit();
        ((ISupportInitialize)dateTo.Properties.CalendarTimeProperties).EndInit();
        ((ISupportInitialize)dateTo.Properties).EndInit();
        ((ISupportInitialize)panelBottom).EndInit();
        panelBottom.ResumeLayout(false);
        ((ISupportInitialize)panelTop).EndInit();
        panelTop.ResumeLayout(false);
        panelTop.PerformLayout();
        ((ISupportInitialize)datePrevFrom.Properties.CalendarTimeProperties).EndInit();
        ((ISupportInitialize)datePrevFrom.Properties).EndInit();
        ((ISupportInitialize)datePrevUntil.Properties.CalendarTimeProperties).EndInit();
        ((ISupportInitialize)datePrevUntil.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();

    }
    #endregion
}

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using static Obbenix.Fa.Client.Views.Common.Controls.TitleControl;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special;

partial class LiquidityPlaningView
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private ValueDateControl valueDateControl;
    private DueDaysSectionControl dueDaysControl;
    private BaseOptionsControl baseOptionsControl;
    private TitleOptionsControl titleOptionsControl;
    private OptionCheckEdit printCurrentDate;
    private OptionCheckEdit withFrames;
    private OptionCheckEdit inclNotAuthorized;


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
        this.valueDateControl = new ValueDateControl();
        this.dueDaysControl = new DueDaysSectionControl();
        this.baseOptionsControl = new BaseOptionsControl();
        this.withFrames = new OptionCheckEdit();
        this.printCurrentDate = new OptionCheckEdit();
        this.inclNotAuthorized = new OptionCheckEdit();
        this.titleOptionsControl = new TitleOptionsControl();
        ((System.ComponentModel.ISupportInitialize)(this.valueDateControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dueDaysControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclNotAuthorized)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // valueDateControl
        // 
        this.valueDateControl.Appearance.BackColor = System.Drawing.Color.White;
        this.valueDateControl.Appearance.Options.UseBackColor = true;
        this.valueDateControl.AutoSize = true;
        this.valueDateControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.valueDateControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.valueDateControl.Location = new System.Drawing.Point(0, 0);
        this.valueDateControl.Name = "valueDateControl";
        this.valueDateControl.PaddingBottom = 20;
        this.valueDateControl.PaddingSpace = 12;
        this.valueDateControl.PaddingTop = 16;
        this.valueDateControl.Size = new System.Drawing.Size(537, 132);
        this.valueDateControl.SubTitle = "Value date";
        this.valueDateControl.TabIndex = 0;
        this.valueDateControl.Title = "Value date";
        this.valueDateControl.ViewStyle = Style.WithoutSubTitle;
        // 
        // dueDaysControl
        // 
        this.dueDaysControl.Appearance.BackColor = System.Drawing.Color.White;
        this.dueDaysControl.Appearance.Options.UseBackColor = true;
        this.dueDaysControl.AutoSize = true;
        this.dueDaysControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.dueDaysControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.dueDaysControl.Location = new System.Drawing.Point(0, 132);
        this.dueDaysControl.Name = "dueDaysControl";
        this.dueDaysControl.PaddingBottom = 20;
        this.dueDaysControl.PaddingSpace = 12;
        this.dueDaysControl.PaddingTop = 16;
        this.dueDaysControl.Size = new System.Drawing.Size(537, 268);
        this.dueDaysControl.SubTitle = "Subtitle";
        this.dueDaysControl.TabIndex = 1;
        this.dueDaysControl.Title = "Due days";
        this.dueDaysControl.ViewStyle = Style.WithoutSubTitle;
        // 
        // baseOptionsControl
        // 
        this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.baseOptionsControl.Appearance.Options.UseBackColor = true;
        this.baseOptionsControl.AutoSize = true;
        this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.baseOptionsControl.Location = new System.Drawing.Point(0, 600);
        this.baseOptionsControl.Name = "baseOptionsControl";
        this.baseOptionsControl.PaddingBottom = 0;
        this.baseOptionsControl.PaddingSpace = 12;
        this.baseOptionsControl.PaddingTop = 16;
        this.baseOptionsControl.PanelControls.Add(this.withFrames);
        this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
        this.baseOptionsControl.PanelControls.Add(this.inclNotAuthorized);
        this.baseOptionsControl.Size = new System.Drawing.Size(537, 120);
        this.baseOptionsControl.SubTitle = "Subtitle";
        this.baseOptionsControl.TabIndex = 3;
        this.baseOptionsControl.Title = "Other report options";
        this.baseOptionsControl.ViewStyle = Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        this.withFrames.BorderStyle = BorderStyles.NoBorder;
        this.withFrames.Checked = false;
        this.withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        this.withFrames.Location = new System.Drawing.Point(0, 0);
        this.withFrames.Name = "withFrames";
        this.withFrames.Option = CommonOption.withFrames;
        this.withFrames.Size = new System.Drawing.Size(268, 32);
        this.withFrames.TabIndex = 0;
        // 
        // printCurrentDate
        // 
        this.printCurrentDate.BorderStyle = BorderStyles.NoBorder;
        this.printCurrentDate.Checked = false;
        this.printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        this.printCurrentDate.Location = new System.Drawing.Point(268, 0);
        this.printCurrentDate.Name = "printCurrentDate";
        this.printCurrentDate.Option = CommonOption.printCurrentDate;
        this.printCurrentDate.Size = new System.Drawing.Size(268, 32);
        this.printCurrentDate.TabIndex = 1;
        // 
        // inclNotAuthorized
        // 
        this.inclNotAuthorized.BorderStyle = BorderStyles.NoBorder;
        this.inclNotAuthorized.Checked = false;
        this.inclNotAuthorized.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclNotAuthorized.Location = new System.Drawing.Point(0, 32);
        this.inclNotAuthorized.Name = "inclNotAuthorized";
        this.inclNotAuthorized.Option = CommonOption.inclNotAuthorized;
        this.inclNotAuthorized.Size = new System.Drawing.Size(268, 32);
        this.inclNotAuthorized.TabIndex = 2;
        // 
        // titleOptionsControl
        // 
        this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.titleOptionsControl.Appearance.Options.UseBackColor = true;
        this.titleOptionsControl.AutoSize = true;
        this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.titleOptionsControl.Location = new System.Drawing.Point(0, 400);
        this.titleOptionsControl.Name = "titleOptionsControl";
        this.titleOptionsControl.PaddingBottom = 20;
        this.titleOptionsControl.PaddingSpace = 12;
        this.titleOptionsControl.PaddingTop = 16;
        this.titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        this.titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        this.titleOptionsControl.SubTitle = "Subtitle";
        this.titleOptionsControl.TabIndex = 2;
        this.titleOptionsControl.Title = "Header and footer";
        this.titleOptionsControl.ViewStyle = Style.WithoutSubTitle;
        // 
        // LiquidityPlaningView
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.baseOptionsControl);
        this.Controls.Add(this.titleOptionsControl);
        this.Controls.Add(this.dueDaysControl);
        this.Controls.Add(this.valueDateControl);
        this.MaximumSize = new System.Drawing.Size(537, 0);
        this.MinimumSize = new System.Drawing.Size(537, 0);
        this.Name = "LiquidityPlaningView";
        this.Size = new System.Drawing.Size(537, 720);
        ((System.ComponentModel.ISupportInitialize)(this.valueDateControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dueDaysControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclNotAuthorized)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}

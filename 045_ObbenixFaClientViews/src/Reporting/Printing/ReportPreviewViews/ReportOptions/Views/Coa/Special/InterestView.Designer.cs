using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using static Obbenix.Fa.Client.Views.Common.Controls.TitleControl;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special;

partial class InterestView
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private SectionDateRangeControl dateRangeControl;
    private AccountsControl accountControl;
    private TitleOptionsControl titleOptionsControl;
    private BaseOptionsControl baseOptionsControl;
    private OptionCheckEdit withFrames;
    private OptionCheckEdit printCurrentDate;
    private OptionCheckEdit showFCAmount;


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
        this.dateRangeControl = new SectionDateRangeControl();
        this.accountControl = new AccountsControl();
        this.titleOptionsControl = new TitleOptionsControl();
        this.baseOptionsControl = new BaseOptionsControl();
        this.withFrames = new OptionCheckEdit();
        this.printCurrentDate = new OptionCheckEdit();
        this.showFCAmount = new OptionCheckEdit();
        ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.accountControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.showFCAmount)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // dateRangeControl
        // 
        this.dateRangeControl.Appearance.BackColor = System.Drawing.Color.White;
        this.dateRangeControl.Appearance.Options.UseBackColor = true;
        this.dateRangeControl.AutoSize = true;
        this.dateRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.dateRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.dateRangeControl.Location = new System.Drawing.Point(0, 0);
        this.dateRangeControl.Name = "dateRangeControl";
        this.dateRangeControl.PaddingBottom = 20;
        this.dateRangeControl.PaddingSpace = 12;
        this.dateRangeControl.PaddingTop = 16;
        this.dateRangeControl.SelectionStyle = Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFY;
        this.dateRangeControl.Size = new System.Drawing.Size(537, 196);
        this.dateRangeControl.SubTitle = "Subtitle";
        this.dateRangeControl.TabIndex = 0;
        this.dateRangeControl.Title = "Period";
        this.dateRangeControl.ViewStyle = Style.WithoutSubTitle;
        // 
        // accountControl
        // 
        this.accountControl.Appearance.BackColor = System.Drawing.Color.White;
        this.accountControl.Appearance.Options.UseBackColor = true;
        this.accountControl.AutoSize = true;
        this.accountControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.accountControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.accountControl.Location = new System.Drawing.Point(0, 196);
        this.accountControl.Name = "accountControl";
        this.accountControl.PaddingBottom = 20;
        this.accountControl.PaddingSpace = 12;
        this.accountControl.PaddingTop = 16;
        this.accountControl.Size = new System.Drawing.Size(537, 132);
        this.accountControl.SubTitle = "Account";
        this.accountControl.TabIndex = 1;
        this.accountControl.Title = "Accounts";
        this.accountControl.ViewStyle = Style.WithoutSubTitle;
        // 
        // titleOptionsControl
        // 
        this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.titleOptionsControl.Appearance.Options.UseBackColor = true;
        this.titleOptionsControl.AutoSize = true;
        this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.titleOptionsControl.Location = new System.Drawing.Point(0, 328);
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
        // baseOptionsControl
        // 
        this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.baseOptionsControl.Appearance.Options.UseBackColor = true;
        this.baseOptionsControl.AutoSize = true;
        this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.baseOptionsControl.Location = new System.Drawing.Point(0, 528);
        this.baseOptionsControl.Name = "baseOptionsControl";
        this.baseOptionsControl.PaddingBottom = 0;
        this.baseOptionsControl.PaddingSpace = 12;
        this.baseOptionsControl.PaddingTop = 16;
        this.baseOptionsControl.PanelControls.Add(this.withFrames);
        this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
        this.baseOptionsControl.PanelControls.Add(this.showFCAmount);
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
        // showFCAmount
        // 
        this.showFCAmount.BorderStyle = BorderStyles.NoBorder;
        this.showFCAmount.Checked = false;
        this.showFCAmount.Dock = System.Windows.Forms.DockStyle.Top;
        this.showFCAmount.Location = new System.Drawing.Point(0, 32);
        this.showFCAmount.Name = "showFCAmount";
        this.showFCAmount.Option = CommonOption.showFCAmount;
        this.showFCAmount.Size = new System.Drawing.Size(268, 32);
        this.showFCAmount.TabIndex = 2;
        // 
        // InterestView
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.baseOptionsControl);
        this.Controls.Add(this.titleOptionsControl);
        this.Controls.Add(this.accountControl);
        this.Controls.Add(this.dateRangeControl);
        this.MaximumSize = new System.Drawing.Size(537, 0);
        this.MinimumSize = new System.Drawing.Size(537, 0);
        this.Name = "InterestView";
        this.Size = new System.Drawing.Size(537, 648);
        ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.accountControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.showFCAmount)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}

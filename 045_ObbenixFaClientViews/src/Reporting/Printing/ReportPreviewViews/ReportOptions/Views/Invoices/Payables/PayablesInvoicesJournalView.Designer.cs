#region

using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

#endregion

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Payables;

public partial class PayablesInvoicesJournalView
{
    private System.ComponentModel.IContainer? components;
    private TitleOptionsControl titleOptionsControl;
    private BaseOptionsControl baseOptionsControl;

    /// <summary>
    /// Specific options
    /// </summary>
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;

    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showInvoicesWithDetails;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showRecap;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.titleOptionsControl = new TitleOptionsControl();
        this.baseOptionsControl = new BaseOptionsControl();

        this.withFrames = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.printCurrentDate = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.showInvoicesWithDetails = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.showRecap = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();

        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).BeginInit();

        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.showInvoicesWithDetails)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.showRecap)).BeginInit();

        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();

        #region titleOptionsControl

        this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.titleOptionsControl.Appearance.Options.UseBackColor = true;
        this.titleOptionsControl.AutoSize = true;
        this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.titleOptionsControl.Location = new System.Drawing.Point(0, 0);
        this.titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.titleOptionsControl.Name = "titleOptionsControl";
        this.titleOptionsControl.PaddingBottom = 20;
        this.titleOptionsControl.PaddingSpace = 12;
        this.titleOptionsControl.PaddingTop = 16;
        this.titleOptionsControl.SelectionStyle = Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        this.titleOptionsControl.Size = new System.Drawing.Size(537, 202);
        this.titleOptionsControl.SubTitle = "Subtitle";
        this.titleOptionsControl.TabIndex = 0;
        this.titleOptionsControl.Title = "Header and footer";
        this.titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;

        #endregion

        #region baseOptionsControl

        this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.baseOptionsControl.Appearance.Options.UseBackColor = true;
        this.baseOptionsControl.AutoSize = true;
        this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.baseOptionsControl.Location = new System.Drawing.Point(0, 202);
        this.baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.baseOptionsControl.Name = "baseOptionsControl";
        this.baseOptionsControl.PaddingBottom = 0;
        this.baseOptionsControl.PaddingSpace = 12;
        this.baseOptionsControl.PaddingTop = 16;
        this.baseOptionsControl.PanelControls.Add(this.withFrames);
        this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
        this.baseOptionsControl.PanelControls.Add(this.showInvoicesWithDetails);
        this.baseOptionsControl.PanelControls.Add(this.showRecap);
        this.baseOptionsControl.Size = new System.Drawing.Size(537, 120);
        this.baseOptionsControl.SubTitle = "Subtitle";
        this.baseOptionsControl.TabIndex = 1;
        this.baseOptionsControl.Title = "Other report options";
        this.baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;

        #endregion

        this.withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.withFrames.Checked = false;
        this.withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        this.withFrames.Location = new System.Drawing.Point(0, 0);
        this.withFrames.Name = "withFrames";
        this.withFrames.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
        this.withFrames.Size = new System.Drawing.Size(268, 32);
        this.withFrames.TabIndex = 0;

        this.printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.printCurrentDate.Checked = false;
        this.printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        this.printCurrentDate.Location = new System.Drawing.Point(268, 0);
        this.printCurrentDate.Name = "printCurrentDate";
        this.printCurrentDate.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
        this.printCurrentDate.Size = new System.Drawing.Size(268, 32);
        this.printCurrentDate.TabIndex = 1;

        this.showInvoicesWithDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.showInvoicesWithDetails.Checked = false;
        this.showInvoicesWithDetails.Dock = System.Windows.Forms.DockStyle.Top;
        this.showInvoicesWithDetails.Location = new System.Drawing.Point(0, 32);
        this.showInvoicesWithDetails.Name = "showInvoicesWithDetails";
        this.showInvoicesWithDetails.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showInvoicesWithDetails;
        this.showInvoicesWithDetails.Size = new System.Drawing.Size(268, 32);
        this.showInvoicesWithDetails.TabIndex = 2;

        this.showRecap.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.showRecap.Checked = false;
        this.showRecap.Dock = System.Windows.Forms.DockStyle.Top;
        this.showRecap.Location = new System.Drawing.Point(268, 32);
        this.showRecap.Name = "showRecap";
        this.showRecap.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showRecap;
        this.showRecap.Size = new System.Drawing.Size(268, 32);
        this.showRecap.TabIndex = 3;

        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.baseOptionsControl);
        this.Controls.Add(this.titleOptionsControl);
        this.MaximumSize = new System.Drawing.Size(537, 0);
        this.MinimumSize = new System.Drawing.Size(537, 0);
        this.Name = "PayablesInvoicesJournalView";
        this.Size = new System.Drawing.Size(537, 322);

        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).EndInit();

        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.showInvoicesWithDetails)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.showRecap)).EndInit();

        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Gl;

partial class GlVatControlView
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            titleOptionsControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl();
            baseOptionsControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.BaseOptionsControl();
            withFrames = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            printCurrentDate = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            includePostings = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            withDifferencePostings = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)includePostings).BeginInit();
            ((System.ComponentModel.ISupportInitialize)withDifferencePostings).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // titleOptionsControl
            // 
            titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            titleOptionsControl.Appearance.Options.UseBackColor = true;
            titleOptionsControl.AutoSize = true;
            titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            titleOptionsControl.Location = new System.Drawing.Point(0, 0);
            titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
            titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
            titleOptionsControl.Name = "titleOptionsControl";
            titleOptionsControl.PaddingBottom = 20;
            titleOptionsControl.PaddingSpace = 12;
            titleOptionsControl.PaddingTop = 16;
            titleOptionsControl.SelectionStyle = Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            titleOptionsControl.Size = new System.Drawing.Size(537, 200);
            titleOptionsControl.SubTitle = "Subtitle";
            titleOptionsControl.TabIndex = 1;
            titleOptionsControl.Title = "Header and footer";
            titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // baseOptionsControl
            // 
            baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            baseOptionsControl.Appearance.Options.UseBackColor = true;
            baseOptionsControl.AutoSize = true;
            baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            baseOptionsControl.Location = new System.Drawing.Point(0, 200);
            baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
            baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
            baseOptionsControl.Name = "baseOptionsControl";
            baseOptionsControl.PaddingBottom = 0;
            baseOptionsControl.PaddingSpace = 12;
            baseOptionsControl.PaddingTop = 16;
            baseOptionsControl.PanelControls.Add(withFrames);
            baseOptionsControl.PanelControls.Add(printCurrentDate);
            baseOptionsControl.PanelControls.Add(includePostings);
            baseOptionsControl.PanelControls.Add(withDifferencePostings);
            baseOptionsControl.Size = new System.Drawing.Size(537, 120);
            baseOptionsControl.SubTitle = "Subtitle";
            baseOptionsControl.TabIndex = 2;
            baseOptionsControl.Title = "Other report options";
            baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // withFrames
            // 
            withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            withFrames.Checked = false;
            withFrames.Dock = System.Windows.Forms.DockStyle.Top;
            withFrames.Location = new System.Drawing.Point(0, 0);
            withFrames.Name = "withFrames";
            withFrames.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
            withFrames.Size = new System.Drawing.Size(268, 32);
            withFrames.TabIndex = 0;
            // 
            // printCurrentDate
            // 
            printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            printCurrentDate.Checked = false;
            printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
            printCurrentDate.Location = new System.Drawing.Point(268, 0);
            printCurrentDate.Name = "printCurrentDate";
            printCurrentDate.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
            printCurrentDate.Size = new System.Drawing.Size(268, 32);
            printCurrentDate.TabIndex = 1;
            // 
            // includePostings
            // 
            includePostings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            includePostings.Checked = false;
            includePostings.Dock = System.Windows.Forms.DockStyle.Top;
            includePostings.Location = new System.Drawing.Point(0, 32);
            includePostings.Name = "includePostings";
            includePostings.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includePostings;
            includePostings.Size = new System.Drawing.Size(268, 32);
            includePostings.TabIndex = 2;
            // 
            // withDifferencePostings
            // 
            withDifferencePostings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            withDifferencePostings.Checked = false;
            withDifferencePostings.Dock = System.Windows.Forms.DockStyle.Top;
            withDifferencePostings.Location = new System.Drawing.Point(268, 32);
            withDifferencePostings.Name = "withDifferencePostings";
            withDifferencePostings.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withDifferencePostings;
            withDifferencePostings.Size = new System.Drawing.Size(268, 32);
            withDifferencePostings.TabIndex = 3;
            // 
            // GlVatControlView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(baseOptionsControl);
            Controls.Add(titleOptionsControl);
            MaximumSize = new System.Drawing.Size(537, 0);
            MinimumSize = new System.Drawing.Size(537, 0);
            Name = "GlVatControlView";
            Size = new System.Drawing.Size(537, 320);
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)includePostings).EndInit();
            ((System.ComponentModel.ISupportInitialize)withDifferencePostings).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

    #endregion

    private Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl titleOptionsControl;
    private Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.BaseOptionsControl baseOptionsControl;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit includePostings;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withDifferencePostings;
}

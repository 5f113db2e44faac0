namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.CostCenter
{
    partial class GlCostCenterStatementView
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
            costCenterRangeControl = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.SectionControls.CostCenterButtonEditControl();
            dateRangeControl = new Components.SectionDateRangeControl();
            titleOptionsControl = new Components.TitleOptionsControl();
            baseOptionsControl = new Components.BaseOptionsControl();
            withFrames = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            printCurrentDate = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            includeEmpty = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            newPagePerCostCenter = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            suppressInvisible = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            withDetail = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            ((System.ComponentModel.ISupportInitialize)costCenterRangeControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateRangeControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)includeEmpty).BeginInit();
            ((System.ComponentModel.ISupportInitialize)newPagePerCostCenter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)suppressInvisible).BeginInit();
            ((System.ComponentModel.ISupportInitialize)withDetail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // costCenterRangeControl
            // 
            costCenterRangeControl.Appearance.BackColor = Color.White;
            costCenterRangeControl.Appearance.Options.UseBackColor = true;
            costCenterRangeControl.AutoSize = true;
            costCenterRangeControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            costCenterRangeControl.Dock = DockStyle.Top;
            costCenterRangeControl.Location = new Point(0, 196);
            costCenterRangeControl.Name = "costCenterRangeControl";
            costCenterRangeControl.PaddingBottom = 20;
            costCenterRangeControl.PaddingSpace = 12;
            costCenterRangeControl.PaddingTop = 16;
            costCenterRangeControl.Size = new Size(537, 132);
            costCenterRangeControl.SubTitle = "Subtitle";
            costCenterRangeControl.TabIndex = 1;
            costCenterRangeControl.Title = "Cost Center";
            costCenterRangeControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // dateRangeControl
            // 
            dateRangeControl.Appearance.BackColor = Color.White;
            dateRangeControl.Appearance.Options.UseBackColor = true;
            dateRangeControl.AutoSize = true;
            dateRangeControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            dateRangeControl.Dock = DockStyle.Top;
            dateRangeControl.Location = new Point(0, 0);
            dateRangeControl.Name = "dateRangeControl";
            dateRangeControl.PaddingBottom = 20;
            dateRangeControl.PaddingSpace = 12;
            dateRangeControl.PaddingTop = 16;
            dateRangeControl.SelectionStyle = Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFY;
            dateRangeControl.Size = new Size(537, 196);
            dateRangeControl.SubTitle = "Subtitle";
            dateRangeControl.TabIndex = 0;
            dateRangeControl.Title = "Period";
            dateRangeControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // titleOptionsControl
            // 
            titleOptionsControl.Appearance.BackColor = Color.White;
            titleOptionsControl.Appearance.Options.UseBackColor = true;
            titleOptionsControl.AutoSize = true;
            titleOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            titleOptionsControl.Dock = DockStyle.Top;
            titleOptionsControl.Location = new Point(0, 328);
            titleOptionsControl.Name = "titleOptionsControl";
            titleOptionsControl.PaddingBottom = 20;
            titleOptionsControl.PaddingSpace = 12;
            titleOptionsControl.PaddingTop = 16;
            titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            titleOptionsControl.Size = new Size(537, 200);
            titleOptionsControl.SubTitle = "Subtitle";
            titleOptionsControl.TabIndex = 2;
            titleOptionsControl.Title = "Header and footer";
            titleOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // baseOptionsControl
            // 
            baseOptionsControl.Appearance.BackColor = Color.White;
            baseOptionsControl.Appearance.Options.UseBackColor = true;
            baseOptionsControl.AutoSize = true;
            baseOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            baseOptionsControl.Dock = DockStyle.Top;
            baseOptionsControl.Location = new Point(0, 528);
            baseOptionsControl.Name = "baseOptionsControl";
            baseOptionsControl.PaddingBottom = 0;
            baseOptionsControl.PaddingSpace = 12;
            baseOptionsControl.PaddingTop = 16;
            baseOptionsControl.PanelControls.Add(withFrames);
            baseOptionsControl.PanelControls.Add(printCurrentDate);
            baseOptionsControl.PanelControls.Add(includeEmpty);
            baseOptionsControl.PanelControls.Add(newPagePerCostCenter);
            baseOptionsControl.PanelControls.Add(suppressInvisible);
            baseOptionsControl.PanelControls.Add(withDetail);
            baseOptionsControl.Size = new Size(537, 152);
            baseOptionsControl.SubTitle = "Subtitle";
            baseOptionsControl.TabIndex = 3;
            baseOptionsControl.Title = "Other report options";
            baseOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // withFrames
            // 
            withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            withFrames.Checked = false;
            withFrames.Dock = DockStyle.Top;
            withFrames.Location = new Point(0, 0);
            withFrames.Name = "withFrames";
            withFrames.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
            withFrames.Size = new Size(268, 32);
            withFrames.TabIndex = 0;
            // 
            // printCurrentDate
            // 
            printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            printCurrentDate.Checked = false;
            printCurrentDate.Dock = DockStyle.Top;
            printCurrentDate.Location = new Point(268, 0);
            printCurrentDate.Name = "printCurrentDate";
            printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
            printCurrentDate.Size = new Size(268, 32);
            printCurrentDate.TabIndex = 1;
            // 
            // includeEmpty
            // 
            includeEmpty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            includeEmpty.Checked = false;
            includeEmpty.Dock = DockStyle.Top;
            includeEmpty.Location = new Point(0, 32);
            includeEmpty.Name = "includeEmpty";
            includeEmpty.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeEmpty;
            includeEmpty.Size = new Size(268, 32);
            includeEmpty.TabIndex = 2;
            // 
            // newPagePerCostCenter
            // 
            newPagePerCostCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            newPagePerCostCenter.Checked = false;
            newPagePerCostCenter.Dock = DockStyle.Top;
            newPagePerCostCenter.Location = new Point(268, 32);
            newPagePerCostCenter.Name = "newPagePerCostCenter";
            newPagePerCostCenter.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.newPagePerCostCenter;
            newPagePerCostCenter.Size = new Size(268, 32);
            newPagePerCostCenter.TabIndex = 3;
            // 
            // suppressInvisible
            // 
            suppressInvisible.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            suppressInvisible.Checked = false;
            suppressInvisible.Dock = DockStyle.Top;
            suppressInvisible.Location = new Point(0, 64);
            suppressInvisible.Name = "suppressInvisible";
            suppressInvisible.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.suppressInvisible;
            suppressInvisible.Size = new Size(268, 32);
            suppressInvisible.TabIndex = 4;
            // 
            // withDetail
            // 
            withDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            withDetail.Checked = false;
            withDetail.Dock = DockStyle.Top;
            withDetail.Location = new Point(268, 64);
            withDetail.Name = "withDetail";
            withDetail.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withDetail;
            withDetail.Size = new Size(268, 32);
            withDetail.TabIndex = 5;
            // 
            // GlCostCenterStatementView
            // 
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(baseOptionsControl);
            Controls.Add(titleOptionsControl);
            Controls.Add(costCenterRangeControl);
            Controls.Add(dateRangeControl);
            MaximumSize = new Size(537, 0);
            MinimumSize = new Size(537, 0);
            Name = "GlCostCenterStatementView";
            Size = new Size(537, 680);
            ((System.ComponentModel.ISupportInitialize)costCenterRangeControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateRangeControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)includeEmpty).EndInit();
            ((System.ComponentModel.ISupportInitialize)newPagePerCostCenter).EndInit();
            ((System.ComponentModel.ISupportInitialize)suppressInvisible).EndInit();
            ((System.ComponentModel.ISupportInitialize)withDetail).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelFilter;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.SectionControls.CostCenterButtonEditControl costCenterRangeControl;
        private Components.SectionDateRangeControl dateRangeControl;
        private Components.TitleOptionsControl titleOptionsControl;
        private Components.BaseOptionsControl baseOptionsControl;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit includeEmpty;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit newPagePerCostCenter;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit suppressInvisible;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withDetail;
    }
}

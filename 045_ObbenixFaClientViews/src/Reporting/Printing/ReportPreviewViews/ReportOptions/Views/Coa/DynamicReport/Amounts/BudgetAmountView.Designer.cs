namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport.Amounts
{
    partial class BudgetAmountView
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BudgetAmountView));
            periodDynamicControl = new Components.Dynamic.PeriodDynamicControl();
            titlesControl = new Components.Dynamic.TitlesControl();
            chb_InclCompare = new DevExpress.XtraEditors.CheckEdit();
            budgetDynamicControl = new Components.Dynamic.BudgetDynamicControl();
            sectionControlOtherReport = new Components.BaseOptionsControl();
            panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)periodDynamicControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)titlesControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chb_InclCompare.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)budgetDynamicControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sectionControlOtherReport).BeginInit();
            SuspendLayout();
            // 
            // panel
            // 
            panel.Controls.Add(sectionControlOtherReport);
            panel.Controls.Add(titlesControl);
            panel.Controls.Add(budgetDynamicControl);
            panel.Controls.Add(periodDynamicControl);
            resources.ApplyResources(panel, "panel");
            // 
            // labelReportName
            // 
            labelReportName.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelReportName.Appearance.Font");
            labelReportName.Appearance.Options.UseFont = true;
            resources.ApplyResources(labelReportName, "labelReportName");
            // 
            // periodDynamicControl
            // 
            periodDynamicControl.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("periodDynamicControl.Appearance.BackColor");
            periodDynamicControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(periodDynamicControl, "periodDynamicControl");
            periodDynamicControl.Name = "periodDynamicControl";
            periodDynamicControl.PaddingBottom = 20;
            periodDynamicControl.PaddingSpace = 12;
            periodDynamicControl.PaddingTop = 16;
            periodDynamicControl.SubTitle = "Subtitle";
            periodDynamicControl.Title = "Period";
            periodDynamicControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // titlesControl
            // 
            titlesControl.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("titlesControl.Appearance.BackColor");
            titlesControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(titlesControl, "titlesControl");
            titlesControl.Name = "titlesControl";
            titlesControl.PaddingBottom = 20;
            titlesControl.PaddingSpace = 12;
            titlesControl.PaddingTop = 16;
            titlesControl.SubTitle = "Subtitle";
            titlesControl.Title = "Column titles";
            titlesControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // chb_InclCompare
            // 
            resources.ApplyResources(chb_InclCompare, "chb_InclCompare");
            chb_InclCompare.Name = "chb_InclCompare";
            chb_InclCompare.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("chb_InclCompare.Properties.Appearance.Font");
            chb_InclCompare.Properties.Appearance.Options.UseFont = true;
            chb_InclCompare.Properties.Caption = resources.GetString("chb_InclCompare.Properties.Caption");
            // 
            // budgetDynamicControl
            // 
            budgetDynamicControl.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("budgetDynamicControl.Appearance.BackColor");
            budgetDynamicControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(budgetDynamicControl, "budgetDynamicControl");
            budgetDynamicControl.Name = "budgetDynamicControl";
            budgetDynamicControl.PaddingBottom = 20;
            budgetDynamicControl.PaddingSpace = 12;
            budgetDynamicControl.PaddingTop = 16;
            budgetDynamicControl.SubTitle = "Subtitle";
            budgetDynamicControl.Title = "Budget";
            budgetDynamicControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // sectionControlOtherReport
            // 
            sectionControlOtherReport.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("sectionControlOtherReport.Appearance.BackColor");
            sectionControlOtherReport.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(sectionControlOtherReport, "sectionControlOtherReport");
            sectionControlOtherReport.Name = "sectionControlOtherReport";
            sectionControlOtherReport.PaddingBottom = 10;
            sectionControlOtherReport.PaddingSpace = 12;
            sectionControlOtherReport.PaddingTop = 16;
            sectionControlOtherReport.PanelControls.Add(chb_InclCompare);
            sectionControlOtherReport.SubTitle = "Subtitle";
            sectionControlOtherReport.Title = "Other report options";
            sectionControlOtherReport.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // BudgetAmountView
            // 
            Appearance.BackColor = (System.Drawing.Color)resources.GetObject("BudgetAmountView.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "BudgetAmountView";
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)periodDynamicControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)titlesControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)chb_InclCompare.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)budgetDynamicControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)sectionControlOtherReport).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Components.Dynamic.PeriodDynamicControl periodDynamicControl;
        private DevExpress.XtraEditors.CheckEdit chb_InclCompare;
        private Components.Dynamic.TitlesControl titlesControl;
        private Components.Dynamic.BudgetDynamicControl budgetDynamicControl;
        private Components.BaseOptionsControl sectionControlOtherReport;
    }
}

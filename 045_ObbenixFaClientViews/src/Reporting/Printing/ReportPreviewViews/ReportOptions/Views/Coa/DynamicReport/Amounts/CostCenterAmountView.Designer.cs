namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport.Amounts
{
    partial class CostCenterAmountView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCenterAmountView));
            costCenterRangeControl = new Components.CostCenterRangeControl();
            tableLayoutPanelTitle = new System.Windows.Forms.TableLayoutPanel();
            edit_balanceTitle = new Common.Controls.LocTextEdit();
            periodDynamicControl = new Components.Dynamic.PeriodDynamicControl();
            titlesControl = new Components.Dynamic.TitlesControl();
            chb_InclCompare = new DevExpress.XtraEditors.CheckEdit();
            sectionControlOtherOption = new Components.BaseOptionsControl();
            panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)costCenterRangeControl).BeginInit();
            tableLayoutPanelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)edit_balanceTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)periodDynamicControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)titlesControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chb_InclCompare.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sectionControlOtherOption).BeginInit();
            SuspendLayout();
            // 
            // panel
            // 
            panel.Controls.Add(sectionControlOtherOption);
            panel.Controls.Add(titlesControl);
            panel.Controls.Add(costCenterRangeControl);
            panel.Controls.Add(periodDynamicControl);
            resources.ApplyResources(panel, "panel");
            // 
            // labelReportName
            // 
            labelReportName.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelReportName.Appearance.Font");
            labelReportName.Appearance.Options.UseFont = true;
            resources.ApplyResources(labelReportName, "labelReportName");
            // 
            // costCenterRangeControl
            // 
            costCenterRangeControl.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("costCenterRangeControl.Appearance.BackColor");
            costCenterRangeControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(costCenterRangeControl, "costCenterRangeControl");
            costCenterRangeControl.Name = "costCenterRangeControl";
            costCenterRangeControl.PaddingBottom = 20;
            costCenterRangeControl.PaddingSpace = 12;
            costCenterRangeControl.PaddingTop = 16;
            costCenterRangeControl.SubTitle = "Subtitle";
            costCenterRangeControl.Title = "Cost Center";
            costCenterRangeControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // tableLayoutPanelTitle
            // 
            resources.ApplyResources(tableLayoutPanelTitle, "tableLayoutPanelTitle");
            tableLayoutPanelTitle.Controls.Add(edit_balanceTitle, 0, 0);
            tableLayoutPanelTitle.Name = "tableLayoutPanelTitle";
            // 
            // edit_balanceTitle
            // 
            resources.ApplyResources(edit_balanceTitle, "edit_balanceTitle");
            edit_balanceTitle.Name = "edit_balanceTitle";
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
            // sectionControlOtherOption
            // 
            sectionControlOtherOption.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("sectionControlOtherOption.Appearance.BackColor");
            sectionControlOtherOption.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(sectionControlOtherOption, "sectionControlOtherOption");
            sectionControlOtherOption.Name = "sectionControlOtherOption";
            sectionControlOtherOption.PaddingBottom = 10;
            sectionControlOtherOption.PaddingSpace = 12;
            sectionControlOtherOption.PaddingTop = 16;
            sectionControlOtherOption.PanelControls.Add(chb_InclCompare);
            sectionControlOtherOption.SubTitle = "Subtitle";
            sectionControlOtherOption.Title = "Other option setting";
            sectionControlOtherOption.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // CostCenterAmountView
            // 
            Appearance.BackColor = (System.Drawing.Color)resources.GetObject("CostCenterAmountView.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "CostCenterAmountView";
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)costCenterRangeControl).EndInit();
            tableLayoutPanelTitle.ResumeLayout(false);
            tableLayoutPanelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)edit_balanceTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)periodDynamicControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)titlesControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)chb_InclCompare.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)sectionControlOtherOption).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Components.CostCenterRangeControl costCenterRangeControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTitle;
        private Common.Controls.LocTextEdit edit_balanceTitle;
        private Components.Dynamic.PeriodDynamicControl periodDynamicControl;
        private DevExpress.XtraEditors.CheckEdit chb_InclCompare;
        private Components.Dynamic.TitlesControl titlesControl;
        private Components.BaseOptionsControl sectionControlOtherOption;
    }
}

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.CostCenter
{
    partial class CostCenterSingleOnlyCcView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            dateRangeControl = new Components.SectionDateRangeControl();
            baseOptionsControl = new Components.BaseOptionsControl();
            titleOptionsControl = new Components.TitleOptionsControl();
            coaSelectionControl = new Components.CoaSelectionControl();
            costCenterControl = new Components.SimpleCostCenterControl();
            coaGroupHeaderControl = new Components.CoaGroupHeaderControl();
            withFrames = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            printCurrentDate = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            inclInvisibleItem = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            includeInactive = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            inclZeroGroup = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            inclZeroCounterResult = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            inclZeroAccount = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            inclEmptyItem = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            showAccountCode = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();

            ((System.ComponentModel.ISupportInitialize)dateRangeControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)coaSelectionControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)costCenterControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)coaGroupHeaderControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)inclInvisibleItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)includeInactive).BeginInit();
            ((System.ComponentModel.ISupportInitialize)inclZeroGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)inclZeroCounterResult).BeginInit();
            ((System.ComponentModel.ISupportInitialize)inclZeroAccount).BeginInit();
            ((System.ComponentModel.ISupportInitialize)inclEmptyItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showAccountCode).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // dateRangeControl
            // 
            dateRangeControl.Appearance.BackColor = System.Drawing.Color.White;
            dateRangeControl.Appearance.Options.UseBackColor = true;
            dateRangeControl.AutoSize = true;
            dateRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            dateRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
            dateRangeControl.DownArrowVisible = true;
            dateRangeControl.Location = new System.Drawing.Point(0, 0);
            dateRangeControl.MaximumSize = new System.Drawing.Size(537, 0);
            dateRangeControl.MinimumSize = new System.Drawing.Size(537, 0);
            dateRangeControl.Name = "dateRangeControl";
            dateRangeControl.PaddingBottom = 20;
            dateRangeControl.PaddingSpace = 12;
            dateRangeControl.PaddingTop = 16;
            dateRangeControl.SelectionStyle = Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFY;
            dateRangeControl.Size = new System.Drawing.Size(537, 196);
            dateRangeControl.SubTitle = "Subtitle";
            dateRangeControl.TabIndex = 0;
            dateRangeControl.Title = "Period";
            dateRangeControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // baseOptionsControl
            // 
            baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            baseOptionsControl.Appearance.Options.UseBackColor = true;
            baseOptionsControl.AutoSize = true;
            baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            baseOptionsControl.Location = new System.Drawing.Point(0, 802);
            baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
            baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
            baseOptionsControl.Name = "baseOptionsControl";
            baseOptionsControl.PaddingBottom = 13;
            baseOptionsControl.PaddingSpace = 12;
            baseOptionsControl.PaddingTop = 16;
            baseOptionsControl.PanelControls.Add(withFrames);
            baseOptionsControl.PanelControls.Add(printCurrentDate);
            baseOptionsControl.PanelControls.Add(inclInvisibleItem);
            baseOptionsControl.PanelControls.Add(includeInactive);
            baseOptionsControl.PanelControls.Add(inclZeroGroup);
            baseOptionsControl.PanelControls.Add(inclZeroCounterResult);
            baseOptionsControl.PanelControls.Add(inclZeroAccount);
            baseOptionsControl.PanelControls.Add(inclEmptyItem);
            baseOptionsControl.PanelControls.Add(showAccountCode);
            baseOptionsControl.Size = new System.Drawing.Size(537, 229);
            baseOptionsControl.SubTitle = "Subtitle";
            baseOptionsControl.TabIndex = 4;
            baseOptionsControl.Title = "Other report options";
            baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // titleOptionsControl
            // 
            titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            titleOptionsControl.Appearance.Options.UseBackColor = true;
            titleOptionsControl.AutoSize = true;
            titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            titleOptionsControl.Location = new System.Drawing.Point(0, 602);
            titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
            titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
            titleOptionsControl.Name = "titleOptionsControl";
            titleOptionsControl.PaddingBottom = 20;
            titleOptionsControl.PaddingSpace = 12;
            titleOptionsControl.PaddingTop = 16;
            titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            titleOptionsControl.Size = new System.Drawing.Size(537, 200);
            titleOptionsControl.SubTitle = "Subtitle";
            titleOptionsControl.TabIndex = 3;
            titleOptionsControl.Title = "Header and footer";
            titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // coaSelectionControl
            // 
            coaSelectionControl.Appearance.BackColor = System.Drawing.Color.White;
            coaSelectionControl.Appearance.Options.UseBackColor = true;
            coaSelectionControl.AutoSize = true;
            coaSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            coaSelectionControl.Dock = System.Windows.Forms.DockStyle.Top;
            coaSelectionControl.Location = new System.Drawing.Point(0, 328);
            coaSelectionControl.MaximumSize = new System.Drawing.Size(537, 0);
            coaSelectionControl.MinimumSize = new System.Drawing.Size(537, 0);
            coaSelectionControl.Name = "coaSelectionControl";
            coaSelectionControl.PaddingBottom = 20;
            coaSelectionControl.PaddingSpace = 12;
            coaSelectionControl.PaddingTop = 16;
            coaSelectionControl.SelectionStyle = Components.CoaSelectionControl.CoaSelectionStyle.All;
            coaSelectionControl.Size = new System.Drawing.Size(537, 274);
            coaSelectionControl.SubTitle = "Subtitle";
            coaSelectionControl.TabIndex = 2;
            coaSelectionControl.Title = "Chart of accounts settings";
            coaSelectionControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // costCenterControl
            // 
            costCenterControl.Appearance.BackColor = System.Drawing.Color.White;
            costCenterControl.Appearance.Options.UseBackColor = true;
            costCenterControl.AutoSize = true;
            costCenterControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            costCenterControl.Dock = System.Windows.Forms.DockStyle.Top;
            costCenterControl.Location = new System.Drawing.Point(0, 196);
            costCenterControl.MaximumSize = new System.Drawing.Size(537, 0);
            costCenterControl.MinimumSize = new System.Drawing.Size(537, 0);
            costCenterControl.Name = "costCenterControl";
            costCenterControl.PaddingBottom = 20;
            costCenterControl.PaddingSpace = 12;
            costCenterControl.PaddingTop = 16;
            costCenterControl.Size = new System.Drawing.Size(537, 132);
            costCenterControl.SubTitle = "Subtitle";
            costCenterControl.TabIndex = 1;
            costCenterControl.Title = "Cost Center";
            costCenterControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // coaGroupHeaderControl
            // 
            coaGroupHeaderControl.Appearance.BackColor = System.Drawing.Color.White;
            coaGroupHeaderControl.Appearance.Options.UseBackColor = true;
            coaGroupHeaderControl.AutoSize = true;
            coaGroupHeaderControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            coaGroupHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            coaGroupHeaderControl.IncludesStyle = Components.CoaGroupHeaderControl.VisibilityStyle.All;
            coaGroupHeaderControl.Location = new System.Drawing.Point(0, 1031);
            coaGroupHeaderControl.MaximumSize = new System.Drawing.Size(537, 0);
            coaGroupHeaderControl.MinimumSize = new System.Drawing.Size(537, 0);
            coaGroupHeaderControl.Name = "coaGroupHeaderControl";
            coaGroupHeaderControl.PaddingBottom = 0;
            coaGroupHeaderControl.PaddingSpace = 12;
            coaGroupHeaderControl.PaddingTop = 16;
            coaGroupHeaderControl.Size = new System.Drawing.Size(537, 240);
            coaGroupHeaderControl.SubTitle = "Subtitle";
            coaGroupHeaderControl.TabIndex = 5;
            coaGroupHeaderControl.Title = "Group Titles";
            coaGroupHeaderControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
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
            // inclInvisibleItem
            // 
            inclInvisibleItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            inclInvisibleItem.Checked = false;
            inclInvisibleItem.Dock = System.Windows.Forms.DockStyle.Top;
            inclInvisibleItem.Location = new System.Drawing.Point(0, 32);
            inclInvisibleItem.Name = "inclInvisibleItem";
            inclInvisibleItem.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclInvisibleItem;
            inclInvisibleItem.Size = new System.Drawing.Size(268, 32);
            inclInvisibleItem.TabIndex = 2;
            // 
            // includeInactive
            // 
            includeInactive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            includeInactive.Checked = false;
            includeInactive.Dock = System.Windows.Forms.DockStyle.Top;
            includeInactive.Location = new System.Drawing.Point(268, 32);
            includeInactive.Name = "includeInactive";
            includeInactive.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeInactive;
            includeInactive.Size = new System.Drawing.Size(268, 32);
            includeInactive.TabIndex = 3;
            // 
            // inclZeroGroup
            // 
            inclZeroGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            inclZeroGroup.Checked = false;
            inclZeroGroup.Dock = System.Windows.Forms.DockStyle.Top;
            inclZeroGroup.Location = new System.Drawing.Point(0, 64);
            inclZeroGroup.Name = "inclZeroGroup";
            inclZeroGroup.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroGroup;
            inclZeroGroup.Size = new System.Drawing.Size(268, 32);
            inclZeroGroup.TabIndex = 4;
            // 
            // inclZeroCounterResult
            // 
            inclZeroCounterResult.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            inclZeroCounterResult.Checked = false;
            inclZeroCounterResult.Dock = System.Windows.Forms.DockStyle.Top;
            inclZeroCounterResult.Location = new System.Drawing.Point(268, 64);
            inclZeroCounterResult.Name = "inclZeroCounterResult";
            inclZeroCounterResult.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroCounterResult;
            inclZeroCounterResult.Size = new System.Drawing.Size(268, 32);
            inclZeroCounterResult.TabIndex = 5;
            // 
            // inclZeroAccount
            // 
            inclZeroAccount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            inclZeroAccount.Checked = false;
            inclZeroAccount.Dock = System.Windows.Forms.DockStyle.Top;
            inclZeroAccount.Location = new System.Drawing.Point(0, 96);
            inclZeroAccount.Name = "inclZeroAccount";
            inclZeroAccount.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroAccount;
            inclZeroAccount.Size = new System.Drawing.Size(268, 32);
            inclZeroAccount.TabIndex = 6;
            // 
            // inclEmptyItem
            // 
            inclEmptyItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            inclEmptyItem.Checked = false;
            inclEmptyItem.Dock = System.Windows.Forms.DockStyle.Top;
            inclEmptyItem.Location = new System.Drawing.Point(268, 96);
            inclEmptyItem.Name = "inclEmptyItem";
            inclEmptyItem.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclEmptyItem;
            inclEmptyItem.Size = new System.Drawing.Size(268, 32);
            inclEmptyItem.TabIndex = 7;
            // 
            // showAccountCode
            // 
            showAccountCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            showAccountCode.Checked = false;
            showAccountCode.Dock = System.Windows.Forms.DockStyle.Top;
            showAccountCode.Location = new System.Drawing.Point(0, 128);
            showAccountCode.Name = "showAccountCode";
            showAccountCode.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showAccountCode;
            showAccountCode.Size = new System.Drawing.Size(268, 32);
            showAccountCode.TabIndex = 8;
            // 
            // CostCenterSingleOnlyCcView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(coaGroupHeaderControl);
            Controls.Add(baseOptionsControl);
            Controls.Add(titleOptionsControl);
            Controls.Add(coaSelectionControl);
            Controls.Add(costCenterControl);
            Controls.Add(dateRangeControl);
            MaximumSize = new System.Drawing.Size(537, 0);
            MinimumSize = new System.Drawing.Size(537, 0);
            Name = "CostCenterSingleOnlyCcView";
            Size = new System.Drawing.Size(537, 1271);
            ((System.ComponentModel.ISupportInitialize)dateRangeControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)coaSelectionControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)costCenterControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)coaGroupHeaderControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)inclInvisibleItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)includeInactive).EndInit();
            ((System.ComponentModel.ISupportInitialize)inclZeroGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)inclZeroCounterResult).EndInit();
            ((System.ComponentModel.ISupportInitialize)inclZeroAccount).EndInit();
            ((System.ComponentModel.ISupportInitialize)inclEmptyItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)showAccountCode).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private Components.SectionDateRangeControl dateRangeControl;
        private Components.BaseOptionsControl baseOptionsControl;
        private Components.TitleOptionsControl titleOptionsControl;
        private Components.CoaSelectionControl coaSelectionControl;
        private Components.SimpleCostCenterControl costCenterControl;
        private System.Windows.Forms.Panel panelSpace;
        private Components.CoaGroupHeaderControl coaGroupHeaderControl;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclInvisibleItem;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit includeInactive;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroGroup;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroCounterResult;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroAccount;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclEmptyItem;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showAccountCode;
    }
}

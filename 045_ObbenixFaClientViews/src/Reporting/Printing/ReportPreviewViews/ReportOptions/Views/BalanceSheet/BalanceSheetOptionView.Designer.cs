namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.BalanceSheet
{
    public class BalanceSheetOptionView : Reporting.ReportOptions.Views.BalanceSheetOptionViewBase
    {
        private System.ComponentModel.IContainer components;
        private Components.SectionDateRangeControl dateRangeControl;
        private Components.CoaSelectionControl coaSelectionControl;
        private Components.CoaGroupHeaderControl coaGroupHeaderControl;
        private Components.TitleOptionsControl titleOptionsControl;
        private Components.BaseOptionsControl baseOptionsControl;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclInvisibleItem;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit includeInactive;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroGroup;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroCounterResult;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroAccount;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclEmptyItem;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showAccountCode;

        public BalanceSheetOptionView()
        {
            InitializeComponent();
        }

        protected override void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposables)
        {
            ArgumentNullException.ThrowIfNull(ViewModel);

            dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
            coaSelectionControl.Bind(ViewModel, disposables);
            coaGroupHeaderControl.Bind(ViewModel, disposables);
            baseOptionsControl.Bind(ViewModel, disposables);
            titleOptionsControl.Bind(ViewModel, disposables);

            base.OnWhenActivated(disposables);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dateRangeControl = new Components.SectionDateRangeControl();
            this.coaSelectionControl = new Components.CoaSelectionControl();
            this.coaGroupHeaderControl = new Components.CoaGroupHeaderControl();
            this.titleOptionsControl = new Components.TitleOptionsControl();
            this.baseOptionsControl = new Components.BaseOptionsControl();
            this.withFrames = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            this.printCurrentDate = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            this.inclInvisibleItem = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            this.includeInactive = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            this.inclZeroGroup = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            this.inclZeroCounterResult = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            this.inclZeroAccount = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            this.inclEmptyItem = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            this.showAccountCode = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coaSelectionControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coaGroupHeaderControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.withFrames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclInvisibleItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeInactive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclZeroGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclZeroCounterResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclZeroAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclEmptyItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showAccountCode)).BeginInit();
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
            this.dateRangeControl.MaximumSize = new System.Drawing.Size(537, 0);
            this.dateRangeControl.MinimumSize = new System.Drawing.Size(537, 0);
            this.dateRangeControl.Name = "dateRangeControl";
            this.dateRangeControl.PaddingBottom = 20;
            this.dateRangeControl.PaddingSpace = 12;
            this.dateRangeControl.PaddingTop = 16;
            this.dateRangeControl.SelectionStyle = Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFY;
            this.dateRangeControl.Size = new System.Drawing.Size(537, 196);
            this.dateRangeControl.SubTitle = "Subtitle";
            this.dateRangeControl.TabIndex = 0;
            this.dateRangeControl.Title = "Period";
            this.dateRangeControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // coaSelectionControl
            // 
            this.coaSelectionControl.Appearance.BackColor = System.Drawing.Color.White;
            this.coaSelectionControl.Appearance.Options.UseBackColor = true;
            this.coaSelectionControl.AutoSize = true;
            this.coaSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.coaSelectionControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.coaSelectionControl.Location = new System.Drawing.Point(0, 196);
            this.coaSelectionControl.MaximumSize = new System.Drawing.Size(537, 0);
            this.coaSelectionControl.MinimumSize = new System.Drawing.Size(537, 0);
            this.coaSelectionControl.Name = "coaSelectionControl";
            this.coaSelectionControl.PaddingBottom = 20;
            this.coaSelectionControl.PaddingSpace = 12;
            this.coaSelectionControl.PaddingTop = 16;
            this.coaSelectionControl.SelectionStyle = Reporting.Printing.ReportPreviewViews.ReportOptions.Components.CoaSelectionControl.CoaSelectionStyle.All;
            this.coaSelectionControl.Size = new System.Drawing.Size(537, 274);
            this.coaSelectionControl.SubTitle = "Subtitle";
            this.coaSelectionControl.TabIndex = 1;
            this.coaSelectionControl.Title = "Chart of accounts settings";
            this.coaSelectionControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // coaGroupHeaderControl
            // 
            this.coaGroupHeaderControl.Appearance.BackColor = System.Drawing.Color.White;
            this.coaGroupHeaderControl.Appearance.Options.UseBackColor = true;
            this.coaGroupHeaderControl.AutoSize = true;
            this.coaGroupHeaderControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.coaGroupHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.coaGroupHeaderControl.IncludesStyle = Components.CoaGroupHeaderControl.VisibilityStyle.All;
            this.coaGroupHeaderControl.Location = new System.Drawing.Point(0, 899);
            this.coaGroupHeaderControl.MaximumSize = new System.Drawing.Size(537, 0);
            this.coaGroupHeaderControl.MinimumSize = new System.Drawing.Size(537, 0);
            this.coaGroupHeaderControl.Name = "coaGroupHeaderControl";
            this.coaGroupHeaderControl.PaddingBottom = 0;
            this.coaGroupHeaderControl.PaddingSpace = 12;
            this.coaGroupHeaderControl.PaddingTop = 16;
            this.coaGroupHeaderControl.Size = new System.Drawing.Size(537, 240);
            this.coaGroupHeaderControl.SubTitle = "Subtitle";
            this.coaGroupHeaderControl.TabIndex = 4;
            this.coaGroupHeaderControl.Title = "Group Titles";
            this.coaGroupHeaderControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // titleOptionsControl
            // 
            this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.titleOptionsControl.Appearance.Options.UseBackColor = true;
            this.titleOptionsControl.AutoSize = true;
            this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleOptionsControl.Location = new System.Drawing.Point(0, 470);
            this.titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
            this.titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
            this.titleOptionsControl.Name = "titleOptionsControl";
            this.titleOptionsControl.PaddingBottom = 20;
            this.titleOptionsControl.PaddingSpace = 12;
            this.titleOptionsControl.PaddingTop = 16;
            this.titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            this.titleOptionsControl.Size = new System.Drawing.Size(537, 200);
            this.titleOptionsControl.SubTitle = "Subtitle";
            this.titleOptionsControl.TabIndex = 2;
            this.titleOptionsControl.Title = "Header and footer";
            this.titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // baseOptionsControl
            // 
            this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.baseOptionsControl.Appearance.Options.UseBackColor = true;
            this.baseOptionsControl.AutoSize = true;
            this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.baseOptionsControl.Location = new System.Drawing.Point(0, 670);
            this.baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
            this.baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
            this.baseOptionsControl.Name = "baseOptionsControl";
            this.baseOptionsControl.PaddingBottom = 13;
            this.baseOptionsControl.PaddingSpace = 12;
            this.baseOptionsControl.PaddingTop = 16;
            this.baseOptionsControl.PanelControls.Add(this.withFrames);
            this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
            this.baseOptionsControl.PanelControls.Add(this.inclInvisibleItem);
            this.baseOptionsControl.PanelControls.Add(this.includeInactive);
            this.baseOptionsControl.PanelControls.Add(this.inclZeroGroup);
            this.baseOptionsControl.PanelControls.Add(this.inclZeroCounterResult);
            this.baseOptionsControl.PanelControls.Add(this.inclZeroAccount);
            this.baseOptionsControl.PanelControls.Add(this.inclEmptyItem);
            this.baseOptionsControl.PanelControls.Add(this.showAccountCode);
            this.baseOptionsControl.Size = new System.Drawing.Size(537, 229);
            this.baseOptionsControl.SubTitle = "Subtitle";
            this.baseOptionsControl.TabIndex = 3;
            this.baseOptionsControl.Title = "Other report options";
            this.baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // withFrames
            // 
            this.withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.withFrames.Checked = false;
            this.withFrames.Dock = System.Windows.Forms.DockStyle.Top;
            this.withFrames.Location = new System.Drawing.Point(0, 0);
            this.withFrames.Name = "withFrames";
            this.withFrames.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
            this.withFrames.Size = new System.Drawing.Size(268, 32);
            this.withFrames.TabIndex = 0;
            // 
            // printCurrentDate
            // 
            this.printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.printCurrentDate.Checked = false;
            this.printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.printCurrentDate.Location = new System.Drawing.Point(268, 0);
            this.printCurrentDate.Name = "printCurrentDate";
            this.printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
            this.printCurrentDate.Size = new System.Drawing.Size(268, 32);
            this.printCurrentDate.TabIndex = 1;
            // 
            // inclInvisibleItem
            // 
            this.inclInvisibleItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.inclInvisibleItem.Checked = false;
            this.inclInvisibleItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.inclInvisibleItem.Location = new System.Drawing.Point(0, 32);
            this.inclInvisibleItem.Name = "inclInvisibleItem";
            this.inclInvisibleItem.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclInvisibleItem;
            this.inclInvisibleItem.Size = new System.Drawing.Size(268, 32);
            this.inclInvisibleItem.TabIndex = 2;
            // 
            // includeInactive
            // 
            this.includeInactive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.includeInactive.Checked = false;
            this.includeInactive.Dock = System.Windows.Forms.DockStyle.Top;
            this.includeInactive.Location = new System.Drawing.Point(268, 32);
            this.includeInactive.Name = "includeInactive";
            this.includeInactive.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeInactive;
            this.includeInactive.Size = new System.Drawing.Size(268, 32);
            this.includeInactive.TabIndex = 3;
            // 
            // inclZeroGroup
            // 
            this.inclZeroGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.inclZeroGroup.Checked = false;
            this.inclZeroGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.inclZeroGroup.Location = new System.Drawing.Point(0, 64);
            this.inclZeroGroup.Name = "inclZeroGroup";
            this.inclZeroGroup.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroGroup;
            this.inclZeroGroup.Size = new System.Drawing.Size(268, 32);
            this.inclZeroGroup.TabIndex = 4;
            // 
            // inclZeroCounterResult
            // 
            this.inclZeroCounterResult.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.inclZeroCounterResult.Checked = false;
            this.inclZeroCounterResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.inclZeroCounterResult.Location = new System.Drawing.Point(268, 64);
            this.inclZeroCounterResult.Name = "inclZeroCounterResult";
            this.inclZeroCounterResult.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroCounterResult;
            this.inclZeroCounterResult.Size = new System.Drawing.Size(268, 32);
            this.inclZeroCounterResult.TabIndex = 5;
            // 
            // inclZeroAccount
            // 
            this.inclZeroAccount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.inclZeroAccount.Checked = false;
            this.inclZeroAccount.Dock = System.Windows.Forms.DockStyle.Top;
            this.inclZeroAccount.Location = new System.Drawing.Point(0, 96);
            this.inclZeroAccount.Name = "inclZeroAccount";
            this.inclZeroAccount.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroAccount;
            this.inclZeroAccount.Size = new System.Drawing.Size(268, 32);
            this.inclZeroAccount.TabIndex = 6;
            // 
            // inclEmptyItem
            // 
            this.inclEmptyItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.inclEmptyItem.Checked = false;
            this.inclEmptyItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.inclEmptyItem.Location = new System.Drawing.Point(268, 96);
            this.inclEmptyItem.Name = "inclEmptyItem";
            this.inclEmptyItem.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclEmptyItem;
            this.inclEmptyItem.Size = new System.Drawing.Size(268, 32);
            this.inclEmptyItem.TabIndex = 7;
            // 
            // showAccountCode
            // 
            this.showAccountCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.showAccountCode.Checked = false;
            this.showAccountCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.showAccountCode.Location = new System.Drawing.Point(0, 128);
            this.showAccountCode.Name = "showAccountCode";
            this.showAccountCode.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showAccountCode;
            this.showAccountCode.Size = new System.Drawing.Size(268, 32);
            this.showAccountCode.TabIndex = 8;
            // 
            // BalanceSheetOptionView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.coaGroupHeaderControl);
            this.Controls.Add(this.baseOptionsControl);
            this.Controls.Add(this.titleOptionsControl);
            this.Controls.Add(this.coaSelectionControl);
            this.Controls.Add(this.dateRangeControl);
            this.MaximumSize = new System.Drawing.Size(537, 0);
            this.MinimumSize = new System.Drawing.Size(537, 0);
            this.Name = "BalanceSheetOptionView";
            this.Size = new System.Drawing.Size(537, 1139);
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coaSelectionControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coaGroupHeaderControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.withFrames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclInvisibleItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeInactive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclZeroGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclZeroCounterResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclZeroAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclEmptyItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showAccountCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

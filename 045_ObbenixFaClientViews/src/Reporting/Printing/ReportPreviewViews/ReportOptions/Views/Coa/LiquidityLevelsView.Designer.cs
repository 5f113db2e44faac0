using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using CheckOptions = Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa
{
    partial class LiquidityLevelsView
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        ///  Clean up any resources being used.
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
            this.dateRangeControl = new Components.SectionDateRangeControl();
            this.coaSelectionControl = new Components.CoaSelectionControl();
            this.titleOptionsControl = new Components.TitleOptionsControl();
            this.baseOptionsControl = new Components.BaseOptionsControl();
            this.withFrames = new CheckOptions.OptionCheckEdit();
            this.printCurrentDate = new CheckOptions.OptionCheckEdit();
            this.inclInvisibleItem = new CheckOptions.OptionCheckEdit();
            this.includeInactive = new CheckOptions.OptionCheckEdit();
            this.includeZero = new CheckOptions.OptionCheckEdit();
            this.showAccountsWithoutPostings = new CheckOptions.OptionCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coaSelectionControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.withFrames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclInvisibleItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeInactive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeZero)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showAccountsWithoutPostings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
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
            this.dateRangeControl.SelectionStyle = Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFYAndPY;
            this.dateRangeControl.Size = new System.Drawing.Size(537, 312);
            this.dateRangeControl.SubTitle = "Subtitle";
            this.dateRangeControl.TabIndex = 0;
            this.dateRangeControl.Title = "Period";
            this.dateRangeControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // coaSelectionControl
            // 
            this.coaSelectionControl.Appearance.BackColor = System.Drawing.Color.White;
            this.coaSelectionControl.Appearance.Options.UseBackColor = true;
            this.coaSelectionControl.AutoSize = true;
            this.coaSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.coaSelectionControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.coaSelectionControl.Location = new System.Drawing.Point(0, 312);
            this.coaSelectionControl.MaximumSize = new System.Drawing.Size(537, 0);
            this.coaSelectionControl.MinimumSize = new System.Drawing.Size(537, 0);
            this.coaSelectionControl.Name = "coaSelectionControl";
            this.coaSelectionControl.PaddingBottom = 20;
            this.coaSelectionControl.PaddingSpace = 12;
            this.coaSelectionControl.PaddingTop = 16;
            this.coaSelectionControl.SelectionStyle = Components.CoaSelectionControl.CoaSelectionStyle.Coa;
            this.coaSelectionControl.Size = new System.Drawing.Size(537, 134);
            this.coaSelectionControl.SubTitle = "Subtitle";
            this.coaSelectionControl.TabIndex = 1;
            this.coaSelectionControl.Title = "Chart of accounts settings";
            this.coaSelectionControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // titleOptionsControl
            // 
            this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.titleOptionsControl.Appearance.Options.UseBackColor = true;
            this.titleOptionsControl.AutoSize = true;
            this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleOptionsControl.Location = new System.Drawing.Point(0, 446);
            this.titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
            this.titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
            this.titleOptionsControl.Name = "titleOptionsControl";
            this.titleOptionsControl.PaddingBottom = 20;
            this.titleOptionsControl.PaddingSpace = 12;
            this.titleOptionsControl.PaddingTop = 16;
            this.titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            this.titleOptionsControl.Size = new System.Drawing.Size(537, 200);
            this.titleOptionsControl.SubTitle = "Subtitle";
            this.titleOptionsControl.TabIndex = 3;
            this.titleOptionsControl.Title = "Header and footer";
            this.titleOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // baseOptionsControl
            // 
            this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.baseOptionsControl.Appearance.Options.UseBackColor = true;
            this.baseOptionsControl.AutoSize = true;
            this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.baseOptionsControl.Location = new System.Drawing.Point(0, 646);
            this.baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
            this.baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
            this.baseOptionsControl.Name = "baseOptionsControl";
            this.baseOptionsControl.PaddingBottom = 0;
            this.baseOptionsControl.PaddingSpace = 12;
            this.baseOptionsControl.PaddingTop = 16;
            this.baseOptionsControl.PanelControls.Add(this.withFrames);
            this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
            this.baseOptionsControl.PanelControls.Add(this.inclInvisibleItem);
            this.baseOptionsControl.PanelControls.Add(this.includeInactive);
            this.baseOptionsControl.PanelControls.Add(this.includeZero);
            this.baseOptionsControl.PanelControls.Add(this.showAccountsWithoutPostings);
            this.baseOptionsControl.Size = new System.Drawing.Size(537, 152);
            this.baseOptionsControl.SubTitle = "Subtitle";
            this.baseOptionsControl.TabIndex = 4;
            this.baseOptionsControl.Title = "Other report options";
            this.baseOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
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
            // includeZero
            // 
            this.includeZero.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.includeZero.Checked = false;
            this.includeZero.Dock = System.Windows.Forms.DockStyle.Top;
            this.includeZero.Location = new System.Drawing.Point(0, 64);
            this.includeZero.Name = "includeZero";
            this.includeZero.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeZero;
            this.includeZero.Size = new System.Drawing.Size(268, 32);
            this.includeZero.TabIndex = 4;
            // 
            // showAccountsWithoutPostings
            // 
            this.showAccountsWithoutPostings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.showAccountsWithoutPostings.Checked = false;
            this.showAccountsWithoutPostings.Dock = System.Windows.Forms.DockStyle.Top;
            this.showAccountsWithoutPostings.Location = new System.Drawing.Point(268, 64);
            this.showAccountsWithoutPostings.Name = "showAccountsWithoutPostings";
            this.showAccountsWithoutPostings.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showAccountsWithoutPostings;
            this.showAccountsWithoutPostings.Size = new System.Drawing.Size(268, 32);
            this.showAccountsWithoutPostings.TabIndex = 5;
            // 
            // LiquidityLevelsView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.baseOptionsControl);
            this.Controls.Add(this.titleOptionsControl);
            this.Controls.Add(this.coaSelectionControl);
            this.Controls.Add(this.dateRangeControl);
            this.MaximumSize = new System.Drawing.Size(537, 0);
            this.MinimumSize = new System.Drawing.Size(537, 0);
            this.Name = "LiquidityLevelsView";
            this.Size = new System.Drawing.Size(537, 798);
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coaSelectionControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.withFrames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inclInvisibleItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeInactive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeZero)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showAccountsWithoutPostings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private Components.SectionDateRangeControl dateRangeControl;
        private Components.CoaSelectionControl coaSelectionControl;
        private Components.TitleOptionsControl titleOptionsControl;
        private Components.BaseOptionsControl baseOptionsControl;
        private CheckOptions.OptionCheckEdit withFrames;
        private CheckOptions.OptionCheckEdit printCurrentDate;
        private CheckOptions.OptionCheckEdit inclInvisibleItem;
        private CheckOptions.OptionCheckEdit includeInactive;
        private CheckOptions.OptionCheckEdit includeZero;
        private CheckOptions.OptionCheckEdit showAccountsWithoutPostings;
    }
}

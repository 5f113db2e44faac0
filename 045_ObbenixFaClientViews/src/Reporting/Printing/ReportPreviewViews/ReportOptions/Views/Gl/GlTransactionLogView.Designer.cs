using System.ComponentModel;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Gl
{
    partial class GlTransactionLogView
    {
        private IContainer components = null;
        private SectionDateRangeControl dateRangeControl;
        private TitleOptionsControl titleOptionsControl;
        private BaseOptionsControl baseOptionsControl;
        private OptionCheckEdit printCurrentDate;
        private OptionCheckEdit withFrames;
        private OptionCheckEdit showOnlyModified;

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
            dateRangeControl = new SectionDateRangeControl();
            titleOptionsControl = new TitleOptionsControl();
            baseOptionsControl = new BaseOptionsControl();
            withFrames = new OptionCheckEdit();
            printCurrentDate = new OptionCheckEdit();
            showOnlyModified = new OptionCheckEdit();
            ((System.ComponentModel.ISupportInitialize)dateRangeControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showOnlyModified).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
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
            dateRangeControl.SelectionStyle = DateRangeControl.DateRangeSelectionStyle.WithFY;
            dateRangeControl.Size = new Size(537, 196);
            dateRangeControl.SubTitle = "Subtitle";
            dateRangeControl.TabIndex = 0;
            dateRangeControl.Title = "Period";
            dateRangeControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // titleOptionsControl
            // 
            titleOptionsControl.Appearance.BackColor = Color.White;
            titleOptionsControl.Appearance.Options.UseBackColor = true;
            titleOptionsControl.AutoSize = true;
            titleOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            titleOptionsControl.Dock = DockStyle.Top;
            titleOptionsControl.Location = new Point(0, 196);
            titleOptionsControl.Name = "titleOptionsControl";
            titleOptionsControl.PaddingBottom = 20;
            titleOptionsControl.PaddingSpace = 12;
            titleOptionsControl.PaddingTop = 16;
            titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            titleOptionsControl.Size = new Size(537, 132);
            titleOptionsControl.SubTitle = "Subtitle";
            titleOptionsControl.TabIndex = 1;
            titleOptionsControl.Title = "Footer";
            titleOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // baseOptionsControl
            // 
            baseOptionsControl.Appearance.BackColor = Color.White;
            baseOptionsControl.Appearance.Options.UseBackColor = true;
            baseOptionsControl.AutoSize = true;
            baseOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            baseOptionsControl.Dock = DockStyle.Top;
            baseOptionsControl.Location = new Point(0, 328);
            baseOptionsControl.Name = "baseOptionsControl";
            baseOptionsControl.PaddingBottom = 0;
            baseOptionsControl.PaddingSpace = 12;
            baseOptionsControl.PaddingTop = 16;
            baseOptionsControl.PanelControls.Add(withFrames);
            baseOptionsControl.PanelControls.Add(printCurrentDate);
            baseOptionsControl.PanelControls.Add(showOnlyModified);
            baseOptionsControl.Size = new Size(537, 120);
            baseOptionsControl.SubTitle = "Subtitle";
            baseOptionsControl.TabIndex = 2;
            baseOptionsControl.Title = "Other report options";
            baseOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // withFrames
            // 
            withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            withFrames.Checked = false;
            withFrames.Dock = DockStyle.Top;
            withFrames.Location = new Point(0, 0);
            withFrames.Name = "withFrames";
            withFrames.Option = CommonOption.withFrames;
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
            printCurrentDate.Option = CommonOption.printCurrentDate;
            printCurrentDate.Size = new Size(268, 32);
            printCurrentDate.TabIndex = 1;
            // 
            // showOnlyModified
            // 
            showOnlyModified.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            showOnlyModified.Checked = false;
            showOnlyModified.Dock = DockStyle.Top;
            showOnlyModified.Location = new Point(0, 32);
            showOnlyModified.Name = "showOnlyModified";
            showOnlyModified.Option = CommonOption.showOnlyModified;
            showOnlyModified.Size = new Size(268, 32);
            showOnlyModified.TabIndex = 2;
            // 
            // GlTransactionLogView
            // 
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(baseOptionsControl);
            Controls.Add(titleOptionsControl);
            Controls.Add(dateRangeControl);
            MaximumSize = new Size(537, 0);
            MinimumSize = new Size(537, 0);
            Name = "GlTransactionLogView";
            Size = new Size(537, 448);
            ((System.ComponentModel.ISupportInitialize)dateRangeControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)showOnlyModified).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

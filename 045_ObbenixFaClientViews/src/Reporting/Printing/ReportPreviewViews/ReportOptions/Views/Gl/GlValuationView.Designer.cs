using System.ComponentModel;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Gl
{
    partial class GlValuationView
    {
        private IContainer components = null;
        private ValuationDateControl valuationDateControl;
        private TitleOptionsControl titleOptionsControl;
        private BaseOptionsControl baseOptionsControl;
        private OptionCheckEdit printCurrentDate;
        private OptionCheckEdit withFrames;
        private OptionCheckEdit usedailyRates;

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
            valuationDateControl = new ValuationDateControl();
            titleOptionsControl = new TitleOptionsControl();
            baseOptionsControl = new BaseOptionsControl();
            withFrames = new OptionCheckEdit();
            printCurrentDate = new OptionCheckEdit();
            usedailyRates = new OptionCheckEdit();
            ((System.ComponentModel.ISupportInitialize)valuationDateControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)usedailyRates).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // valuationDateControl
            // 
            valuationDateControl.Appearance.BackColor = Color.White;
            valuationDateControl.Appearance.Options.UseBackColor = true;
            valuationDateControl.AutoSize = true;
            valuationDateControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            valuationDateControl.Dock = DockStyle.Top;
            valuationDateControl.Location = new Point(0, 0);
            valuationDateControl.Name = "valuationDateControl";
            valuationDateControl.PaddingBottom = 20;
            valuationDateControl.PaddingSpace = 12;
            valuationDateControl.PaddingTop = 16;
            valuationDateControl.Size = new Size(537, 134);
            valuationDateControl.SubTitle = "Valuation date";
            valuationDateControl.TabIndex = 0;
            valuationDateControl.Title = "Valuation date";
            valuationDateControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // titleOptionsControl
            // 
            titleOptionsControl.Appearance.BackColor = Color.White;
            titleOptionsControl.Appearance.Options.UseBackColor = true;
            titleOptionsControl.AutoSize = true;
            titleOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            titleOptionsControl.Dock = DockStyle.Top;
            titleOptionsControl.Location = new Point(0, 134);
            titleOptionsControl.Name = "titleOptionsControl";
            titleOptionsControl.PaddingBottom = 20;
            titleOptionsControl.PaddingSpace = 12;
            titleOptionsControl.PaddingTop = 16;
            titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            titleOptionsControl.Size = new Size(537, 200);
            titleOptionsControl.SubTitle = "Subtitle";
            titleOptionsControl.TabIndex = 1;
            titleOptionsControl.Title = "Header and footer";
            titleOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // baseOptionsControl
            // 
            baseOptionsControl.Appearance.BackColor = Color.White;
            baseOptionsControl.Appearance.Options.UseBackColor = true;
            baseOptionsControl.AutoSize = true;
            baseOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            baseOptionsControl.Dock = DockStyle.Top;
            baseOptionsControl.Location = new Point(0, 334);
            baseOptionsControl.Name = "baseOptionsControl";
            baseOptionsControl.PaddingBottom = 0;
            baseOptionsControl.PaddingSpace = 12;
            baseOptionsControl.PaddingTop = 16;
            baseOptionsControl.PanelControls.Add(withFrames);
            baseOptionsControl.PanelControls.Add(printCurrentDate);
            baseOptionsControl.PanelControls.Add(usedailyRates);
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
            // usedailyRates
            // 
            usedailyRates.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            usedailyRates.Checked = false;
            usedailyRates.Dock = DockStyle.Top;
            usedailyRates.Location = new Point(0, 32);
            usedailyRates.Name = "usedailyRates";
            usedailyRates.Option = CommonOption.usedailyRates;
            usedailyRates.Size = new Size(268, 32);
            usedailyRates.TabIndex = 2;
            // 
            // GlValuationView
            // 
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(baseOptionsControl);
            Controls.Add(titleOptionsControl);
            Controls.Add(valuationDateControl);
            MaximumSize = new Size(537, 0);
            MinimumSize = new Size(537, 0);
            Name = "GlValuationView";
            Size = new Size(537, 454);
            ((System.ComponentModel.ISupportInitialize)valuationDateControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)usedailyRates).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

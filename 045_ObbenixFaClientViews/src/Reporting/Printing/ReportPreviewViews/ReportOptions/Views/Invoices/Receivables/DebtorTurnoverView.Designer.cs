using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables
{
    partial class DebtorTurnoverView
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.baseOptionsControl = new BaseOptionsControl();
            this.withFrames = new OptionCheckEdit();
            this.printCurrentDate = new OptionCheckEdit();
            this.showPartiesWithDetails = new OptionCheckEdit();
            this.turnoverIncludeVAT = new OptionCheckEdit();
            this.includeZeroTurnoverParties = new OptionCheckEdit();
            this.showRecap = new OptionCheckEdit();
            this.titleOptionsControl = new TitleOptionsControl();
            this.threePeriodControl = new ThreePeriodControl();
            this.settingsControl = new SettingsControl();
            ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.withFrames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPartiesWithDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.turnoverIncludeVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeZeroTurnoverParties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showRecap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.threePeriodControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.baseOptionsControl.Appearance.Options.UseBackColor = true;
            this.baseOptionsControl.AutoSize = true;
            this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.baseOptionsControl.Location = new System.Drawing.Point(0, 864);
            this.baseOptionsControl.Name = "baseOptionsControl";
            this.baseOptionsControl.PaddingBottom = 0;
            this.baseOptionsControl.PaddingSpace = 12;
            this.baseOptionsControl.PaddingTop = 16;
            this.baseOptionsControl.PanelControls.Add(this.withFrames);
            this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
            this.baseOptionsControl.PanelControls.Add(this.showPartiesWithDetails);
            this.baseOptionsControl.PanelControls.Add(this.turnoverIncludeVAT);
            this.baseOptionsControl.PanelControls.Add(this.includeZeroTurnoverParties);
            this.baseOptionsControl.PanelControls.Add(this.showRecap);
            this.baseOptionsControl.Size = new System.Drawing.Size(537, 152);
            this.baseOptionsControl.SubTitle = "Subtitle";
            this.baseOptionsControl.TabIndex = 3;
            this.baseOptionsControl.Title = "Other report options";
            this.baseOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            this.withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.withFrames.Checked = false;
            this.withFrames.Dock = System.Windows.Forms.DockStyle.Top;
            this.withFrames.Location = new System.Drawing.Point(0, 0);
            this.withFrames.Name = "withFrames";
            this.withFrames.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
            this.withFrames.Size = new System.Drawing.Size(268, 32);
            this.withFrames.TabIndex = 0;
            this.printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.printCurrentDate.Checked = false;
            this.printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.printCurrentDate.Location = new System.Drawing.Point(268, 0);
            this.printCurrentDate.Name = "printCurrentDate";
            this.printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
            this.printCurrentDate.Size = new System.Drawing.Size(268, 32);
            this.printCurrentDate.TabIndex = 1;
            this.showPartiesWithDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.showPartiesWithDetails.Checked = false;
            this.showPartiesWithDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.showPartiesWithDetails.Location = new System.Drawing.Point(0, 32);
            this.showPartiesWithDetails.Name = "showPartiesWithDetails";
            this.showPartiesWithDetails.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showPartiesWithDetails;
            this.showPartiesWithDetails.Size = new System.Drawing.Size(268, 32);
            this.showPartiesWithDetails.TabIndex = 2;
            this.turnoverIncludeVAT.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.turnoverIncludeVAT.Checked = false;
            this.turnoverIncludeVAT.Dock = System.Windows.Forms.DockStyle.Top;
            this.turnoverIncludeVAT.Location = new System.Drawing.Point(268, 32);
            this.turnoverIncludeVAT.Name = "turnoverIncludeVAT";
            this.turnoverIncludeVAT.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.turnoverIncludeVAT;
            this.turnoverIncludeVAT.Size = new System.Drawing.Size(268, 32);
            this.turnoverIncludeVAT.TabIndex = 3;
            this.includeZeroTurnoverParties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.includeZeroTurnoverParties.Checked = false;
            this.includeZeroTurnoverParties.Dock = System.Windows.Forms.DockStyle.Top;
            this.includeZeroTurnoverParties.Location = new System.Drawing.Point(0, 64);
            this.includeZeroTurnoverParties.Name = "includeZeroTurnoverParties";
            this.includeZeroTurnoverParties.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeZeroTurnoverParties;
            this.includeZeroTurnoverParties.Size = new System.Drawing.Size(268, 32);
            this.includeZeroTurnoverParties.TabIndex = 4;
            this.showRecap.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.showRecap.Checked = false;
            this.showRecap.Dock = System.Windows.Forms.DockStyle.Top;
            this.showRecap.Location = new System.Drawing.Point(268, 64);
            this.showRecap.Name = "showRecap";
            this.showRecap.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showRecap;
            this.showRecap.Size = new System.Drawing.Size(268, 32);
            this.showRecap.TabIndex = 5;
            this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.titleOptionsControl.Appearance.Options.UseBackColor = true;
            this.titleOptionsControl.AutoSize = true;
            this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleOptionsControl.Location = new System.Drawing.Point(0, 664);
            this.titleOptionsControl.Name = "titleOptionsControl";
            this.titleOptionsControl.PaddingBottom = 20;
            this.titleOptionsControl.PaddingSpace = 12;
            this.titleOptionsControl.PaddingTop = 16;
            this.titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            this.titleOptionsControl.Size = new System.Drawing.Size(537, 200);
            this.titleOptionsControl.SubTitle = "Subtitle";
            this.titleOptionsControl.TabIndex = 2;
            this.titleOptionsControl.Title = "Header and footer";
            this.titleOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            this.threePeriodControl.Appearance.BackColor = System.Drawing.Color.White;
            this.threePeriodControl.Appearance.Options.UseBackColor = true;
            this.threePeriodControl.AutoSize = true;
            this.threePeriodControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.threePeriodControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.threePeriodControl.Location = new System.Drawing.Point(0, 0);
            this.threePeriodControl.Name = "threePeriodControl";
            this.threePeriodControl.PaddingBottom = 20;
            this.threePeriodControl.PaddingSpace = 12;
            this.threePeriodControl.PaddingTop = 16;
            this.threePeriodControl.Size = new System.Drawing.Size(537, 532);
            this.threePeriodControl.SubTitle = "Subtitle";
            this.threePeriodControl.TabIndex = 0;
            this.threePeriodControl.Title = "Period";
            this.threePeriodControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            this.settingsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.settingsControl.Appearance.Options.UseBackColor = true;
            this.settingsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.settingsControl.AutoSize = true;
            this.settingsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingsControl.Location = new System.Drawing.Point(0, 532);
            this.settingsControl.Name = "settingsControl";
            this.settingsControl.PaddingBottom = 20;
            this.settingsControl.PaddingSpace = 12;
            this.settingsControl.PaddingTop = 16;
            this.settingsControl.SelectionStyle = SettingsControl.SettingsSelectionStyle.WithOrdering;
            this.settingsControl.Size = new System.Drawing.Size(537, 132);
            this.settingsControl.SubTitle = "Subtitle";
            this.settingsControl.TabIndex = 1;
            this.settingsControl.Title = "Settings";
            this.settingsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.baseOptionsControl);
            this.Controls.Add(this.titleOptionsControl);
            this.Controls.Add(this.settingsControl);
            this.Controls.Add(this.threePeriodControl);
            this.MaximumSize = new System.Drawing.Size(537, 0);
            this.MinimumSize = new System.Drawing.Size(537, 0);
            this.Name = "DebtorTurnoverView";
            this.Size = new System.Drawing.Size(537, 1016);
            ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.withFrames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPartiesWithDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.turnoverIncludeVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeZeroTurnoverParties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showRecap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.threePeriodControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private BaseOptionsControl baseOptionsControl;
        private TitleOptionsControl titleOptionsControl;
        private ThreePeriodControl threePeriodControl;
        private SettingsControl settingsControl;
        private OptionCheckEdit withFrames;
        private OptionCheckEdit printCurrentDate;
        private OptionCheckEdit showPartiesWithDetails;
        private OptionCheckEdit turnoverIncludeVAT;
        private OptionCheckEdit includeZeroTurnoverParties;
        private OptionCheckEdit showRecap;
    }
}

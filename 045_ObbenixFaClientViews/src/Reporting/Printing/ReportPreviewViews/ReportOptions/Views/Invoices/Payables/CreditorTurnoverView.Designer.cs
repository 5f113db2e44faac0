using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Payables
{
    partial class CreditorTurnoverView
    {
        /// <summary>
        /// The designer required variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Components.BaseOptionsControl baseOptionsControl;
        private Components.TitleOptionsControl titleOptionsControl;
        private Components.Invoices.ThreePeriodControl threePeriodControl;
        private Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices.SettingsControl settingsControl;
        private OptionCheckEdit withFrames;
        private OptionCheckEdit printCurrentDate;
        private OptionCheckEdit showPartiesWithDetails;
        private OptionCheckEdit turnoverIncludeVAT;
        private OptionCheckEdit includeZeroTurnoverParties;
        private OptionCheckEdit showRecap;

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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            baseOptionsControl = new Components.BaseOptionsControl();
            withFrames = new OptionCheckEdit();
            printCurrentDate = new OptionCheckEdit();
            showPartiesWithDetails = new OptionCheckEdit();
            turnoverIncludeVAT = new OptionCheckEdit();
            includeZeroTurnoverParties = new OptionCheckEdit();
            showRecap = new OptionCheckEdit();
            titleOptionsControl = new Components.TitleOptionsControl();
            threePeriodControl = new Components.Invoices.ThreePeriodControl();
            settingsControl = new Components.Invoices.SettingsControl();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showPartiesWithDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)turnoverIncludeVAT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)includeZeroTurnoverParties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showRecap).BeginInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)threePeriodControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)settingsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // baseOptionsControl
            // 
            baseOptionsControl.Appearance.BackColor = Color.White;
            baseOptionsControl.Appearance.Options.UseBackColor = true;
            baseOptionsControl.AutoSize = true;
            baseOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            baseOptionsControl.Dock = DockStyle.Top;
            baseOptionsControl.Location = new Point(0, 864);
            baseOptionsControl.Name = "baseOptionsControl";
            baseOptionsControl.PaddingBottom = 0;
            baseOptionsControl.PaddingSpace = 12;
            baseOptionsControl.PaddingTop = 16;
            baseOptionsControl.PanelControls.Add(withFrames);
            baseOptionsControl.PanelControls.Add(printCurrentDate);
            baseOptionsControl.PanelControls.Add(showPartiesWithDetails);
            baseOptionsControl.PanelControls.Add(turnoverIncludeVAT);
            baseOptionsControl.PanelControls.Add(includeZeroTurnoverParties);
            baseOptionsControl.PanelControls.Add(showRecap);
            baseOptionsControl.Size = new Size(537, 152);
            baseOptionsControl.SubTitle = "Subtitle";
            baseOptionsControl.TabIndex = 3;
            baseOptionsControl.Title = "Other report options";
            baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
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
            // showPartiesWithDetails
            // 
            showPartiesWithDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            showPartiesWithDetails.Checked = false;
            showPartiesWithDetails.Dock = DockStyle.Top;
            showPartiesWithDetails.Location = new Point(0, 32);
            showPartiesWithDetails.Name = "showPartiesWithDetails";
            showPartiesWithDetails.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showPartiesWithDetails;
            showPartiesWithDetails.Size = new Size(268, 32);
            showPartiesWithDetails.TabIndex = 2;
            // 
            // turnoverIncludeVAT
            // 
            turnoverIncludeVAT.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            turnoverIncludeVAT.Checked = false;
            turnoverIncludeVAT.Dock = DockStyle.Top;
            turnoverIncludeVAT.Location = new Point(268, 32);
            turnoverIncludeVAT.Name = "turnoverIncludeVAT";
            turnoverIncludeVAT.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.turnoverIncludeVAT;
            turnoverIncludeVAT.Size = new Size(268, 32);
            turnoverIncludeVAT.TabIndex = 3;
            // 
            // includeZeroTurnoverParties
            // 
            includeZeroTurnoverParties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            includeZeroTurnoverParties.Checked = false;
            includeZeroTurnoverParties.Dock = DockStyle.Top;
            includeZeroTurnoverParties.Location = new Point(0, 64);
            includeZeroTurnoverParties.Name = "includeZeroTurnoverParties";
            includeZeroTurnoverParties.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeZeroTurnoverParties;
            includeZeroTurnoverParties.Size = new Size(268, 32);
            includeZeroTurnoverParties.TabIndex = 4;
            // 
            // showRecap
            // 
            showRecap.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            showRecap.Checked = false;
            showRecap.Dock = DockStyle.Top;
            showRecap.Location = new Point(268, 64);
            showRecap.Name = "showRecap";
            showRecap.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showRecap;
            showRecap.Size = new Size(268, 32);
            showRecap.TabIndex = 5;
            // 
            // titleOptionsControl
            // 
            titleOptionsControl.Appearance.BackColor = Color.White;
            titleOptionsControl.Appearance.Options.UseBackColor = true;
            titleOptionsControl.AutoSize = true;
            titleOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            titleOptionsControl.Dock = DockStyle.Top;
            titleOptionsControl.Location = new Point(0, 664);
            titleOptionsControl.Name = "titleOptionsControl";
            titleOptionsControl.PaddingBottom = 20;
            titleOptionsControl.PaddingSpace = 12;
            titleOptionsControl.PaddingTop = 16;
            titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            titleOptionsControl.Size = new Size(537, 200);
            titleOptionsControl.SubTitle = "Subtitle";
            titleOptionsControl.TabIndex = 2;
            titleOptionsControl.Title = "Header and footer";
            titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // threePeriodControl
            // 
            threePeriodControl.Appearance.BackColor = Color.White;
            threePeriodControl.Appearance.Options.UseBackColor = true;
            threePeriodControl.AutoSize = true;
            threePeriodControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            threePeriodControl.Dock = DockStyle.Top;
            threePeriodControl.Location = new Point(0, 0);
            threePeriodControl.Name = "threePeriodControl";
            threePeriodControl.PaddingBottom = 20;
            threePeriodControl.PaddingSpace = 12;
            threePeriodControl.PaddingTop = 16;
            threePeriodControl.Size = new Size(537, 532);
            threePeriodControl.SubTitle = "Subtitle";
            threePeriodControl.TabIndex = 0;
            threePeriodControl.Title = "Period";
            threePeriodControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // settingsControl
            // 
            settingsControl.Appearance.BackColor = Color.White;
            settingsControl.Appearance.Options.UseBackColor = true;
            settingsControl.AutoSize = true;
            settingsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            settingsControl.Dock = DockStyle.Top;
            settingsControl.Location = new Point(0, 532);
            settingsControl.Name = "settingsControl";
            settingsControl.PaddingBottom = 20;
            settingsControl.PaddingSpace = 12;
            settingsControl.PaddingTop = 16;
            settingsControl.SelectionStyle = Components.Invoices.SettingsControl.SettingsSelectionStyle.WithOrdering;
            settingsControl.Size = new Size(537, 132);
            settingsControl.SubTitle = "Subtitle";
            settingsControl.TabIndex = 1;
            settingsControl.Title = "Settings";
            settingsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // CreditorTurnoverView
            // 
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(baseOptionsControl);
            Controls.Add(titleOptionsControl);
            Controls.Add(settingsControl);
            Controls.Add(threePeriodControl);
            MaximumSize = new Size(537, 0);
            MinimumSize = new Size(537, 0);
            Name = "CreditorTurnoverView";
            Size = new Size(537, 1016);
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)showPartiesWithDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)turnoverIncludeVAT).EndInit();
            ((System.ComponentModel.ISupportInitialize)includeZeroTurnoverParties).EndInit();
            ((System.ComponentModel.ISupportInitialize)showRecap).EndInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)threePeriodControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)settingsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}

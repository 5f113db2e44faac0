namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables
{
    partial class ReceivablesReminderRunView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Components.BaseOptionsControl baseOptionsControl;
        private Components.TitleOptionsControl titleOptionsControl;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showRecap;
        private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showOnlyNotConfirmed;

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
            baseOptionsControl = new Reporting.Printing.ReportPreviewViews.ReportOptions.Components.BaseOptionsControl();
            titleOptionsControl = new Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl();
            withFrames = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            printCurrentDate = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            showRecap = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            showOnlyNotConfirmed = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showRecap).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showOnlyNotConfirmed).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // baseOptionsControl
            // 
            baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            baseOptionsControl.Appearance.Options.UseBackColor = true;
            baseOptionsControl.AutoSize = true;
            baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            baseOptionsControl.Location = new System.Drawing.Point(0, 202);
            baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
            baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
            baseOptionsControl.Name = "baseOptionsControl";
            baseOptionsControl.PaddingBottom = 0;
            baseOptionsControl.PaddingSpace = 12;
            baseOptionsControl.PaddingTop = 16;
            baseOptionsControl.PanelControls.Add(withFrames);
            baseOptionsControl.PanelControls.Add(printCurrentDate);
            baseOptionsControl.PanelControls.Add(showRecap);
            baseOptionsControl.PanelControls.Add(showOnlyNotConfirmed);
            baseOptionsControl.Size = new System.Drawing.Size(537, 120);
            baseOptionsControl.SubTitle = "Subtitle";
            baseOptionsControl.TabIndex = 1;
            baseOptionsControl.Title = "Other report options";
            baseOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // titleOptionsControl
            // 
            titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            titleOptionsControl.Appearance.Options.UseBackColor = true;
            titleOptionsControl.AutoSize = true;
            titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            titleOptionsControl.Location = new System.Drawing.Point(0, 0);
            titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
            titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
            titleOptionsControl.Name = "titleOptionsControl";
            titleOptionsControl.PaddingBottom = 20;
            titleOptionsControl.PaddingSpace = 12;
            titleOptionsControl.PaddingTop = 16;
            titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            titleOptionsControl.Size = new System.Drawing.Size(537, 202);
            titleOptionsControl.SubTitle = "Subtitle";
            titleOptionsControl.TabIndex = 0;
            titleOptionsControl.Title = "Header and footer";
            titleOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // withFrames
            // 
            withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            withFrames.Checked = false;
            withFrames.Dock = System.Windows.Forms.DockStyle.Top;
            withFrames.Location = new System.Drawing.Point(0, 0);
            withFrames.Name = "withFrames";
            withFrames.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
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
            printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
            printCurrentDate.Size = new System.Drawing.Size(268, 32);
            printCurrentDate.TabIndex = 1;
            // 
            // showRecap
            // 
            showRecap.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            showRecap.Checked = false;
            showRecap.Dock = System.Windows.Forms.DockStyle.Top;
            showRecap.Location = new System.Drawing.Point(0, 32);
            showRecap.Name = "showRecap";
            showRecap.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showRecap;
            showRecap.Size = new System.Drawing.Size(268, 32);
            showRecap.TabIndex = 2;
            // 
            // showOnlyNotConfirmed
            // 
            showOnlyNotConfirmed.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            showOnlyNotConfirmed.Checked = false;
            showOnlyNotConfirmed.Dock = System.Windows.Forms.DockStyle.Top;
            showOnlyNotConfirmed.Location = new System.Drawing.Point(268, 32);
            showOnlyNotConfirmed.Name = "showOnlyNotConfirmed";
            showOnlyNotConfirmed.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showOnlyNotConfirmed;
            showOnlyNotConfirmed.Size = new System.Drawing.Size(268, 32);
            showOnlyNotConfirmed.TabIndex = 3;
            // 
            // ReceivablesReminderRunView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(baseOptionsControl);
            Controls.Add(titleOptionsControl);
            MaximumSize = new System.Drawing.Size(537, 0);
            MinimumSize = new System.Drawing.Size(537, 0);
            Name = "ReceivablesReminderRunView";
            Size = new System.Drawing.Size(537, 322);
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)showRecap).EndInit();
            ((System.ComponentModel.ISupportInitialize)showOnlyNotConfirmed).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}

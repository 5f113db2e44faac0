namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables {
    partial class DebtorStatementView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            dateRangeControl = new Components.SectionDateRangeControl();
            titleOptionsControl = new Components.TitleOptionsControl();
            baseOptionsControl = new Components.BaseOptionsControl();
            withFrames = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            printCurrentDate = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            newPagePerParty = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            showInactiveParty = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
            partyRangeControl = new Components.Invoices.PartyButtonEditControl();
            ((System.ComponentModel.ISupportInitialize)dateRangeControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)newPagePerParty).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showInactiveParty).BeginInit();
            ((System.ComponentModel.ISupportInitialize)partyRangeControl).BeginInit();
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
            dateRangeControl.Location = new System.Drawing.Point(0, 0);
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
            // titleOptionsControl
            // 
            titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            titleOptionsControl.Appearance.Options.UseBackColor = true;
            titleOptionsControl.AutoSize = true;
            titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            titleOptionsControl.Location = new System.Drawing.Point(0, 328);
            titleOptionsControl.Name = "titleOptionsControl";
            titleOptionsControl.PaddingBottom = 20;
            titleOptionsControl.PaddingSpace = 12;
            titleOptionsControl.PaddingTop = 16;
            titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            titleOptionsControl.Size = new System.Drawing.Size(537, 200);
            titleOptionsControl.SubTitle = "Subtitle";
            titleOptionsControl.TabIndex = 2;
            titleOptionsControl.Title = "Header and footer";
            titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // baseOptionsControl
            // 
            baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            baseOptionsControl.Appearance.Options.UseBackColor = true;
            baseOptionsControl.AutoSize = true;
            baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            baseOptionsControl.Location = new System.Drawing.Point(0, 528);
            baseOptionsControl.Name = "baseOptionsControl";
            baseOptionsControl.PaddingBottom = 0;
            baseOptionsControl.PaddingSpace = 12;
            baseOptionsControl.PaddingTop = 16;
            baseOptionsControl.PanelControls.Add(withFrames);
            baseOptionsControl.PanelControls.Add(printCurrentDate);
            baseOptionsControl.PanelControls.Add(newPagePerParty);
            baseOptionsControl.PanelControls.Add(showInactiveParty);
            baseOptionsControl.Size = new System.Drawing.Size(537, 120);
            baseOptionsControl.SubTitle = "Subtitle";
            baseOptionsControl.TabIndex = 3;
            baseOptionsControl.Title = "Other report options";
            baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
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
            // newPagePerParty
            // 
            newPagePerParty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            newPagePerParty.Checked = false;
            newPagePerParty.Dock = System.Windows.Forms.DockStyle.Top;
            newPagePerParty.Location = new System.Drawing.Point(0, 32);
            newPagePerParty.Name = "newPagePerParty";
            newPagePerParty.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.newPagePerParty;
            newPagePerParty.Size = new System.Drawing.Size(268, 32);
            newPagePerParty.TabIndex = 2;
            // 
            // showInactiveParty
            // 
            showInactiveParty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            showInactiveParty.Checked = false;
            showInactiveParty.Dock = System.Windows.Forms.DockStyle.Top;
            showInactiveParty.Location = new System.Drawing.Point(268, 32);
            showInactiveParty.Name = "showInactiveParty";
            showInactiveParty.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showInactiveParty;
            showInactiveParty.Size = new System.Drawing.Size(268, 32);
            showInactiveParty.TabIndex = 3;
            // 
            // partyRangeControl
            // 
            partyRangeControl.Appearance.BackColor = System.Drawing.Color.White;
            partyRangeControl.Appearance.Options.UseBackColor = true;
            partyRangeControl.AutoSize = true;
            partyRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            partyRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
            partyRangeControl.Location = new System.Drawing.Point(0, 196);
            partyRangeControl.Name = "partyRangeControl";
            partyRangeControl.PaddingBottom = 20;
            partyRangeControl.PaddingSpace = 12;
            partyRangeControl.PaddingTop = 16;
            partyRangeControl.Size = new System.Drawing.Size(537, 132);
            partyRangeControl.SubTitle = "Subtitle";
            partyRangeControl.TabIndex = 1;
            partyRangeControl.Title = "Party";
            partyRangeControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // DebtorStatementView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(baseOptionsControl);
            Controls.Add(titleOptionsControl);
            Controls.Add(partyRangeControl);
            Controls.Add(dateRangeControl);
            MaximumSize = new System.Drawing.Size(537, 0);
            MinimumSize = new System.Drawing.Size(537, 0);
            Name = "DebtorStatementView";
            Size = new System.Drawing.Size(537, 648);
            ((System.ComponentModel.ISupportInitialize)dateRangeControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
            ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)newPagePerParty).EndInit();
            ((System.ComponentModel.ISupportInitialize)showInactiveParty).EndInit();
            ((System.ComponentModel.ISupportInitialize)partyRangeControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private Components.SectionDateRangeControl dateRangeControl;
        private Components.TitleOptionsControl titleOptionsControl;
        private Components.BaseOptionsControl baseOptionsControl;
        private Components.Invoices.PartyButtonEditControl partyRangeControl;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit newPagePerParty;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showInactiveParty;
    }
}

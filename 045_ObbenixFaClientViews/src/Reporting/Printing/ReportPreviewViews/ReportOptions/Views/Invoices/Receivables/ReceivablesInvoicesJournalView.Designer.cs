using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables
{
    partial class ReceivablesInvoicesJournalView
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
            this.titleOptionsControl = new TitleOptionsControl();
            this.baseOptionsControl = new BaseOptionsControl();
            this.withFrames = new OptionCheckEdit();
            this.printCurrentDate = new OptionCheckEdit();
            this.showInvoicesWithDetails = new OptionCheckEdit();
            this.showRecap = new OptionCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.withFrames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showInvoicesWithDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showRecap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.titleOptionsControl.Appearance.Options.UseBackColor = true;
            this.titleOptionsControl.AutoSize = true;
            this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.titleOptionsControl.Name = "titleOptionsControl";
            this.titleOptionsControl.PaddingBottom = 20;
            this.titleOptionsControl.PaddingSpace = 12;
            this.titleOptionsControl.PaddingTop = 16;
            this.titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            this.titleOptionsControl.Size = new System.Drawing.Size(537, 200);
            this.titleOptionsControl.SubTitle = "Subtitle";
            this.titleOptionsControl.TabIndex = 0;
            this.titleOptionsControl.Title = "Header and footer";
            this.titleOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.baseOptionsControl.Appearance.Options.UseBackColor = true;
            this.baseOptionsControl.AutoSize = true;
            this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.baseOptionsControl.Location = new System.Drawing.Point(0, 200);
            this.baseOptionsControl.Name = "baseOptionsControl";
            this.baseOptionsControl.PaddingBottom = 0;
            this.baseOptionsControl.PaddingSpace = 12;
            this.baseOptionsControl.PaddingTop = 16;
            this.baseOptionsControl.PanelControls.Add(this.withFrames);
            this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
            this.baseOptionsControl.PanelControls.Add(this.showInvoicesWithDetails);
            this.baseOptionsControl.PanelControls.Add(this.showRecap);
            this.baseOptionsControl.Size = new System.Drawing.Size(537, 120);
            this.baseOptionsControl.SubTitle = "Subtitle";
            this.baseOptionsControl.TabIndex = 1;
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
            this.showInvoicesWithDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.showInvoicesWithDetails.Checked = false;
            this.showInvoicesWithDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.showInvoicesWithDetails.Location = new System.Drawing.Point(0, 32);
            this.showInvoicesWithDetails.Name = "showInvoicesWithDetails";
            this.showInvoicesWithDetails.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showInvoicesWithDetails;
            this.showInvoicesWithDetails.Size = new System.Drawing.Size(268, 32);
            this.showInvoicesWithDetails.TabIndex = 2;
            this.showRecap.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.showRecap.Checked = false;
            this.showRecap.Dock = System.Windows.Forms.DockStyle.Top;
            this.showRecap.Location = new System.Drawing.Point(268, 32);
            this.showRecap.Name = "showRecap";
            this.showRecap.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showRecap;
            this.showRecap.Size = new System.Drawing.Size(268, 32);
            this.showRecap.TabIndex = 3;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.baseOptionsControl);
            this.Controls.Add(this.titleOptionsControl);
            this.MaximumSize = new System.Drawing.Size(537, 0);
            this.MinimumSize = new System.Drawing.Size(537, 0);
            this.Name = "ReceivablesInvoicesJournalView";
            this.Size = new System.Drawing.Size(537, 320);
            ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.withFrames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showInvoicesWithDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showRecap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TitleOptionsControl titleOptionsControl;
        private BaseOptionsControl baseOptionsControl;
        private OptionCheckEdit withFrames;
        private OptionCheckEdit printCurrentDate;
        private OptionCheckEdit showInvoicesWithDetails;
        private OptionCheckEdit showRecap;
    }
}

#nullable disable
namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Dynamic
{
    partial class PeriodDynamicControl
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PeriodDynamicControl));
            this.pnlFiscalYear = new System.Windows.Forms.Panel();
            this.chbStaticFiscalYear = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpFiscalYear = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit();
            this.lblFiscalYear = new DevExpress.XtraEditors.DescriptionLabel();
            this.pnlPresets = new System.Windows.Forms.Panel();
            this.pillsControl = new Obbenix.Fa.Client.Views.Common.Controls.PillsControl();
            this.lblPresets = new DevExpress.XtraEditors.DescriptionLabel();
            this.panelFiscalYear = new System.Windows.Forms.Panel();
            this.exeptionMessageControl = new Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.ValidationControl();
            this.lp_PreviousYear = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_From = new DevExpress.XtraEditors.LabelControl();
            this.lbl_To = new DevExpress.XtraEditors.LabelControl();
            this.dateFrom = new DevExpress.XtraEditors.ObbenixDateEdit();
            this.dateTo = new DevExpress.XtraEditors.ObbenixDateEdit();
            this.pnlFiscalYear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.chbStaticFiscalYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.lookUpFiscalYear.Properties)).BeginInit();
            this.pnlPresets.SuspendLayout();
            this.panelFiscalYear.SuspendLayout();
            this.lp_PreviousYear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.dateFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dateFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dateTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dateTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFiscalYear
            // 
            this.pnlFiscalYear.Controls.Add(this.chbStaticFiscalYear);
            this.pnlFiscalYear.Controls.Add(this.lookUpFiscalYear);
            this.pnlFiscalYear.Controls.Add(this.lblFiscalYear);
            resources.ApplyResources(this.pnlFiscalYear, "pnlFiscalYear");
            this.pnlFiscalYear.Name = "pnlFiscalYear";
            // 
            // chbStaticFiscalYear
            // 
            resources.ApplyResources(this.chbStaticFiscalYear, "chbStaticFiscalYear");
            this.chbStaticFiscalYear.Name = "chbStaticFiscalYear";
            this.chbStaticFiscalYear.Properties.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("chbStaticFiscalYear.Properties.Appearance.Font")));
            this.chbStaticFiscalYear.Properties.Appearance.Options.UseFont = true;
            this.chbStaticFiscalYear.Properties.Caption = resources.GetString("chbStaticFiscalYear.Properties.Caption");
            // 
            // lookUpFiscalYear
            // 
            resources.ApplyResources(this.lookUpFiscalYear, "lookUpFiscalYear");
            this.lookUpFiscalYear.Name = "lookUpFiscalYear";
            this.lookUpFiscalYear.Properties.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("lookUpFiscalYear.Properties.Appearance.Font")));
            this.lookUpFiscalYear.Properties.Appearance.Options.UseFont = true;
            this.lookUpFiscalYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines) (resources.GetObject("lookUpFiscalYear.Properties.Buttons")))),
            });
            this.lookUpFiscalYear.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpFiscalYear.Properties.Columns"), resources.GetString("lookUpFiscalYear.Properties.Columns1")),
            });
            this.lookUpFiscalYear.Properties.DisplayMember = "Name";
            this.lookUpFiscalYear.Properties.ShowHeader = false;
            // 
            // lblFiscalYear
            // 
            this.lblFiscalYear.AllowHtmlString = true;
            this.lblFiscalYear.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("lblFiscalYear.Appearance.Font")));
            this.lblFiscalYear.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblFiscalYear, "lblFiscalYear");
            this.lblFiscalYear.Name = "lblFiscalYear";
            // 
            // pnlPresets
            // 
            this.pnlPresets.Controls.Add(this.pillsControl);
            this.pnlPresets.Controls.Add(this.lblPresets);
            resources.ApplyResources(this.pnlPresets, "pnlPresets");
            this.pnlPresets.Name = "pnlPresets";
            // 
            // pillsControl
            // 
            this.pillsControl.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("pillsControl.Appearance.Font")));
            this.pillsControl.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.pillsControl, "pillsControl");
            this.pillsControl.Focusable = true;
            this.pillsControl.Name = "pillsControl";
            this.pillsControl.SelectedPillId = null;
            this.pillsControl.SingleScrollPanel = true;
            this.pillsControl.WrapPills = false;
            // 
            // lblPresets
            // 
            this.lblPresets.AllowHtmlString = true;
            this.lblPresets.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("lblPresets.Appearance.Font")));
            this.lblPresets.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblPresets, "lblPresets");
            this.lblPresets.Name = "lblPresets";
            // 
            // panelFiscalYear
            // 
            resources.ApplyResources(this.panelFiscalYear, "panelFiscalYear");
            this.panelFiscalYear.Controls.Add(this.exeptionMessageControl);
            this.panelFiscalYear.Controls.Add(this.lp_PreviousYear);
            this.panelFiscalYear.Name = "panelFiscalYear";
            // 
            // exeptionMessageControl
            // 
            this.exeptionMessageControl.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.exeptionMessageControl, "exeptionMessageControl");
            this.exeptionMessageControl.Name = "exeptionMessageControl";
            this.exeptionMessageControl.TabStop = false;
            // 
            // lp_PreviousYear
            // 
            resources.ApplyResources(this.lp_PreviousYear, "lp_PreviousYear");
            this.lp_PreviousYear.Controls.Add(this.lbl_From, 0, 0);
            this.lp_PreviousYear.Controls.Add(this.lbl_To, 1, 0);
            this.lp_PreviousYear.Controls.Add(this.dateFrom, 0, 1);
            this.lp_PreviousYear.Controls.Add(this.dateTo, 1, 1);
            this.lp_PreviousYear.Name = "lp_PreviousYear";
            // 
            // lbl_From
            // 
            this.lbl_From.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("lbl_From.Appearance.Font")));
            this.lbl_From.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lbl_From, "lbl_From");
            this.lbl_From.Name = "lbl_From";
            // 
            // lbl_To
            // 
            resources.ApplyResources(this.lbl_To, "lbl_To");
            this.lbl_To.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("lbl_To.Appearance.Font")));
            this.lbl_To.Appearance.Options.UseFont = true;
            this.lbl_To.Name = "lbl_To";
            // 
            // dateFrom
            // 
            resources.ApplyResources(this.dateFrom, "dateFrom");
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Properties.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("dateFrom.Properties.Appearance.Font")));
            this.dateFrom.Properties.Appearance.Options.UseFont = true;
            this.dateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines) (resources.GetObject("dateFrom.Properties.Buttons")))),
            });
            this.dateFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines) (resources.GetObject("dateFrom.Properties.CalendarTimeProperties.Buttons")))),
            });
            this.dateFrom.Properties.MaskSettings.Set("mask", "d");
            this.dateFrom.Properties.MaskSettings.Set("useAdvancingCaret", true);
            // 
            // dateTo
            // 
            resources.ApplyResources(this.dateTo, "dateTo");
            this.dateTo.Name = "dateTo";
            this.dateTo.Properties.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("dateTo.Properties.Appearance.Font")));
            this.dateTo.Properties.Appearance.Options.UseFont = true;
            this.dateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines) (resources.GetObject("dateTo.Properties.Buttons")))),
            });
            this.dateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines) (resources.GetObject("dateTo.Properties.CalendarTimeProperties.Buttons")))),
            });
            this.dateTo.Properties.MaskSettings.Set("mask", "d");
            this.dateTo.Properties.MaskSettings.Set("useAdvancingCaret", true);
            // 
            // PeriodDynamicControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color) (resources.GetObject("PeriodDynamicControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPresets);
            this.Controls.Add(this.panelFiscalYear);
            this.Controls.Add(this.pnlFiscalYear);
            this.Name = "PeriodDynamicControl";
            this.Title = "Period";
            this.Controls.SetChildIndex(this.pnlFiscalYear, 0);
            this.Controls.SetChildIndex(this.panelFiscalYear, 0);
            this.Controls.SetChildIndex(this.pnlPresets, 0);
            this.pnlFiscalYear.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.chbStaticFiscalYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.lookUpFiscalYear.Properties)).EndInit();
            this.pnlPresets.ResumeLayout(false);
            this.panelFiscalYear.ResumeLayout(false);
            this.lp_PreviousYear.ResumeLayout(false);
            this.lp_PreviousYear.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.dateFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dateFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dateTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dateTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    
        #endregion

        private Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit lookUpEditBudget;
        private System.Windows.Forms.Panel pnlFiscalYear;
        private DevExpress.XtraEditors.CheckEdit chbStaticFiscalYear;
        private Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit lookUpFiscalYear;
        private DevExpress.XtraEditors.DescriptionLabel lblFiscalYear;
        private System.Windows.Forms.Panel pnlPresets;
        private Obbenix.Fa.Client.Views.Common.Controls.PillsControl pillsControl;
        private DevExpress.XtraEditors.DescriptionLabel lblPresets;
        private System.Windows.Forms.Panel panelFiscalYear;
        private Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.ValidationControl exeptionMessageControl;
        private System.Windows.Forms.TableLayoutPanel lp_PreviousYear;
        private DevExpress.XtraEditors.LabelControl lbl_From;
        private DevExpress.XtraEditors.LabelControl lbl_To;
        private DevExpress.XtraEditors.ObbenixDateEdit dateFrom;
        private DevExpress.XtraEditors.ObbenixDateEdit dateTo;
        private DevExpress.XtraEditors.SimpleButton btn_resetDate;
    }
}

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components
{
    partial class PeriodSelectionControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeriodSelectionControl));
            lp_BalanceBudget = new System.Windows.Forms.TableLayoutPanel();
            lbl_BalanceBudget = new DevExpress.XtraEditors.LabelControl();
            lbl_Budget = new DevExpress.XtraEditors.LabelControl();
            lookUpBalanceBudget = new Common.Controls.ObbenixLookUpEdit();
            lookUpBudget = new Common.Controls.ObbenixLookUpEdit();
            dateRangeControl = new Common.Controls.DateRangeControl();
            pn_FiscalYear = new System.Windows.Forms.Panel();
            lookUpFiscalYear = new Common.Controls.ObbenixLookUpEdit();
            lp_BalanceBudget.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpBalanceBudget.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lookUpBudget.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateRangeControl).BeginInit();
            pn_FiscalYear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpFiscalYear.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // lp_BalanceBudget
            // 
            resources.ApplyResources(lp_BalanceBudget, "lp_BalanceBudget");
            lp_BalanceBudget.Controls.Add(lbl_BalanceBudget, 0, 0);
            lp_BalanceBudget.Controls.Add(lbl_Budget, 1, 0);
            lp_BalanceBudget.Controls.Add(lookUpBalanceBudget, 0, 1);
            lp_BalanceBudget.Controls.Add(lookUpBudget, 1, 1);
            lp_BalanceBudget.Name = "lp_BalanceBudget";
            // 
            // lbl_BalanceBudget
            // 
            lbl_BalanceBudget.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_BalanceBudget.Appearance.Font");
            lbl_BalanceBudget.Appearance.Options.UseFont = true;
            resources.ApplyResources(lbl_BalanceBudget, "lbl_BalanceBudget");
            lbl_BalanceBudget.Name = "lbl_BalanceBudget";
            // 
            // lbl_Budget
            // 
            resources.ApplyResources(lbl_Budget, "lbl_Budget");
            lbl_Budget.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_Budget.Appearance.Font");
            lbl_Budget.Appearance.Options.UseFont = true;
            lbl_Budget.Name = "lbl_Budget";
            // 
            // lookUpBalanceBudget
            // 
            resources.ApplyResources(lookUpBalanceBudget, "lookUpBalanceBudget");
            lookUpBalanceBudget.Name = "lookUpBalanceBudget";
            lookUpBalanceBudget.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lookUpBalanceBudget.Properties.Appearance.Font");
            lookUpBalanceBudget.Properties.Appearance.Options.UseFont = true;
            lookUpBalanceBudget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpBalanceBudget.Properties.Buttons"))) });
            lookUpBalanceBudget.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpBalanceBudget.Properties.Columns"), resources.GetString("lookUpBalanceBudget.Properties.Columns1"), (int)resources.GetObject("lookUpBalanceBudget.Properties.Columns2"), (DevExpress.Utils.FormatType)resources.GetObject("lookUpBalanceBudget.Properties.Columns3"), resources.GetString("lookUpBalanceBudget.Properties.Columns4"), (bool)resources.GetObject("lookUpBalanceBudget.Properties.Columns5"), (DevExpress.Utils.HorzAlignment)resources.GetObject("lookUpBalanceBudget.Properties.Columns6"), (DevExpress.Data.ColumnSortOrder)resources.GetObject("lookUpBalanceBudget.Properties.Columns7"), (DevExpress.Utils.DefaultBoolean)resources.GetObject("lookUpBalanceBudget.Properties.Columns8")) });
            lookUpBalanceBudget.Properties.DisplayFormat.FormatString = "d";
            lookUpBalanceBudget.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            lookUpBalanceBudget.Properties.DisplayMember = "Name";
            lookUpBalanceBudget.Properties.EditFormat.FormatString = "d";
            lookUpBalanceBudget.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            lookUpBalanceBudget.Properties.NullText = resources.GetString("lookUpBalanceBudget.Properties.NullText");
            lookUpBalanceBudget.Properties.ShowHeader = false;
            lookUpBalanceBudget.Properties.ValueMember = "Id";
            // 
            // lookUpBudget
            // 
            resources.ApplyResources(lookUpBudget, "lookUpBudget");
            lookUpBudget.Name = "lookUpBudget";
            lookUpBudget.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lookUpBudget.Properties.Appearance.Font");
            lookUpBudget.Properties.Appearance.Options.UseFont = true;
            lookUpBudget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpBudget.Properties.Buttons"))) });
            lookUpBudget.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpBudget.Properties.Columns"), resources.GetString("lookUpBudget.Properties.Columns1")) });
            lookUpBudget.Properties.DisplayMember = "Name";
            lookUpBudget.Properties.NullText = resources.GetString("lookUpBudget.Properties.NullText");
            lookUpBudget.Properties.ShowHeader = false;
            lookUpBudget.Properties.ValueMember = "Id";
            // 
            // dateRangeControl
            // 
            dateRangeControl.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("dateRangeControl.Appearance.BackColor");
            dateRangeControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(dateRangeControl, "dateRangeControl");
            dateRangeControl.Name = "dateRangeControl";
            dateRangeControl.SelectionStyle = Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFY;
            // 
            // pn_FiscalYear
            // 
            pn_FiscalYear.Controls.Add(lookUpFiscalYear);
            resources.ApplyResources(pn_FiscalYear, "pn_FiscalYear");
            pn_FiscalYear.Name = "pn_FiscalYear";
            // 
            // lookUpFiscalYear
            // 
            resources.ApplyResources(lookUpFiscalYear, "lookUpFiscalYear");
            lookUpFiscalYear.Name = "lookUpFiscalYear";
            lookUpFiscalYear.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lookUpFiscalYear.Properties.Appearance.Font");
            lookUpFiscalYear.Properties.Appearance.Options.UseFont = true;
            lookUpFiscalYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpFiscalYear.Properties.Buttons"))) });
            lookUpFiscalYear.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpFiscalYear.Properties.Columns"), resources.GetString("lookUpFiscalYear.Properties.Columns1")) });
            lookUpFiscalYear.Properties.DisplayMember = "Name";
            lookUpFiscalYear.Properties.ShowHeader = false;
            lookUpFiscalYear.Properties.ValueMember = "Id";
            // 
            // PeriodSelectionControl
            // 
            Appearance.BackColor = (System.Drawing.Color)resources.GetObject("PeriodSelectionControl.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            Controls.Add(lp_BalanceBudget);
            Controls.Add(dateRangeControl);
            Controls.Add(pn_FiscalYear);
            DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            Name = "PeriodSelectionControl";
            Title = "Period";
            Controls.SetChildIndex(pn_FiscalYear, 0);
            Controls.SetChildIndex(dateRangeControl, 0);
            Controls.SetChildIndex(lp_BalanceBudget, 0);
            lp_BalanceBudget.ResumeLayout(false);
            lp_BalanceBudget.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpBalanceBudget.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lookUpBudget.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateRangeControl).EndInit();
            pn_FiscalYear.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lookUpFiscalYear.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        private System.Windows.Forms.TableLayoutPanel lp_BalanceBudget;
        private DevExpress.XtraEditors.LabelControl lbl_BalanceBudget;
        private DevExpress.XtraEditors.LabelControl lbl_Budget;
        private Common.Controls.ObbenixLookUpEdit lookUpBalanceBudget;
        private Common.Controls.ObbenixLookUpEdit lookUpBudget;
        private System.Windows.Forms.Panel pn_FiscalYear;
        private Common.Controls.DateRangeControl dateRangeControl;
        private Common.Controls.ObbenixLookUpEdit lookUpFiscalYear;
    }
}

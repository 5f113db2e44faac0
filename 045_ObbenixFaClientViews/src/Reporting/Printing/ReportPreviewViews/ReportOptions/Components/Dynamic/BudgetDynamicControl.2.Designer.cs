using System.ComponentModel;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Dynamic
{
    public partial class BudgetDynamicControl
    {
        private Panel pn_Budget;
        private ObbenixLookUpEdit lookUpEditBudget;
        private DescriptionLabel lbl_BudgetSubTitle;
        private FlowLayoutPanel flowLayoutPanel;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BudgetDynamicControl));
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pn_Budget = new System.Windows.Forms.Panel();
            this.lookUpEditBudget = new Common.Controls.ObbenixLookUpEdit();
            this.lbl_BudgetSubTitle = new DevExpress.XtraEditors.DescriptionLabel();
            this.pn_Budget.SuspendLayout();
            this.lookUpEditBudget.Properties.BeginInit();
            this.BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // pn_Budget
            // 
            this.pn_Budget.Controls.Add(this.lookUpEditBudget);
            this.pn_Budget.Controls.Add(this.lbl_BudgetSubTitle);
            resources.ApplyResources(this.pn_Budget, "pn_Budget");
            this.pn_Budget.Name = "pn_Budget";
            // 
            // lookUpEditBudget
            // 
            resources.ApplyResources(this.lookUpEditBudget, "lookUpEditBudget");
            this.lookUpEditBudget.Name = "lookUpEditBudget";
            this.lookUpEditBudget.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpEditBudget.Properties.Appearance.Font")));
            this.lookUpEditBudget.Properties.Appearance.Options.UseFont = true;
            this.lookUpEditBudget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditBudget.Properties.Buttons")))) });
            this.lookUpEditBudget.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditBudget.Properties.Columns"), resources.GetString("lookUpEditBudget.Properties.Columns1"), ((int)(resources.GetObject("lookUpEditBudget.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpEditBudget.Properties.Columns3"))), resources.GetString("lookUpEditBudget.Properties.Columns4"), ((bool)(resources.GetObject("lookUpEditBudget.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpEditBudget.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpEditBudget.Properties.Columns7"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpEditBudget.Properties.Columns8")))) });
            this.lookUpEditBudget.Properties.DisplayMember = "Name";
            this.lookUpEditBudget.Properties.ShowHeader = false;
            this.lookUpEditBudget.Properties.ValueMember = "Id";
            // 
            // lbl_BudgetSubTitle
            // 
            this.lbl_BudgetSubTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_BudgetSubTitle.Appearance.Font")));
            this.lbl_BudgetSubTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lbl_BudgetSubTitle, "lbl_BudgetSubTitle");
            this.lbl_BudgetSubTitle.Name = "lbl_BudgetSubTitle";
            // 
            // BudgetDynamicControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("BudgetDynamicControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.pn_Budget);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.Name = "BudgetDynamicControl";
            this.Title = "Budget";
            this.Controls.SetChildIndex(this.pn_Budget, 0);
            this.pn_Budget.ResumeLayout(false);
            this.lookUpEditBudget.Properties.EndInit();
            this.EndInit();
            this.ResumeLayout(false);
        }
    }
}

using System.ComponentModel;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Dynamic
{
    public partial class FormulaDynamicControl
    {
        private FlowLayoutPanel flowLayoutPanel;
        private Panel pn_Budget;
        private DescriptionLabel lbl_BudgetSubTitle;
        private TextEdit lookUpEditFormula;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormulaDynamicControl));
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pn_Budget = new System.Windows.Forms.Panel();
            this.lookUpEditFormula = new DevExpress.XtraEditors.TextEdit();
            this.lbl_BudgetSubTitle = new DevExpress.XtraEditors.DescriptionLabel();
            this.pn_Budget.SuspendLayout();
            this.lookUpEditFormula.Properties.BeginInit();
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
            this.pn_Budget.Controls.Add(this.lookUpEditFormula);
            this.pn_Budget.Controls.Add(this.lbl_BudgetSubTitle);
            resources.ApplyResources(this.pn_Budget, "pn_Budget");
            this.pn_Budget.Name = "pn_Budget";
            // 
            // lookUpEditFormula
            // 
            resources.ApplyResources(this.lookUpEditFormula, "lookUpEditFormula");
            this.lookUpEditFormula.Name = "lookUpEditFormula";
            this.lookUpEditFormula.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpEditFormula.Properties.Appearance.Font")));
            this.lookUpEditFormula.Properties.Appearance.Options.UseFont = true;
            this.lookUpEditFormula.Properties.NullText = resources.GetString("lookUpEditFormula.Properties.NullText");
            // 
            // lbl_BudgetSubTitle
            // 
            this.lbl_BudgetSubTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_BudgetSubTitle.Appearance.Font")));
            this.lbl_BudgetSubTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lbl_BudgetSubTitle, "lbl_BudgetSubTitle");
            this.lbl_BudgetSubTitle.Name = "lbl_BudgetSubTitle";
            // 
            // FormulaDynamicControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("FormulaDynamicControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.pn_Budget);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.Name = "FormulaDynamicControl";
            this.Title = "Formula";
            this.Controls.SetChildIndex(this.pn_Budget, 0);
            this.pn_Budget.ResumeLayout(false);
            this.lookUpEditFormula.Properties.EndInit();
            this.EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows a cost-center picker section whose lookup is bound to a report option named by the caller.
 * Bind applies resources and chooses whether that option stores a cost center's Code or its Id. It
 * then binds the editor value and keeps the lookup's list in step with the view model's
 * CostCenters.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Properties;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public class SimpleCostCenterControl : SectionControl
{  
    public SimpleCostCenterControl()
    {
        InitializeComponent();
    }

    public void Bind(IBaseCostCentersViewModel vm, CompositeDisposable disposables, string costCenterProperty)
    {
        ControlHelper.ApplyResources(this, vm.ViewModel);

        // When the property name is null, nothing is bound and only the resources are applied.
        if (costCenterProperty != null)
        {
            // The option name decides what is stored, ignoring case: "costCenterCode" stores the
            // Code, while "costCenter1" stores the Id.
            if (costCenterProperty.Contains("Code", StringComparison.OrdinalIgnoreCase))
            {
                lookUpCostCenter.Properties.ValueMember = "Code";
            }
            else
            {
                lookUpCostCenter.Properties.ValueMember = "Id";
            }

            lookUpCostCenter.BindDynamicOptions("EditValue", vm.Options, costCenterProperty, disposables);

            // Emits the current list and each later one, skipping nulls. DisposeWith ends the
            // subscription when the disposables are disposed.
            vm.WhenAnyValue(x => x.CostCenters)
                .WhereNotNull()
                .Subscribe(lookUpCostCenter.AssignCostCenter)
                .DisposeWith(disposables);
        }
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleCostCenterControl));
            panelCC = new Panel();
            lookUpCostCenter = new CostCenterLookupEditControl();
            lblCostCenter = new DevExpress.XtraEditors.DescriptionLabel();
            panelCC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter.Properties).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // panelCC
            // 
            panelCC.Controls.Add(lookUpCostCenter);
            panelCC.Controls.Add(lblCostCenter);
            resources.ApplyResources(panelCC, "panelCC");
            panelCC.Name = "panelCC";
            // 
            // lookUpCostCenter
            // 
            resources.ApplyResources(lookUpCostCenter, "lookUpCostCenter");
            lookUpCostCenter.Name = "lookUpCostCenter";
            lookUpCostCenter.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lookUpCostCenter.Properties.Appearance.Font");
            lookUpCostCenter.Properties.Appearance.Options.UseFont = true;
            lookUpCostCenter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpCostCenter.Properties.Buttons")) });
            lookUpCostCenter.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter.Properties.Columns"), resources.GetString("lookUpCostCenter.Properties.Columns1"), (int)resources.GetObject("lookUpCostCenter.Properties.Columns2"), (DevExpress.Utils.FormatType)resources.GetObject("lookUpCostCenter.Properties.Columns3"), resources.GetString("lookUpCostCenter.Properties.Columns4"), (bool)resources.GetObject("lookUpCostCenter.Properties.Columns5"), (DevExpress.Utils.HorzAlignment)resources.GetObject("lookUpCostCenter.Properties.Columns6"), (DevExpress.Data.ColumnSortOrder)resources.GetObject("lookUpCostCenter.Properties.Columns7"), (DevExpress.Utils.DefaultBoolean)resources.GetObject("lookUpCostCenter.Properties.Columns8")), new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter.Properties.Columns9"), resources.GetString("lookUpCostCenter.Properties.Columns10"), (int)resources.GetObject("lookUpCostCenter.Properties.Columns11"), (DevExpress.Utils.FormatType)resources.GetObject("lookUpCostCenter.Properties.Columns12"), resources.GetString("lookUpCostCenter.Properties.Columns13"), (bool)resources.GetObject("lookUpCostCenter.Properties.Columns14"), (DevExpress.Utils.HorzAlignment)resources.GetObject("lookUpCostCenter.Properties.Columns15"), (DevExpress.Data.ColumnSortOrder)resources.GetObject("lookUpCostCenter.Properties.Columns16"), (DevExpress.Utils.DefaultBoolean)resources.GetObject("lookUpCostCenter.Properties.Columns17")) });
            lookUpCostCenter.Properties.DisplayMember = "Code";
            lookUpCostCenter.Properties.ValueMember = "Id";
            // 
            // lblCostCenter
            // 
            lblCostCenter.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblCostCenter.Appearance.Font");
            lblCostCenter.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblCostCenter, "lblCostCenter");
            lblCostCenter.Name = "lblCostCenter";
            // 
            // SimpleCostCenterControl
            // 
            Appearance.BackColor = (Color)resources.GetObject("SimpleCostCenterControl.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelCC);
            DoubleBuffered = true; // This prevents the flickering when the control is redrawn.
            Name = "SimpleCostCenterControl";
            Title = "Cost Center";
            Controls.SetChildIndex(panelCC, 0);
            panelCC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter.Properties).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
    }

    private Panel panelCC;
    private CostCenterLookupEditControl lookUpCostCenter;
    private DevExpress.XtraEditors.DescriptionLabel lblCostCenter;

    #endregion
}

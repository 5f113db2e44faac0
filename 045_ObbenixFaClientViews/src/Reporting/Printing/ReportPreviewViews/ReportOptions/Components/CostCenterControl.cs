/*
 * Shows seven cost-center pickers, each a lookup editor with a label in its own panel, as one
 * report-options section. InitializeComponent builds them with fixed defaults, and Bind later ties
 * each picker to an option property on the view model and keeps its list of choices in step with
 * the view model. Every subscription goes into the caller's CompositeDisposable, so disposing it
 * ends all updates for the section.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using ReactiveUI;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components
{
    public class CostCenterControl : SectionControl
    {
        private Panel panelCC1;
        private CostCenterLookupEditControl lookUpCostCenter1;
        private DevExpress.XtraEditors.DescriptionLabel lblCostCenter1;
        private Panel panelCC2;
        private CostCenterLookupEditControl lookUpCostCenter2;
        private DevExpress.XtraEditors.DescriptionLabel lblCostCenter2;
        private Panel panelCC3;
        private CostCenterLookupEditControl lookUpCostCenter3;
        private DevExpress.XtraEditors.DescriptionLabel lblCostCenter3;
        private Panel panelCC4;
        private CostCenterLookupEditControl lookUpCostCenter4;
        private DevExpress.XtraEditors.DescriptionLabel lblCostCenter4;
        private Panel panelCC5;
        private CostCenterLookupEditControl lookUpCostCenter5;
        private DevExpress.XtraEditors.DescriptionLabel lblCostCenter5;
        private Panel panelCC6;
        private CostCenterLookupEditControl lookUpCostCenter6;
        private DevExpress.XtraEditors.DescriptionLabel lblCostCenter6;
        private Panel panelCC7;
        private CostCenterLookupEditControl lookUpCostCenter7;
        private DevExpress.XtraEditors.DescriptionLabel lblCostCenter7;
        public CostCenterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Slots match by position: costCenterProperty1 drives lookUpCostCenter1, and so on up to
        /// the seventh. Passing null for a slot leaves that picker unbound and without a list.
        /// </summary>
        public void Bind(IBaseCostCentersViewModel vm, CompositeDisposable disposables,
            string costCenterProperty1, string costCenterProperty2, string costCenterProperty3, string costCenterProperty4, string costCenterProperty5, string costCenterProperty6, string costCenterProperty7)
        {
            this.ApplyResources(vm.ViewModel);

            BindCostCenter(lookUpCostCenter1, vm, disposables, costCenterProperty1);
            BindCostCenter(lookUpCostCenter2, vm, disposables, costCenterProperty2);
            BindCostCenter(lookUpCostCenter3, vm, disposables, costCenterProperty3);

            BindCostCenter(lookUpCostCenter4, vm, disposables, costCenterProperty4);
            BindCostCenter(lookUpCostCenter5, vm, disposables, costCenterProperty5);
            BindCostCenter(lookUpCostCenter6, vm, disposables, costCenterProperty6);
            BindCostCenter(lookUpCostCenter7, vm, disposables, costCenterProperty7);
        }
        
        private void BindCostCenter(CostCenterLookupEditControl lookUpCostCenter, IBaseCostCentersViewModel vm, CompositeDisposable disposables, string costCenterProperty)
        {
            if (costCenterProperty != null)
            {
                // The property name picks what the picker stores. For example, "CostCenterCode1"
                // contains "code" ignoring case, so the picker stores the Code member; any other
                // name stores Id.
                if (costCenterProperty.Contains("Code", StringComparison.OrdinalIgnoreCase))
                {
                    lookUpCostCenter.Properties.ValueMember = "Code";
                }
                else
                {
                    lookUpCostCenter.Properties.ValueMember = "Id";
                }

                lookUpCostCenter.BindDynamicOptions("EditValue", vm.Options, costCenterProperty, disposables);

                // WhenAnyValue emits the current list when subscribed, so a list that is already
                // loaded is assigned at once. WhereNotNull drops null lists, so the picker keeps
                // its last list until a non-null one arrives.
                vm.WhenAnyValue(x => x.CostCenters)
                    .WhereNotNull()
                    .Subscribe(lookUpCostCenter.AssignCostCenter)
                    .DisposeWith(disposables);
            }

        }


        /// <summary>
        /// Sizes, fonts, buttons and columns come from the resource file. Each picker starts with
        /// DisplayMember "Code" and ValueMember "Id", and BindCostCenter may later replace
        /// ValueMember.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCenterControl));
            panelCC1 = new System.Windows.Forms.Panel();
            lookUpCostCenter1 = new CostCenterLookupEditControl();
            lblCostCenter1 = new DevExpress.XtraEditors.DescriptionLabel();
            panelCC2 = new System.Windows.Forms.Panel();
            lookUpCostCenter2 = new CostCenterLookupEditControl();
            lblCostCenter2 = new DevExpress.XtraEditors.DescriptionLabel();
            panelCC3 = new System.Windows.Forms.Panel();
            lookUpCostCenter3 = new CostCenterLookupEditControl();
            lblCostCenter3 = new DevExpress.XtraEditors.DescriptionLabel();
            panelCC4 = new System.Windows.Forms.Panel();
            lookUpCostCenter4 = new CostCenterLookupEditControl();
            lblCostCenter4 = new DevExpress.XtraEditors.DescriptionLabel();
            panelCC5 = new System.Windows.Forms.Panel();
            lookUpCostCenter5 = new CostCenterLookupEditControl();
            lblCostCenter5 = new DevExpress.XtraEditors.DescriptionLabel();
            panelCC6 = new System.Windows.Forms.Panel();
            lookUpCostCenter6 = new CostCenterLookupEditControl();
            lblCostCenter6 = new DevExpress.XtraEditors.DescriptionLabel();
            panelCC7 = new System.Windows.Forms.Panel();
            lookUpCostCenter7 = new CostCenterLookupEditControl();
            lblCostCenter7 = new DevExpress.XtraEditors.DescriptionLabel();
            panelCC1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter1.Properties).BeginInit();
            panelCC2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter2.Properties).BeginInit();
            panelCC3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter3.Properties).BeginInit();
            panelCC4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter4.Properties).BeginInit();
            panelCC5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter5.Properties).BeginInit();
            panelCC6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter6.Properties).BeginInit();
            panelCC7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter7.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // panelCC1
            // 
            panelCC1.Controls.Add(lookUpCostCenter1);
            panelCC1.Controls.Add(lblCostCenter1);
            resources.ApplyResources(panelCC1, "panelCC1");
            panelCC1.Name = "panelCC1";
            // 
            // lookUpCostCenter1
            // 
            resources.ApplyResources(lookUpCostCenter1, "lookUpCostCenter1");
            lookUpCostCenter1.Name = "lookUpCostCenter1";
            lookUpCostCenter1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpCostCenter1.Properties.Appearance.Font")));
            lookUpCostCenter1.Properties.Appearance.Options.UseFont = true;
            lookUpCostCenter1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpCostCenter1.Properties.Buttons"))) });
            lookUpCostCenter1.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter1.Properties.Columns"), resources.GetString("lookUpCostCenter1.Properties.Columns1"), ((int)(resources.GetObject("lookUpCostCenter1.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter1.Properties.Columns3"))), resources.GetString("lookUpCostCenter1.Properties.Columns4"), ((bool)(resources.GetObject("lookUpCostCenter1.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter1.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter1.Properties.Columns7"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter1.Properties.Columns8")))), new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter1.Properties.Columns9"), resources.GetString("lookUpCostCenter1.Properties.Columns10"), ((int)(resources.GetObject("lookUpCostCenter1.Properties.Columns11"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter1.Properties.Columns12"))), resources.GetString("lookUpCostCenter1.Properties.Columns13"), ((bool)(resources.GetObject("lookUpCostCenter1.Properties.Columns14"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter1.Properties.Columns15"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter1.Properties.Columns16"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter1.Properties.Columns17")))) });
            lookUpCostCenter1.Properties.DisplayMember = "Code";
            lookUpCostCenter1.Properties.ValueMember = "Id";
            // 
            // lblCostCenter1
            // 
            lblCostCenter1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblCostCenter1.Appearance.Font")));
            lblCostCenter1.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblCostCenter1, "lblCostCenter1");
            lblCostCenter1.Name = "lblCostCenter1";
            // 
            // panelCC2
            // 
            panelCC2.Controls.Add(lookUpCostCenter2);
            panelCC2.Controls.Add(lblCostCenter2);
            resources.ApplyResources(panelCC2, "panelCC2");
            panelCC2.Name = "panelCC2";
            // 
            // lookUpCostCenter2
            // 
            resources.ApplyResources(lookUpCostCenter2, "lookUpCostCenter2");
            lookUpCostCenter2.Name = "lookUpCostCenter2";
            lookUpCostCenter2.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpCostCenter2.Properties.Appearance.Font")));
            lookUpCostCenter2.Properties.Appearance.Options.UseFont = true;
            lookUpCostCenter2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpCostCenter2.Properties.Buttons"))) });
            lookUpCostCenter2.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter2.Properties.Columns"), resources.GetString("lookUpCostCenter2.Properties.Columns1"), ((int)(resources.GetObject("lookUpCostCenter2.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter2.Properties.Columns3"))), resources.GetString("lookUpCostCenter2.Properties.Columns4"), ((bool)(resources.GetObject("lookUpCostCenter2.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter2.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter2.Properties.Columns7"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter2.Properties.Columns8")))), new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter2.Properties.Columns9"), resources.GetString("lookUpCostCenter2.Properties.Columns10"), ((int)(resources.GetObject("lookUpCostCenter2.Properties.Columns11"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter2.Properties.Columns12"))), resources.GetString("lookUpCostCenter2.Properties.Columns13"), ((bool)(resources.GetObject("lookUpCostCenter2.Properties.Columns14"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter2.Properties.Columns15"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter2.Properties.Columns16"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter2.Properties.Columns17")))) });
            lookUpCostCenter2.Properties.DisplayMember = "Code";
            lookUpCostCenter2.Properties.ValueMember = "Id";
            // 
            // lblCostCenter2
            // 
            lblCostCenter2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblCostCenter2.Appearance.Font")));
            lblCostCenter2.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblCostCenter2, "lblCostCenter2");
            lblCostCenter2.Name = "lblCostCenter2";
            // 
            // panelCC3
            // 
            panelCC3.Controls.Add(lookUpCostCenter3);
            panelCC3.Controls.Add(lblCostCenter3);
            resources.ApplyResources(panelCC3, "panelCC3");
            panelCC3.Name = "panelCC3";
            // 
            // lookUpCostCenter3
            // 
            resources.ApplyResources(lookUpCostCenter3, "lookUpCostCenter3");
            lookUpCostCenter3.Name = "lookUpCostCenter3";
            lookUpCostCenter3.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpCostCenter3.Properties.Appearance.Font")));
            lookUpCostCenter3.Properties.Appearance.Options.UseFont = true;
            lookUpCostCenter3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpCostCenter3.Properties.Buttons"))) });
            lookUpCostCenter3.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter3.Properties.Columns"), resources.GetString("lookUpCostCenter3.Properties.Columns1"), ((int)(resources.GetObject("lookUpCostCenter3.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter3.Properties.Columns3"))), resources.GetString("lookUpCostCenter3.Properties.Columns4"), ((bool)(resources.GetObject("lookUpCostCenter3.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter3.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter3.Properties.Columns7"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter3.Properties.Columns8")))), new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter3.Properties.Columns9"), resources.GetString("lookUpCostCenter3.Properties.Columns10"), ((int)(resources.GetObject("lookUpCostCenter3.Properties.Columns11"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter3.Properties.Columns12"))), resources.GetString("lookUpCostCenter3.Properties.Columns13"), ((bool)(resources.GetObject("lookUpCostCenter3.Properties.Columns14"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter3.Properties.Columns15"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter3.Properties.Columns16"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter3.Properties.Columns17")))) });
            lookUpCostCenter3.Properties.DisplayMember = "Code";
            lookUpCostCenter3.Properties.ValueMember = "Id";
            // 
            // lblCostCenter3
            // 
            lblCostCenter3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblCostCenter3.Appearance.Font")));
            lblCostCenter3.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblCostCenter3, "lblCostCenter3");
            lblCostCenter3.Name = "lblCostCenter3";
            // 
            // panelCC4
            // 
            panelCC4.Controls.Add(lookUpCostCenter4);
            panelCC4.Controls.Add(lblCostCenter4);
            resources.ApplyResources(panelCC4, "panelCC4");
            panelCC4.Name = "panelCC4";
            // 
            // lookUpCostCenter4
            // 
            resources.ApplyResources(lookUpCostCenter4, "lookUpCostCenter4");
            lookUpCostCenter4.Name = "lookUpCostCenter4";
            lookUpCostCenter4.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpCostCenter4.Properties.Appearance.Font")));
            lookUpCostCenter4.Properties.Appearance.Options.UseFont = true;
            lookUpCostCenter4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpCostCenter4.Properties.Buttons"))) });
            lookUpCostCenter4.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter4.Properties.Columns"), resources.GetString("lookUpCostCenter4.Properties.Columns1"), ((int)(resources.GetObject("lookUpCostCenter4.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter4.Properties.Columns3"))), resources.GetString("lookUpCostCenter4.Properties.Columns4"), ((bool)(resources.GetObject("lookUpCostCenter4.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter4.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter4.Properties.Columns7"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter4.Properties.Columns8")))), new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter4.Properties.Columns9"), resources.GetString("lookUpCostCenter4.Properties.Columns10"), ((int)(resources.GetObject("lookUpCostCenter4.Properties.Columns11"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter4.Properties.Columns12"))), resources.GetString("lookUpCostCenter4.Properties.Columns13"), ((bool)(resources.GetObject("lookUpCostCenter4.Properties.Columns14"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter4.Properties.Columns15"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter4.Properties.Columns16"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter4.Properties.Columns17")))) });
            lookUpCostCenter4.Properties.DisplayMember = "Code";
            lookUpCostCenter4.Properties.ValueMember = "Id";
            // 
            // lblCostCenter4
            // 
            lblCostCenter4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblCostCenter4.Appearance.Font")));
            lblCostCenter4.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblCostCenter4, "lblCostCenter4");
            lblCostCenter4.Name = "lblCostCenter4";
            // 
            // panelCC5
            // 
            panelCC5.Controls.Add(lookUpCostCenter5);
            panelCC5.Controls.Add(lblCostCenter5);
            resources.ApplyResources(panelCC5, "panelCC5");
            panelCC5.Name = "panelCC5";
            // 
            // lookUpCostCenter5
            // 
            resources.ApplyResources(lookUpCostCenter5, "lookUpCostCenter5");
            lookUpCostCenter5.Name = "lookUpCostCenter5";
            lookUpCostCenter5.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpCostCenter5.Properties.Appearance.Font")));
            lookUpCostCenter5.Properties.Appearance.Options.UseFont = true;
            lookUpCostCenter5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpCostCenter5.Properties.Buttons"))) });
            lookUpCostCenter5.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter5.Properties.Columns"), resources.GetString("lookUpCostCenter5.Properties.Columns1"), ((int)(resources.GetObject("lookUpCostCenter5.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter5.Properties.Columns3"))), resources.GetString("lookUpCostCenter5.Properties.Columns4"), ((bool)(resources.GetObject("lookUpCostCenter5.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter5.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter5.Properties.Columns7"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter5.Properties.Columns8")))), new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter5.Properties.Columns9"), resources.GetString("lookUpCostCenter5.Properties.Columns10"), ((int)(resources.GetObject("lookUpCostCenter5.Properties.Columns11"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter5.Properties.Columns12"))), resources.GetString("lookUpCostCenter5.Properties.Columns13"), ((bool)(resources.GetObject("lookUpCostCenter5.Properties.Columns14"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter5.Properties.Columns15"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter5.Properties.Columns16"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter5.Properties.Columns17")))) });
            lookUpCostCenter5.Properties.DisplayMember = "Code";
            lookUpCostCenter5.Properties.ValueMember = "Id";
            // 
            // lblCostCenter5
            // 
            lblCostCenter5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblCostCenter5.Appearance.Font")));
            lblCostCenter5.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblCostCenter5, "lblCostCenter5");
            lblCostCenter5.Name = "lblCostCenter5";
            // 
            // panelCC6
            // 
            panelCC6.Controls.Add(lookUpCostCenter6);
            panelCC6.Controls.Add(lblCostCenter6);
            resources.ApplyResources(panelCC6, "panelCC6");
            panelCC6.Name = "panelCC6";
            // 
            // lookUpCostCenter6
            // 
            resources.ApplyResources(lookUpCostCenter6, "lookUpCostCenter6");
            lookUpCostCenter6.Name = "lookUpCostCenter6";
            lookUpCostCenter6.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpCostCenter6.Properties.Appearance.Font")));
            lookUpCostCenter6.Properties.Appearance.Options.UseFont = true;
            lookUpCostCenter6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpCostCenter6.Properties.Buttons"))) });
            lookUpCostCenter6.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter6.Properties.Columns"), resources.GetString("lookUpCostCenter6.Properties.Columns1"), ((int)(resources.GetObject("lookUpCostCenter6.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter6.Properties.Columns3"))), resources.GetString("lookUpCostCenter6.Properties.Columns4"), ((bool)(resources.GetObject("lookUpCostCenter6.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter6.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter6.Properties.Columns7"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter6.Properties.Columns8")))), new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter6.Properties.Columns9"), resources.GetString("lookUpCostCenter6.Properties.Columns10"), ((int)(resources.GetObject("lookUpCostCenter6.Properties.Columns11"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter6.Properties.Columns12"))), resources.GetString("lookUpCostCenter6.Properties.Columns13"), ((bool)(resources.GetObject("lookUpCostCenter6.Properties.Columns14"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter6.Properties.Columns15"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter6.Properties.Columns16"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter6.Properties.Columns17")))) });
            lookUpCostCenter6.Properties.DisplayMember = "Code";
            lookUpCostCenter6.Properties.ValueMember = "Id";
            // 
            // lblCostCenter6
            // 
            lblCostCenter6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblCostCenter6.Appearance.Font")));
            lblCostCenter6.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblCostCenter6, "lblCostCenter6");
            lblCostCenter6.Name = "lblCostCenter6";
            // 
            // panelCC7
            // 
            panelCC7.Controls.Add(lookUpCostCenter7);
            panelCC7.Controls.Add(lblCostCenter7);
            resources.ApplyResources(panelCC7, "panelCC7");
            panelCC7.Name = "panelCC7";
            // 
            // lookUpCostCenter7
            // 
            resources.ApplyResources(lookUpCostCenter7, "lookUpCostCenter7");
            lookUpCostCenter7.Name = "lookUpCostCenter7";
            lookUpCostCenter7.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpCostCenter7.Properties.Appearance.Font")));
            lookUpCostCenter7.Properties.Appearance.Options.UseFont = true;
            lookUpCostCenter7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpCostCenter7.Properties.Buttons"))) });
            lookUpCostCenter7.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter7.Properties.Columns"), resources.GetString("lookUpCostCenter7.Properties.Columns1"), ((int)(resources.GetObject("lookUpCostCenter7.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter7.Properties.Columns3"))), resources.GetString("lookUpCostCenter7.Properties.Columns4"), ((bool)(resources.GetObject("lookUpCostCenter7.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter7.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter7.Properties.Columns7"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter7.Properties.Columns8")))), new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpCostCenter7.Properties.Columns9"), resources.GetString("lookUpCostCenter7.Properties.Columns10"), ((int)(resources.GetObject("lookUpCostCenter7.Properties.Columns11"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpCostCenter7.Properties.Columns12"))), resources.GetString("lookUpCostCenter7.Properties.Columns13"), ((bool)(resources.GetObject("lookUpCostCenter7.Properties.Columns14"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpCostCenter7.Properties.Columns15"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpCostCenter7.Properties.Columns16"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpCostCenter7.Properties.Columns17")))) });
            lookUpCostCenter7.Properties.DisplayMember = "Code";
            lookUpCostCenter7.Properties.ValueMember = "Id";
            // 
            // lblCostCenter7
            // 
            lblCostCenter7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblCostCenter7.Appearance.Font")));
            lblCostCenter7.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblCostCenter7, "lblCostCenter7");
            lblCostCenter7.Name = "lblCostCenter7";
            // 
            // CostCenterControl
            // 
            Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("CostCenterControl.Appearance.BackColor")));
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelCC7);
            Controls.Add(panelCC6);
            Controls.Add(panelCC5);
            Controls.Add(panelCC4);
            Controls.Add(panelCC3);
            Controls.Add(panelCC2);
            Controls.Add(panelCC1);
            DoubleBuffered = true;
            Name = "CostCenterControl";
            Title = "Cost Center";
            Controls.SetChildIndex(panelCC1, 0);
            Controls.SetChildIndex(panelCC2, 0);
            Controls.SetChildIndex(panelCC3, 0);
            Controls.SetChildIndex(panelCC4, 0);
            Controls.SetChildIndex(panelCC5, 0);
            Controls.SetChildIndex(panelCC6, 0);
            Controls.SetChildIndex(panelCC7, 0);
            panelCC1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter1.Properties).EndInit();
            panelCC2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter2.Properties).EndInit();
            panelCC3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter3.Properties).EndInit();
            panelCC4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter4.Properties).EndInit();
            panelCC5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter5.Properties).EndInit();
            panelCC6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter6.Properties).EndInit();
            panelCC7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lookUpCostCenter7.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }


    }
}

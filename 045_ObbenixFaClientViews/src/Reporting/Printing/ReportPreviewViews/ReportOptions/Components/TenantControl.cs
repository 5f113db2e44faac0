/*
 * A report-options section with one look-up editor, whose value is tied to the "clientGUID" option
 * of a ClientAddressLabelsViewModel and whose item list follows the model's SelectedTenants.
 * AssignTenant sets this up after construction, and the disposables passed to it own both
 * bindings.
 */
using System;
using System.Reactive.Disposables;

using DevExpress.XtraEditors;

using ReactiveUI;

using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public class TenantControl : SectionControl
{
    private ObbenixLookUpEdit lookUpTenant;
    private DevExpress.XtraEditors.DescriptionLabel descriptionLabel;

    public TenantControl() => this.InitializeComponent();

    public void AssignTenant(ClientAddressLabelsViewModel vm, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, vm);
        // The editor's EditValue is the selected item's Id, because ValueMember is set to "Id" in
        // InitializeComponent, so the option holds an Id.
        this.lookUpTenant.BindDynamicOptions(nameof(this.lookUpTenant.EditValue), vm.Options, "clientGUID", disposables, nullValue: null);
        // Each new SelectedTenants value replaces the editor's DataSource, and its items are shown
        // by Name. The subscription lasts until the disposables are disposed.
        vm.WhenAnyValue(static x => x.SelectedTenants).Subscribe(x => this.lookUpTenant.Properties.DataSource = x).DisposeWith(disposables);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TenantControl));
        this.lookUpTenant = new ObbenixLookUpEdit();
        this.descriptionLabel = new DevExpress.XtraEditors.DescriptionLabel();
        ((System.ComponentModel.ISupportInitialize)this.lookUpTenant.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        this.SuspendLayout();
        // 
        // lookUpTenant
        // 
        resources.ApplyResources(this.lookUpTenant, "lookUpTenant");
        this.lookUpTenant.Name = "lookUpTenant";
        this.lookUpTenant.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lookUpTenant.Properties.Appearance.Font");
        this.lookUpTenant.Properties.Appearance.Options.UseFont = true;
        this.lookUpTenant.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpTenant.Properties.Buttons"))});
        this.lookUpTenant.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpTenant.Properties.Columns"), resources.GetString("lookUpTenant.Properties.Columns1"))});
        this.lookUpTenant.Properties.DisplayMember = "Name";
        this.lookUpTenant.Properties.ShowHeader = false;
        this.lookUpTenant.Properties.ValueMember = "Id";
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Appearance.Font = (System.Drawing.Font)resources.GetObject("descriptionLabel.Appearance.Font");
        this.descriptionLabel.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
        this.descriptionLabel.Name = "descriptionLabel";
        // 
        // TenantControl
        // 
        this.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("TenantControl.Appearance.BackColor");
        this.Appearance.Options.UseBackColor = true;
        this.Controls.Add(this.lookUpTenant);
        this.Controls.Add(this.descriptionLabel);
        this.DoubleBuffered = true;
        resources.ApplyResources(this, "$this");
        this.Name = "TenantControl";
        this.SubTitle = "Tenant";
        this.Title = "Tenant";
        this.Controls.SetChildIndex(this.descriptionLabel, 0);
        this.Controls.SetChildIndex(this.lookUpTenant, 0);
        ((System.ComponentModel.ISupportInitialize)this.lookUpTenant.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        this.ResumeLayout(false);
    }
}

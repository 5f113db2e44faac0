/*
 * A report-options section with one look-up editor, whose value is tied to the
 * "transactionTypeFID" option of a GlTransactionListBaseViewModel and whose item list follows
 * AllTransactionValues. AssignTransaction sets this up after construction, and the passed
 * disposables end both bindings.
 */
using System;
using System.Reactive.Disposables;

using DevExpress.XtraEditors;

using ReactiveUI;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public class TransactionControl : SectionControl
{
    private ObbenixLookUpEdit lookUpTransaction;
    private DevExpress.XtraEditors.DescriptionLabel descriptionLabel;

    public TransactionControl() => this.InitializeComponent();

    public void AssignTransaction(GlTransactionListBaseViewModel vm, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, vm);
        // The editor's EditValue is the selected item's Id, because ValueMember is "Id", so the
        // option stores that Id.
        this.lookUpTransaction.BindDynamicOptions(nameof(this.lookUpTransaction.EditValue), vm.Options, "transactionTypeFID", disposables, nullValue: null);
        // Each new AllTransactionValues collection replaces the editor's DataSource, and its items
        // are shown by Name. The subscription ends when the disposables are disposed.
        vm.WhenAnyValue(static x => x.AllTransactionValues).Subscribe(x => this.lookUpTransaction.Properties.DataSource = x).DisposeWith(disposables);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TransactionControl));
        this.lookUpTransaction = new ObbenixLookUpEdit();
        this.descriptionLabel = new DevExpress.XtraEditors.DescriptionLabel();
        ((System.ComponentModel.ISupportInitialize)this.lookUpTransaction.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        this.SuspendLayout();
        // 
        // lookUpTransaction
        // 
        resources.ApplyResources(this.lookUpTransaction, "lookUpTransaction");
        this.lookUpTransaction.Name = "lookUpTransaction";
        this.lookUpTransaction.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lookUpTransaction.Properties.Appearance.Font");
        this.lookUpTransaction.Properties.Appearance.Options.UseFont = true;
        this.lookUpTransaction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpTransaction.Properties.Buttons"))});
        this.lookUpTransaction.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpTransaction.Properties.Columns"), resources.GetString("lookUpTransaction.Properties.Columns1"))});
        this.lookUpTransaction.Properties.DisplayMember = "Name";
        this.lookUpTransaction.Properties.ShowHeader = false;
        this.lookUpTransaction.Properties.ValueMember = "Id";
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Appearance.Font = (System.Drawing.Font)resources.GetObject("descriptionLabel.Appearance.Font");
        this.descriptionLabel.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
        this.descriptionLabel.Name = "descriptionLabel";
        // 
        // TransactionControl
        // 
        this.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("TransactionControl.Appearance.BackColor");
        this.Appearance.Options.UseBackColor = true;
        this.Controls.Add(this.lookUpTransaction);
        this.Controls.Add(this.descriptionLabel);
        this.DoubleBuffered = true;
        resources.ApplyResources(this, "$this");
        this.Name = "TransactionControl";
        this.SubTitle = "Transaction";
        this.Title = "Transaction";
        this.Controls.SetChildIndex(this.descriptionLabel, 0);
        this.Controls.SetChildIndex(this.lookUpTransaction, 0);
        ((System.ComponentModel.ISupportInitialize)this.lookUpTransaction.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        this.ResumeLayout(false);
    }
}

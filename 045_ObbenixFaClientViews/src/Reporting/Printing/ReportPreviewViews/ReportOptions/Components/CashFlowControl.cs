/*
 * A cash-flow section with a single lookup of cash-flow trees under a description label.
 * AssignCashFlow applies resources and binds the lookup's EditValue to the "cfTreeFID" dynamic
 * option. It also refreshes the lookup's list whenever the view model's Formulas changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public class CashFlowControl : SectionControl
{
    private ObbenixLookUpEdit lookUpCFTree;
    private DescriptionLabel descriptionLabel;

    public CashFlowControl()
    {
        InitializeComponent();
    }

    public void AssignCashFlow(CashFlowViewModel vm, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, vm);
        lookUpCFTree.BindDynamicOptions("EditValue", vm.Options, "cfTreeFID", disposables);

        // Rows come from Formulas, but because ValueMember is "Id" the stored cfTreeFID is the
        // chosen row's Id; the subscription is disposed along with the bag.
        vm.WhenAnyValue(x => x.Formulas).Subscribe(x => lookUpCFTree.Properties.DataSource = x).DisposeWith(disposables);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(CashFlowControl));
        lookUpCFTree = new ObbenixLookUpEdit();
        descriptionLabel = new DescriptionLabel();
        ((ISupportInitialize)lookUpCFTree.Properties).BeginInit();
        ((ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // lookUpCFTree
        // 
        resources.ApplyResources(lookUpCFTree, "lookUpCFTree");
        lookUpCFTree.Name = "lookUpCFTree";
        lookUpCFTree.Properties.Appearance.Font = (Font)resources.GetObject("lookUpCFTree.Properties.Appearance.Font");
        lookUpCFTree.Properties.Appearance.Options.UseFont = true;
        lookUpCFTree.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("lookUpCFTree.Properties.Buttons"))
        });
        lookUpCFTree.Properties.Columns.AddRange(new LookUpColumnInfo[]
        {
            new LookUpColumnInfo(
                resources.GetString("lookUpCFTree.Properties.Columns"),
                resources.GetString("lookUpCFTree.Properties.Columns1"))
        });
        lookUpCFTree.Properties.DisplayMember = "Name";
        lookUpCFTree.Properties.ShowHeader = false;
        lookUpCFTree.Properties.ValueMember = "Id";
        // 
        // descriptionLabel
        // 
        descriptionLabel.Appearance.Font = (Font)resources.GetObject("descriptionLabel.Appearance.Font");
        descriptionLabel.Appearance.Options.UseFont = true;
        resources.ApplyResources(descriptionLabel, "descriptionLabel");
        descriptionLabel.Name = "descriptionLabel";
        // 
        // CashFlowControl
        // 
        Appearance.BackColor = (Color)resources.GetObject("CashFlowControl.Appearance.BackColor");
        Appearance.Options.UseBackColor = true;
        Controls.Add(lookUpCFTree);
        Controls.Add(descriptionLabel);
        DoubleBuffered = true;
        resources.ApplyResources(this, "$this");
        Name = "CashFlowControl";
        SubTitle = "Cash flow";
        Title = "Cash flow";
        Controls.SetChildIndex(descriptionLabel, 0);
        Controls.SetChildIndex(lookUpCFTree, 0);
        ((ISupportInitialize)lookUpCFTree.Properties).EndInit();
        ((ISupportInitialize)this).EndInit();
        ResumeLayout(false);
    }
}

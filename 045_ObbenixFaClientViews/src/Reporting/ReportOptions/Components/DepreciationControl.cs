/*
 * Shows a section holding a lookup of depreciation tables. Bind binds the edit value to the
 * "depreciationFID" option. It keeps the lookup's list in step with the view model's
 * Depreciations. Both subscriptions end with the caller's disposables.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using ReactiveUI;
using Obbenix.Fa.Client.Views.Common.Helpers;
using System.Reactive.Disposables;

using DevExpress.XtraEditors.Repository;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public partial class DepreciationControl : SectionControl
{
    public DepreciationControl() {
        InitializeComponent();
    }

    public void Bind(DepreciationTableViewModel viewModel, CompositeDisposable disposables) {
        ControlHelper.ApplyResources(this, viewModel);

        lookUpDepreciation.BindDynamicOptions("EditValue", viewModel.Options, "depreciationFID",
            disposables);

        // WhenAnyValue also emits the current value on subscribing, so the list is filled at once
        // and again on each change.
        viewModel
            .WhenAnyValue(x => x.Depreciations)
            .Subscribe(x => ((RepositoryItemLookUpEditBase)lookUpDepreciation.Properties).DataSource = x)
            .DisposeWith(disposables);
    }
}

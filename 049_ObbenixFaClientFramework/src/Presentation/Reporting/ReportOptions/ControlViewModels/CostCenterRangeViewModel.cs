/*
 * Binds this control's cost-center range to the shared report options in both directions. Changes
 * to the "costCenterCodeFrom" and "costCenterCodeTo" entries flow into the properties, with null
 * turned into an empty string. Edits to the properties are written back under the same keys. All
 * four subscriptions end when _disposables is disposed.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

public class CostCenterRangeViewModel : CostCenterRangeViewModelBase
{
    public CostCenterRangeViewModel(InitializedViewModel parentModel, DynamicOptionsViewModel options)
        : base(parentModel)
    {
        options.WhenAnyValue<string>("costCenterCodeFrom", false)
            .Subscribe(x => CostCenterCodeFrom = x ?? string.Empty)
            .DisposeWith(_disposables);

        options.WhenAnyValue<string>("costCenterCodeTo", false)
            .Subscribe(x => CostCenterCodeTo = x ?? string.Empty)
            .DisposeWith(_disposables);

        this.WhenAnyValue(x => x.CostCenterCodeFrom)
            .Subscribe(x => options["costCenterCodeFrom"] = x)
            .DisposeWith(_disposables);

        this.WhenAnyValue(x => x.CostCenterCodeTo)
            .Subscribe(x => options["costCenterCodeTo"] = x)
            .DisposeWith(_disposables);
    }
}

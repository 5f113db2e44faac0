/*
 * Limits an amount column to a cost-center range. A child range view model holds the from and to
 * codes, which are read from and written to the shared options under "columnFrom" and "columnTo"
 * plus the column index. The description shows them as "from - to". The child is created in
 * InitOptions, and the constructor checks afterwards that it exists.
 */
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

/// <summary>
/// ViewModel für Kostenstellenauswertungen
/// </summary>
public class CostCenterAmountViewModel : BaseAmountViewModel
{
    public CostCenterRangeViewModelBase CostCenterRangeViewModel { get; private set; }

    public CostCenterAmountViewModel(DynamicOptionsViewModel options, int amountNumber) : base(options, amountNumber)
    {
        // Throws ArgumentNullException if InitOptions has not created the range view model by the
        // end of base construction.
        ArgumentNullException.ThrowIfNull(CostCenterRangeViewModel);
    }

    protected override void InitOptions()
    {
        base.InitOptions();
        // The range view model receives this view model as its parent.
        CostCenterRangeViewModel = this.CreateViewModel(() => new CostCenterRangeViewModelBase(this));
    }

    protected override string GetDescription()
    {
        // For example, From "100" and To null give "100 - " followed by the no-cost-center text
        // and a trailing space.
        return (CostCenterRangeViewModel.CostCenterCodeFrom ?? ReportingLocalization.No_costcenter) + " - "
               + (CostCenterRangeViewModel.CostCenterCodeTo ?? ReportingLocalization.No_costcenter) + " ";
    }

    public override ColumnType Type => ColumnType.CostCenter;

    protected override void OnAssignOptions(DynamicOptionsViewModel options, int index)
    {
        CostCenterRangeViewModel.CostCenterCodeFrom = (string)options[$"columnFrom{index}"];
        CostCenterRangeViewModel.CostCenterCodeTo = (string)options[$"columnTo{index}"];
    }

    protected override void OnApply(DynamicOptionsViewModel options, int index)
    {
        // Null codes are stored as empty strings, so a later OnAssignOptions reads back "" and the
        // description shows an empty code rather than the no-cost-center text.
        options[$"columnFrom{index}"] = CostCenterRangeViewModel.CostCenterCodeFrom ?? string.Empty;
        options[$"columnTo{index}"] = CostCenterRangeViewModel.CostCenterCodeTo ?? string.Empty;
    }

    protected override void OnAddOptionNamePrefixes(List<string> namePrefixes)
    {
        // The two prefixes match the keys written in OnApply.
        namePrefixes.Add("columnFrom");
        namePrefixes.Add("columnTo");
    }
}

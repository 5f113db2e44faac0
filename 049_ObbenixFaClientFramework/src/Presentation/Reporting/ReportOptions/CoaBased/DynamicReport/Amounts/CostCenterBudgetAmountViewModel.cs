/*
 * Combines the cost-center range with budget selection. The range codes are handled as in the
 * plain cost-center column, and each override adds its own keys and then calls the budget base so
 * the budget id is included. The description joins the range and the budget part with a comma.
 */
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

/// <summary>
/// ViewModel für Kostenstellenauswertungen
/// </summary>
public class CostCenterBudgetAmountViewModel : BaseAmountWithBudgetViewModel
{
    public CostCenterRangeViewModelBase CostCenterRangeViewModel { get; private set; }

    public CostCenterBudgetAmountViewModel(DynamicOptionsViewModel options, int amountNumber) : base(options, amountNumber)
    {
        // Throws ArgumentNullException if InitOptions has not set the range view model during base
        // construction.
        ArgumentNullException.ThrowIfNull(CostCenterRangeViewModel);
    }

    protected override void InitOptions()
    {
        base.InitOptions();
        CostCenterRangeViewModel = this.CreateViewModel(() => new CostCenterRangeViewModelBase(this));
    }

    protected override string GetDescription()
    {
        // For example, codes "100" and "199" give "100 - 199, " followed by the selected budget's
        // name or the no-budget text.
        return (CostCenterRangeViewModel.CostCenterCodeFrom ?? ReportingLocalization.No_costcenter) + " - "
               + (CostCenterRangeViewModel.CostCenterCodeTo ?? ReportingLocalization.No_costcenter) + ", "
               + base.GetDescription();
    }

    public override ColumnType Type => ColumnType.CostCenterBudget;

    protected override void OnAssignOptions(DynamicOptionsViewModel options, int index)
    {
        CostCenterRangeViewModel.CostCenterCodeFrom = (string)options[$"columnFrom{index}"];
        CostCenterRangeViewModel.CostCenterCodeTo = (string)options[$"columnTo{index}"];
        // Range codes are set first, then the base reads the budget id from the same options and
        // index.
        base.OnAssignOptions(options, index);
    }

    protected override void OnApply(DynamicOptionsViewModel options, int index)
    {
        options[$"columnFrom{index}"] = CostCenterRangeViewModel.CostCenterCodeFrom ?? string.Empty;
        options[$"columnTo{index}"] = CostCenterRangeViewModel.CostCenterCodeTo ?? string.Empty;
        // Writes the budget id under the same index after the range codes.
        base.OnApply(options, index);
    }

    protected override void OnAddOptionNamePrefixes(List<string> namePrefixes)
    {
        namePrefixes.Add("columnFrom");
        namePrefixes.Add("columnTo");
        // The base adds "columnItemFID" afterwards, giving the order columnFrom, columnTo,
        // columnItemFID.
        base.OnAddOptionNamePrefixes(namePrefixes);
    }
}

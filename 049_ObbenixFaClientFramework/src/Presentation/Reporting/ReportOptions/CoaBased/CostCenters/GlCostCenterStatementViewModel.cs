/*
 * Statement options for a general-ledger statement filtered by cost center. A cost center
 * selection view model is created with this view model as its owner, and four common option
 * defaults are added on top of the inherited ones.
 */
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;

public class GlCostCenterStatementViewModel : BaseGlStatementViewModel
{
    public CostCenterSelectionViewModel CostCenterSelectionViewModel { get; }

    public GlCostCenterStatementViewModel()
    {
        // Passes this instance to the selection so it can work against these options.
        CostCenterSelectionViewModel = this.CreateViewModel(() => new CostCenterSelectionViewModel(this), true);
    }

    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        // Empty entries start excluded. Each cost center starts on its own page, invisible entries
        // are suppressed and details are shown.
        return base.BuildCommonOptions()
            .Concat(
            [
                SetCommonOption(CommonOption.includeEmpty, false),
                SetCommonOption(CommonOption.newPagePerCostCenter, true),
                SetCommonOption(CommonOption.suppressInvisible, true),
                SetCommonOption(CommonOption.withDetail, true),
            ]);
    }
}

/*
 * Statement options for a general-ledger statement filtered by project. A project selection view
 * model is owned by this instance, and four common option defaults are added after the inherited
 * ones.
 */
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters;

public class GlProjectStatementViewModel : BaseGlStatementViewModel
{
    public ProjectSelectionViewModel ProjectSelectionViewModel { get; }

    public GlProjectStatementViewModel()
    {
        // Passes this instance to the selection so it can work against these options.
        ProjectSelectionViewModel = this.CreateViewModel(() => new ProjectSelectionViewModel(this), true);
    }

    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        // Empty entries start excluded. Each project starts on a new page, invisible entries are
        // suppressed and similar assignments are summed up.
        return base.BuildCommonOptions()
            .Concat(
            [
                SetCommonOption(CommonOption.includeEmpty, false),
                SetCommonOption(CommonOption.newPagePerProject, true),
                SetCommonOption(CommonOption.suppressInvisible, true),
                SetCommonOption(CommonOption.sumUpSimilarAssignments, true)
            ]);
    }
}

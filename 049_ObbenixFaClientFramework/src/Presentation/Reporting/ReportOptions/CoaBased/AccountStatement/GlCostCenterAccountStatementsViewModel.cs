/*
 * Cost-center variant of the account statement options. It keeps all of the base behaviour,
 * including the account selection, period hot option and preview items. It only appends the
 * newPagePerAccount common option, set to true, to the inherited list.
 */
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.AccountStatement;

public class GlCostCenterAccountStatementsViewModel : BaseAccountStatementViewModel
{
    /// <summary>
    /// Concat appends, so the inherited options come first in the resulting sequence.
    /// </summary>
    protected override IEnumerable<CommonOption> BuildCommonOptions()
        => base.BuildCommonOptions()
            .Concat([
                SetCommonOption(CommonOption.newPagePerAccount, true),
            ]);
}

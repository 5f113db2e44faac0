/*
 * Account statement options that extend the inherited common options with three more:
 * suppressDetail and showAccountsWithoutPostings set to false, and newPagePerAccount set to true.
 */
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.AccountStatement;

public class AccountStatementOptionsViewModel : BaseAccountStatementViewModel
{
    protected override IEnumerable<CommonOption> BuildCommonOptions()
        => base.BuildCommonOptions()
            .Concat([
                SetCommonOption(CommonOption.suppressDetail, false),
                SetCommonOption(CommonOption.showAccountsWithoutPostings, false),
                SetCommonOption(CommonOption.newPagePerAccount, true),
            ]);
}

using Obbenix.Fa.Client.Framework.Messages.Command;
using Obbenix.Fa.Client.Framework.Presentation.Data.RibbonActions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.AccountStatement;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

/// <summary>
/// Closes the generic base over AccountStatementOptionsViewModel and adds no members.
/// </summary>
public class AccountStatementOptionsViewBase : BaseReportOptionControl<AccountStatementOptionsViewModel>
{
}

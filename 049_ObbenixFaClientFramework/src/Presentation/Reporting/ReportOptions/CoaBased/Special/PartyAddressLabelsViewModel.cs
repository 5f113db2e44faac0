/*
 * Report options view model that adds nothing of its own, so it relies entirely on
 * BaseReportOptionsViewModel.
 */
using JetBrains.Annotations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;

public class PartyAddressLabelsViewModel : BaseReportOptionsViewModel
{

}

using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

/// <summary>
/// Closes the generic base over ClientAddressLabelsViewModel and adds no members; abstract, so that the view locator
/// registers only the concrete view for the view model.
/// </summary>
public abstract class ClientAddressLabelsViewBase : BaseReportOptionControl<ClientAddressLabelsViewModel>
{
}

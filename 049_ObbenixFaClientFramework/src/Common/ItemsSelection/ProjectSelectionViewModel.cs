/*
 * Project selector for report options: it passes the base view model a loader that reads every
 * project from the project service and maps each to a ProjectItem.
 */
namespace Obbenix.Fa.Client.Framework.Common.ItemsSelection;

using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

public class ProjectSelectionViewModel(BaseReportOptionsViewModel parentModel)
	: ItemsSelectionBaseViewModel<ProjectItem, int>(
		parentModel, GetItems)
{
	/// <summary>
	/// Resolves IProjectService on each call and materialises the mapped items into an array.
	/// </summary>
	private static async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ProjectItem>> GetItems(System.Threading.CancellationToken cancellationToken)
	{
		return (await Obbenix.Fa.Client.Framework.DI.ServiceProviderExtentions.GetRequiredService<Obbenix.Fa.Client.Framework.Framework.LegacyServices.IProjectService>().GetAll(cancellationToken))
			.Select(ProjectItem.Map)
			.ToArray();
	}

	/// <summary>
	/// These projects are reported under cost center property names, so whatever reads the report
	/// options sees them as cost centers.
	/// </summary>
	protected override string ItemsIdPropertyName => "costCenterFIDs";

	protected override string AllItemsPropertyName => "allCostCenters";
}

/*
 * Read-only access, for cost-center report options, to a dynamic options view model, the cost
 * centers as a read-only list, and a base view model.
 */
using System.Collections.Generic;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.CostCenters
{
    public interface IBaseCostCentersViewModel
    {
        DynamicOptionsViewModel Options { get; }

        IReadOnlyList<CostCenter> CostCenters { get; }

        ViewModelBase ViewModel { get; }
    }
}

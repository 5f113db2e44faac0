using Obbenix.Fa.Client.Framework;

namespace Obbenix.Fa.Client.Framework.Common.CostCenter;

/// <summary>
/// Defines the cost center filter type.
/// </summary>
public enum CostCenterFilterType
{
    /// <summary>
    /// None is the default value (0), so an unset filter reads as None.
    /// </summary>
    None,
    Group,
    CostCenters,
    Results,
}

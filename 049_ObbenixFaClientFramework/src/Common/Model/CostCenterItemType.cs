/*
 * Kinds of cost center item; values are implicit, so CostCenter is zero.
 */
using Obbenix.Fa.Client.Framework;

namespace Obbenix.Fa.Client.Framework.Common.Model;

public enum CostCenterItemType
{
    CostCenter,
    Group,
    Method,
}

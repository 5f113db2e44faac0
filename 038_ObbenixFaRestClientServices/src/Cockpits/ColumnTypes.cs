/*
 * Names the cockpit column kinds, each with a Description attribute holding a display label such
 * as "Cost Center".
 */
using System.ComponentModel;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits;

public enum ColumnTypes
{
    [Description("Balance")]
    Balance = 1,
    [Description("Budget")]
    Budget = 2,
    [Description("Formula")]
    Formula = 3,
    [Description("Cost Center")]
    CostCenter = 4
}

/*
 * Names the two cockpit kinds, with Balance as 1 and CostCenter as 2.
 */
namespace Obbenix.Fa.Rest.Client.Services.Cockpits;

public enum CockpitTypes
{
    Balance = 1,
    CostCenter = 2,
}

/*
 * Cost centers nest as a tree, since each holds a list of child cost centers. CostCenterInfo wraps
 * a list of them.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public record CostCenter(
    int Id,
    string Code,
    string Name,
    string Comment,
    int GroupId,
    List<CostCenter> CostCenters
);

public record CostCenterInfo(List<CostCenter> CostCenters);

using System.Collections.Generic;

namespace Obbenix.Fa.LegacyServer.Contracts;

/// <summary>
/// Node in the cost-center tree as seen by clients.
/// </summary>
public record LegacyCostCenterTreeItemDto(
    int Id,
    string Code,
    string Name,
    string Comment,
    int GroupId,
    IReadOnlyList<LegacyCostCenterTreeItemDto> Children);

/// <summary>
/// Master data: cost centers, party numbers and account-to-COA links.
/// </summary>
public record LegacyMasterDataDto(
    IReadOnlyList<LegacyMasterCostCenterDto> CostCenters,
    IReadOnlyList<int> PartyNumbers,
    IReadOnlyList<LegacyMasterAccountCoaItemDto> AccountCoaItems);

/// <summary>
/// Flat cost-center entry in the master data. Unlike a tree node, it has no name, group or
/// children. It carries only Id and Code, plus whether the cost center is flagged as a project.
/// </summary>
public record LegacyMasterCostCenterDto(
    int Id,
    string Code,
    bool IsProject);

/// <summary>
/// Bridge row between an account code and a COA tree item code.
/// </summary>
public record LegacyMasterAccountCoaItemDto(
    string AccountCode,
    string CoaTreeItemCode);

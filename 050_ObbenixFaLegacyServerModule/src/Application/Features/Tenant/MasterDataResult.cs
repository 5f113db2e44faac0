/*
 * Result shapes for the master-data query. The row records' property names match the SQL column
 * aliases that Dapper maps from.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

public record MasterDataResult(
    IReadOnlyList<CostCenterRow> CostCenters,
    IReadOnlyList<int> PartyNumbers,
    IReadOnlyList<AccountCoaRow> AccountCoaItems);

public record CostCenterRow(int Id, string Code, bool IsProject);

public record AccountCoaRow(string AccountCode, string CoaTreeItemCode);

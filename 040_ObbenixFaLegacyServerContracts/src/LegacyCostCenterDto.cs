/*
 * Cost center record holding an id, a name and a comment string.
 */
namespace Obbenix.Fa.LegacyServer.Contracts;

public record LegacyCostCenterDto(int Id, string Name, string Comment);

/*
 * Chart of accounts record with id, name and a master flag.
 */
namespace Obbenix.Fa.LegacyServer.Contracts;

public record LegacyCoaDto(int Id, string Name, bool IsMaster);

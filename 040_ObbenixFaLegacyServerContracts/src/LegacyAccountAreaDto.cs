/*
 * Immutable positional record holding an account area's id, name and integer type.
 */
namespace Obbenix.Fa.LegacyServer.Contracts;

public record LegacyAccountAreaDto(int Id, string Name, int Type);

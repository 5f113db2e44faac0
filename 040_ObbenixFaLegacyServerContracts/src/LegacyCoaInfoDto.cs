namespace Obbenix.Fa.LegacyServer.Contracts;

/// <summary>Chart of accounts reference data.</summary>
/// <param name="Coas">Chart of accounts.</param>
/// <param name="AccountAreas">Account areas.</param>
public record LegacyCoaInfoDto(
    System.Collections.Generic.IReadOnlyList<LegacyCoaDto> Coas,
    System.Collections.Generic.IReadOnlyList<LegacyAccountAreaDto> AccountAreas);

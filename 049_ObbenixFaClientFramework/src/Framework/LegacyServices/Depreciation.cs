namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

/// <summary>
/// Depreciation method
/// </summary>
public record Depreciation(int Id, string Name, decimal Rate);

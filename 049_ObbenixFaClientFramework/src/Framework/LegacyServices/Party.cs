namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

/// <summary>
/// Party information
/// </summary>
public record Party(int Id, int Number, string FreeNumber, string Name, string ShortName, bool IsActive);

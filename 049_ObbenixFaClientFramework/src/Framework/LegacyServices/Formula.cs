namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

/// <summary>
/// Formula definition
/// </summary>
public record Formula(int Id, string Name, string Description);

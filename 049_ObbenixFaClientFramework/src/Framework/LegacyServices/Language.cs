namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

/// <summary>
/// Language definition
/// </summary>
public record Language(int Id, string Code, string Name);
